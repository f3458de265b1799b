using System.IO;
using UnityEngine;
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
}
