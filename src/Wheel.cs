/*
 * Touch steering wheel: the finger's angle around the wheel centre is accumulated, clamped to ±180
 * degrees and applied to the image. Releasing snaps the wheel back to 0. MainController reads
 * GetRotationNorm in wheel mode.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Wheel : MonoBehaviour, IDragHandler, IPointerDownHandler, IPointerUpHandler {

	private UnityEngine.UI.Image bgImg;
	private float startRot;
	private float lastAngle;
	private float currentAngle;
	void Start ()
	{
		bgImg = GetComponent<UnityEngine.UI.Image>();
	}

	// при опускании пальца
	public void OnPointerDown(PointerEventData pos) 
	{
		// The press angle becomes the reference, so the wheel does not jump to the finger. The
		// immediate OnDrag adds nothing, because currentrot is 0 and lastAngle is 0 after the last
		// release.
		startRot = angleBetweenPoints (transform.position, pos.position);
		OnDrag (pos);
	}

	// при поднятии пальца
	public void OnPointerUp(PointerEventData pos)
	{
		transform.rotation = Quaternion.Euler (0f, 0f, 0f);
		lastAngle = 0f;
		currentAngle = 0f;
	}
	
	//при перетаскивании пальца 
	public void OnDrag(PointerEventData pos)
	{
		Vector2 localPosition;
		// Only pointer positions that map into the wheel's rectangle update the rotation.
		if (RectTransformUtility.ScreenPointToLocalPointInRectangle (bgImg.rectTransform, pos.position, pos.pressEventCamera, out localPosition)) {
			var currentrot = angleBetweenPoints (transform.position, pos.position) - startRot;
			// DeltaAngle returns the shortest signed step, so crossing 0/360 does not jump. With
			// lastAngle 350 and currentrot 10 it gives −20, and the wheel turns 20 degrees instead
			// of 340. A clockwise drag increases currentAngle, which means steering right.
			currentAngle += Mathf.DeltaAngle (currentrot, lastAngle);
			currentAngle = Mathf.Clamp (currentAngle, -180f, 180f);
			transform.rotation = Quaternion.Euler (0f, 0f, -currentAngle);
			lastAngle = currentrot;
		}
	}

	//поворот руля
	private float angleBetweenPoints(Vector2 position1, Vector2 position2)
	{
		Vector2 direction = position2 - position1;
		Vector2 vecRight = new Vector2(1f, 0f);
		float angle =   Vector2.Angle(direction, vecRight);
		if (Vector3.Cross(direction, vecRight).z > 0)
			angle = 360f - angle;
		return angle;
	}
	//геттеры значений угла
	public float GetRotation()
	{
		// GetRotation gives −36 to 36 degrees; GetRotationNorm gives −1 to 1.
		return currentAngle / 5;
	}
	public float GetRotationNorm()
	{
		return currentAngle / 180;
	}
}
