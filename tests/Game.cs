using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The scripts keep static state, as they do in Unity.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game anew from the menu and plays it through the example's scenes and
/// typed commands.
/// </summary>
public abstract class Game
{
	protected Game()
	{
		foreach (var t in Object.FindObjectsOfType<Transform>()) Object.Destroy(t.gameObject);
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
		Input.acceleration = Vector3.zero;
		Application.systemLanguage = SystemLanguage.English;
		Engine.quit = false;
		Example.Boot();
	}

	/// <summary>Runs the typed lines and returns what the game printed.</summary>
	protected static string Run(params string[] lines) => Output(() =>
	{
		foreach (var line in lines) Example.Do(line);
	});

	protected static string Output(Action action)
	{
		var output = new StringWriter();
		var console = Console.Out;
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	protected static GameObject Find(string name) => GameObject.Find(name);
	protected static string Text(string name) => Find(name).GetComponent<Text>().text;
	protected static string Scene => SceneManager.GetActiveScene().name;
	protected static int Count(string output, string line) => output.Split('\n').Count(l => l.Trim() == line);
	protected static MainController Main => MainController.instance;
	protected static CarController Car => MainController.instance.car;

	/// <summary>Enters the game and waits until the engine, which the game starts itself, runs.</summary>
	protected static void Drive() => Run("click Play", "wait 2.1");
}
