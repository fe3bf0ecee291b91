/*
 * Data only: ties a wheel object to its CarController and wheel model.
 */
using UnityEngine;

public class CarWheel : MonoBehaviour {

	public CarController car;

	public GameObject wheelModel;
}
