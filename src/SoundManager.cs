using UnityEngine;

public class SoundManager : MonoBehaviour {

	public static SoundManager instance;

	void Awake () {
		instance = this;
	}

	/// <summary>
	/// Stops every AudioSource in the scene.
	/// </summary>
	public void StopAll () {
		foreach (AudioSource source in FindObjectsOfType<AudioSource> ()) {
			source.Stop ();
		}
	}
}
