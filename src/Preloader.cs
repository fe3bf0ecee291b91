using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The "Preloader" scene loads the level that CarSelector.LoadScenesEnumerator named.
/// </summary>
public class Preloader : MonoBehaviour {

	void Start () {
		SceneManager.LoadScene (GlobalObserver.inst.NameScenes);
	}
}
