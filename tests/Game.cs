using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts share static state (DataCentre, Time, the loaded scene): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game afresh on the example's scenes with a new save folder, and drives it as the
/// host does: frames, and the calls that taps make.
/// </summary>
static class Game
{
	public static StringWriter Log;

	static Game()
	{
		Scenes.Register();
		// The older scripts' own scenes, which they load by name.
		foreach (var name in new[] { "AnimalSelection", "DayLevelSelection", "NightLevelSelection" }) SceneManager.AddScene(name, () => { });
	}

	public static void Start()
	{
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
		Restart();
		Console.SetOut(Log = new StringWriter());
		Engine.Start();
	}

	/// <summary> Forgets what the save replacement holds in memory, as quitting the game does. </summary>
	public static void Restart()
	{
		typeof(PreviewLabs.PlayerPrefs).GetField("values", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	public static void Frames(int count) { Engine.Frames(count); }

	public static T Get<T>(string name) { return Engine.Find(name).GetComponent<T>(); }

	public static bool Active(string name) { return Engine.Find(name) is GameObject go && go.activeInHierarchy; }

	public static string LastBanner() { return Log.ToString().Split('\n').Last(l => l.Contains("banner")).Trim(); }

	public static GameObject[] Animals() { return GameObject.FindGameObjectsWithTag("Animal"); }

	/// <summary> What a weapon's hit does: DamageManager's private Damage. </summary>
	public static void Hit(GameObject animal, float damage)
	{
		typeof(DamageManager).GetMethod("Damage", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(animal.GetComponent<DamageManager>(), new object[] { damage });
	}

	/// <summary> Starts a level (zero-based) of an area from the level selection, and lets it load. </summary>
	public static void Hunt(int area, int level)
	{
		DataCentre.EnvID = area;
		Get<LevelSelectionController>("LevelSelection").LoadLevel(level);
		Frames(3);
	}

	/// <summary> Places an older script as its scene would: a new object for each GameObject field, the camera with its audio. </summary>
	public static T Place<T>() where T : MonoBehaviour
	{
		var script = new GameObject(typeof(T).Name).AddComponent<T>();
		foreach (var field in typeof(T).GetFields().Where(f => f.FieldType == typeof(GameObject)))
		{
			var go = new GameObject(field.Name);
			if (field.Name == "mainCamera") go.AddComponent<AudioSource>();
			field.SetValue(script, go);
		}
		return script;
	}
}
