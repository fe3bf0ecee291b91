using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Moves its object through the path points at speed, over and over, unless paused.
/// </summary>
public class PathSplines : MonoBehaviour {

	public List<Transform> points;
	public float speed = 5f;

	private int next;
	private bool paused;

	void Update () {
		if (paused) 
			return;
		transform.position = Vector3.MoveTowards (transform.position, points [next].position, speed * Time.deltaTime);
		if (Vector3.Distance (transform.position, points [next].position) < 0.01f) {
			next = (next + 1) % points.Count;
		}
	}

	public void Pause () {
		paused = true;
	}

	public void NonPause () {
		paused = false;
	}
}
