/*
 * Base for the scene tests, which run one at a time because they all share the static Engine and
 * one prefs file. Start resets both, registers the layouts and captures printed lines. Run then
 * returns only what a batch of Host commands printed.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
	protected static readonly string prefs = Path.Combine(Path.GetTempPath(), "zombie-shooter-tests.prefs");
	protected StringWriter output = new StringWriter();

	protected void Start(string scene)
	{
		Engine.Reset(prefs);
		Layouts.Register();
		Engine.Out = output;
		Engine.Load(scene);
	}

	protected string Run(params string[] commands)
	{
		output.GetStringBuilder().Clear();
		foreach (string command in commands) Host.Run(command);
		return output.ToString();
	}

	protected static T Get<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	/// <summary>
	/// Skips the tip and stops the spawner coroutine, so each test places its own zombies with
	/// Spawn.
	/// </summary>
	protected GameController Begin()
	{
		Run("send Tip EventGameEnable");
		GameController controller = Get<GameController>("GameController");
		controller.StopCoroutine("ZombieInstantiate");
		return controller;
	}

	protected static GameObject Spawn(string kind, float z)
	{
		GameObject zombie = Object.Instantiate(Resources.Load("Prefabs/" + kind, typeof(GameObject)) as GameObject, new Vector3(0, 0, z), Quaternion.identity);
		Engine.Frame();
		return zombie;
	}

	protected static string ScoreHitsLives()
	{
		return Get<Text>("ScoreText").text + " " + Get<Text>("HitsText").text + " " + Get<Text>("LivesUI").text;
	}
}
