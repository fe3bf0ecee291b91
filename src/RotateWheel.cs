/*
 * Makes this object follow a CarWheel's model at a fixed world offset and turn by the car's
 * steering angle, in degrees, about its local Y axis.
 */
using UnityEngine;

public class RotateWheel : MonoBehaviour
{
    public CarWheel wheel;

    private Quaternion originalRotation;
    private Vector3 offset;

    private void Start()
    {
        originalRotation = transform.localRotation;
        offset = transform.position - wheel.wheelModel.transform.position;
    }

    private void Update()
    {
        transform.localRotation = originalRotation * Quaternion.Euler(0, wheel.car.CurrentSteerAngle, 0);
        transform.position = wheel.wheelModel.transform.position + offset;
    }

    
}
