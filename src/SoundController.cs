using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays the game's sounds by clip name: one AudioSource per clip, kept across scenes.
/// </summary>
public class SoundController : MonoBehaviour {

	public static SoundController Instance;

	public List<AudioClip> clips;

	private List<AudioSource> sources = new List<AudioSource> ();

	void Awake () {
		// A second copy made by reloading a scene destroys itself, as NativeFeatues does.
		if (Instance == null) {
			Instance = this;
			DontDestroyOnLoad (gameObject);
			foreach (AudioClip clip in clips) {
				AudioSource source = gameObject.AddComponent<AudioSource> ();
				source.clip = clip;
				sources.Add (source);
			}
		} else {
			Destroy (gameObject);
		}
	}

	public void Play (string name, bool loop = false) {
		AudioSource source = sources.GetElementAtName (name);
		source.loop = loop;
		source.Play ();
	}

	public void PlayNotPlaying (string name, bool loop) {
		if (!sources.GetElementAtName (name).isPlaying) {
			Play (name, loop);
		}
	}

	public void Stop (string name) {
		sources.GetElementAtName (name).Stop ();
	}

	public void AllStop () {
		foreach (AudioSource source in sources) {
			source.Stop ();
		}
	}
}
