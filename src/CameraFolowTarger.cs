using UnityEngine;

/// <summary>
/// Eases after the target each frame; MainController sets the speeds for the current view.
/// </summary>
public class CameraFolowTarger : MonoBehaviour {

	public Transform target;
	public float moveSpeed;
	public float turnSpeed;

	void LateUpdate () {
		transform.position = Vector3.Lerp (transform.position, target.position, moveSpeed * Time.deltaTime);
		transform.rotation = Quaternion.Lerp (transform.rotation, target.rotation, turnSpeed * Time.deltaTime);
	}
}
