/*
 * Restores an object to the pose and the set of children it had at Start. Reset needs Start to
 * have run first.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResetPosition : MonoBehaviour {
    private Vector3 originalPosition;
    private Quaternion originalRotation;
    private List<Transform> originalStructure;

    private void Start(){
        originalStructure = new List<Transform>(GetComponentsInChildren<Transform>());
        originalPosition = transform.position;
        originalRotation = transform.rotation;
    }

    public void Reset(){
        // Anything parented under this object after Start is detached to the scene root.
        foreach (Transform obj in GetComponentsInChildren<Transform>()){
            if (!originalStructure.Contains(obj))
                obj.parent = null;
        }

        transform.position = originalPosition;
        transform.rotation = originalRotation;

        if (GetComponent<Rigidbody>()){
            GetComponent<Rigidbody>().velocity = Vector3.zero;
            GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        }
        // Deactivating and then reactivating fires OnDisable and OnEnable on this object's enabled
        // components.
        gameObject.SetActive(false);
        gameObject.SetActive(true);
    }
}
