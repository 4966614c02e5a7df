using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Drives the example host's scenes with its typed commands. The engine's state is static, so each
/// test starts from cleared prefs and timeScale 1, with the log kept.
/// </summary>
public class Play {
	protected StringWriter log = new StringWriter ();

	protected Play () {
		PlayerPrefs.saved.Clear ();
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Application.quitAsked = false;
		Console.SetOut (log);
	}

	/// <summary>
	/// Opens the scene, which runs its first frame, then the commands.
	/// </summary>
	protected static void Open (string scene, params string[] commands) {
		Host.Open (scene);
		Do (commands);
	}

	protected static void Do (params string[] commands) {
		foreach (string command in commands) {
			Host.Do (command);
		}
	}

	/// <summary>
	/// Each name is shown, or hidden where it starts with "-".
	/// </summary>
	protected static void Expect (string states) {
		foreach (string state in states.Split (' ')) {
			Assert.True ((GameObject.Find (state.TrimStart ('-')) != null) != state.StartsWith ("-"), state);
		}
	}

	protected static T Get<T> (string name) where T : Component {
		return GameObject.Find (name).GetComponent<T> ();
	}

	protected static string Scene {
		get { return SceneManager.buildList[SceneManager.loaded].name; }
	}
}
