/*
 * Reads text commands from standard input to drive the game. After registering layouts, it loads
 * the scene named by the first argument, or MainMenu if there is none. It then passes each line to
 * Run until a quit command, end of input or Engine.Quit stops it, and Run applies one input and
 * advances one frame.
 */
using System;
using System.Globalization;
using UnityEngine;

public static class Host
{
	public static void Main(string[] args)
	{
		Layouts.Register();
		Engine.Load(args.Length > 0 ? args[0] : "MainMenu");
		string line;
		while (!Engine.Quit && (line = Console.ReadLine()) != null && Run(line))
		{
		}
	}

	public static bool Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		Vector3 point = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
		// A three-word line other than send aims at X Y, so "tap 100 200" hits (100, 200) while a
		// plain "tap" hits the screen centre.
		if (words.Length == 3 && words[0] != "send") point = new Vector3(Number(words[1]), Number(words[2]), 0);
		switch (words[0])
		{
			case "tap": Engine.Touch(point); break;
			case "click": Engine.Click(point); break;
			case "key": Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), words[1])); break;
			case "send": Engine.Send(words[1], words[2]); break;
			case "move":
				GameObject moved = GameObject.Find(words[1]);
				if (moved == null) Engine.Print("no object: " + words[1]);
				else moved.transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
				break;
			// wait and show return early, so they do not advance a frame.
			case "wait": Engine.Wait(Number(words[1])); return true;
			case "show": Engine.Show(); return true;
			case "quit": return false;
			default: Engine.Print("commands: tap [X Y], click [X Y], key NAME, send OBJECT METHOD, move OBJECT X Y Z, wait SECONDS, show, quit"); return true;
		}
		Engine.Frame();
		return true;
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}
}
