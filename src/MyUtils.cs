/*
 * Extension helpers for picking random elements, finding AudioSources in a pool by clip name, free
 * clip or idle state, blending UI Image colours, and storing bools in PlayerPrefs as 0 or 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

//here are extension mathods
public static class MyUtils 
{
    /// <summary>
    /// Empty collections give default(T), which is null for reference types. Random.Range with ints
    /// excludes the maximum, so the index runs from 0 to Count − 1.
    /// </summary>
    public static T RandomElement<T>(this ICollection<T> list)
    {
        if (list.Count < 1)
        {
            return default(T);
        }

        return list.ElementAt(Random.Range(0, list.Count));
    }

	/// <summary>
	/// Skips null entries and any object named name; returns null when nothing is left to pick.
	/// </summary>
	public static GameObject RandomElementExceptionName(this ICollection<GameObject> list, string name){
		if (list.Count < 1) {
			return null;
		}
		List<GameObject> result = new List<GameObject> ();
		foreach (var item in list.Where(l => l != null && l.name != name)) {
			result.Add (item);
		}
		return result.Count < 1 ? null : result.RandomElement ();
	}

	public static AudioSource GetElementAtName(this ICollection<AudioSource> list, string name){
		if (list.Count < 1) {
			return null;
		}
		return list.FirstOrDefault (s => s.clip.name == name);
	}

	public static AudioSource GetEmptySrc(this ICollection<AudioSource> list){
		if (list.Count < 1) {
			return null;
		}
		return list.FirstOrDefault (s => s.clip == null);
	}

	public static AudioSource GetNotPlaying(this ICollection<AudioSource> list){
		if (list.Count < 1) {
			return null;
		}
		return list.FirstOrDefault (s => !s.isPlaying);
	}

	/// <summary>
	/// Moves the current colour part way toward gray: time 1 keeps the colour, time 0 gives gray,
	/// and time 0.9 called each frame closes 10% of the remaining gap per call.
	/// </summary>
	public static void ToGray(this Image img, float time)
	{
		var startCol = img.color;
		img.color = Color.Lerp (Color.gray, startCol, time);
	}

	public static void ToWhite(this Image img, float time)
	{
		var startCol = img.color;
		img.color = Color.Lerp (Color.white, startCol, time);
	}

	public static void ToColor(this Image img, Color color, float time)
	{
		var startCol = img.color;
		img.color = Color.Lerp (color, startCol, time);
	}
	//here are methods for save bool
	public static void SaveBool(string name, bool value)
	{
		int IntValue = value == true ? 1 : 0;
		PlayerPrefs.SetInt(name,IntValue);
	}
	/// <summary>
	/// A missing key is created as false. Any stored value other than 1 reads as false.
	/// </summary>
	public static bool LoadBool(string name)
	{
		if(!PlayerPrefs.HasKey(name))
		{
			SaveBool(name, false);
			return false;
		}
		
		int IntValue = PlayerPrefs.GetInt(name);
		return IntValue == 1;
		
	}
}
