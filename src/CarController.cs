using UnityEngine;

/// <summary>
/// Moves the car along its forward at CurrentSpeed and turns it by its steer angle as it moves.
/// </summary>
public class CarController : MonoBehaviour {

	public float maxSteerAngle = 30f;
	public float maxSpeed = 30f;
	public float wheelBase = 2.5f;

	public GameObject stopLights;
	public GameObject backLights;

	public float CurrentSteerAngle { get; private set; }

	// Signed: negative in reverse.
	public float CurrentSpeed { get; private set; }

	public float RevsFactor { get { return Mathf.Abs (CurrentSpeed) / maxSpeed; } }

	/// <summary>
	/// Called each fixed step with steering in -1..1 and accel, which the speed eases toward.
	/// </summary>
	public void Move (float steering, float accel) {
		CurrentSteerAngle = steering * maxSteerAngle;
		CurrentSpeed = Mathf.Lerp (CurrentSpeed, accel * maxSpeed, Time.deltaTime);
		float step = CurrentSpeed * Time.deltaTime;
		transform.rotation = transform.rotation * Quaternion.Euler (0f, CurrentSteerAngle * step / wheelBase, 0f);
		transform.position = transform.position + transform.forward * step;
	}

	public void StopLightHandl (bool on) {
		stopLights.SetActive (on);
	}

	public void Backlighthandl (bool on) {
		backLights.SetActive (on);
	}
}
