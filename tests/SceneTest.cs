/*
 * Loads scenes through Scenes and finds objects by name among those the player loop tracks. Play
 * sends each input string, in order, to the object the load returns. Tests do not run in parallel
 * because PlayerPrefs and Console.Out are shared by the whole process, and tests running at once
 * would overwrite each other's data and log.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on fresh PlayerPrefs and reads what the scripts print.</summary>
public abstract class SceneTest : IDisposable
{
	/// <summary>
	/// Kept so that Dispose can restore the real console after the test.
	/// </summary>
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter log = new StringWriter();

	protected SceneTest()
	{
		PlayerPrefs.DeleteAll();
		Console.SetOut(log);
	}

	public void Dispose() { Console.SetOut(console); }

	/// <summary>The scene as the example builds it, with the player's inputs delivered.</summary>
	protected static GameObject Play(string scene, params string[] inputs)
	{
		GameObject listener = Scenes.Load(scene);
		foreach (string input in inputs) Scenes.Send(listener, input);
		return listener;
	}

	/// <summary>
	/// First throws when no object has the name, and takes the earliest one when several do.
	/// </summary>
	protected static GameObject Obj(string name) { return PlayerLoop.Objects.First(g => g.name == name); }
	protected static T Get<T>(string name) { return Obj(name).GetComponent<T>(); }
	protected static bool Shown(string name) { return Obj(name).activeInHierarchy; }
	protected static string Text(string name) { return Get<UILabel>(name).text; }
	protected static Color BodyColour(GameObject bike) { return bike.transform.GetChild(1).GetComponent<Renderer>().material.GetColor("_DiffuseColor"); }
	protected static Color Paint(int index) { return GameSetting.CAR_COLORS_VALUE[index]; }
}
