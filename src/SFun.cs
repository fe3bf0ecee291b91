using UnityEngine;

public static class SFun {

	/// <summary>
	/// The first object of that name under parent, inactive ones included, else null.
	/// </summary>
	public static GameObject getChildGameObject (GameObject parent, string name) {
		foreach (Transform child in parent.GetComponentsInChildren<Transform> (true)) {
			if (child.name == name) 
				return child.gameObject;
		}
		return null;
	}
}
