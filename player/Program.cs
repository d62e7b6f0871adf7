// The start: the host's part that Unity would do. It registers the scenes, opens the first one
// (SplashScreen, or the scene named by the first argument) and plays the commands read from
// standard input, one a line: click NAME, wait SECONDS, show NAME.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program {
	public static void Main(string[] args) {
		Scenes.Register();
		Engine.LoadScene(args.Length > 0 ? args[0] : "SplashScreen");
		for (string line; (line = Console.ReadLine()) != null; ) Execute(line);
	}

	public static void Execute(string line) {
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		Console.WriteLine("> " + line.Trim());
		string argument = words.Length > 1 ? words[1].Trim() : "";
		if (words[0] == "click") Click(argument);
		else if (words[0] == "show") Show(argument);
		else if (words[0] == "wait" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) Engine.Run(seconds);
		else Console.WriteLine("commands: click NAME, wait SECONDS, show NAME");
	}

	/// <summary>Delivers a click in one frame to the active object of that name, as Orthello does.</summary>
	static void Click(string name) {
		GameObject target = GameObject.Find(name);
		OTObject input = target ? target.GetComponent<OTObject>() : null;
		if (input && input.registerInput) Engine.Click(target);
		else Console.WriteLine("no active object named " + name + " takes input");
	}

	static void Show(string name) {
		GameObject o = Engine.FindAny(name);
		if (!o) {
			Console.WriteLine("no object named " + name);
			return;
		}
		var parts = new List<string> { name + ":", o.activeInHierarchy ? "active" : "inactive" };
		if (o.GetComponent<OTObject>() is OTObject ot)
			parts.Add(string.Format(CultureInfo.InvariantCulture, "position={0} size={1} rotation={2:0.#}", ot.position, ot.size, ot.rotation));
		if (o.GetComponent<OTSprite>() is OTSprite sprite) {
			parts.Add(string.Format(CultureInfo.InvariantCulture, "alpha={0:0.##}", sprite.alpha));
			if (sprite.image) parts.Add("image=" + sprite.image.name);
		}
		if (o.GetComponent<OTTextSprite>() is OTTextSprite text) parts.Add("text=\"" + text.text + "\"");
		Console.WriteLine(string.Join(" ", parts));
	}
}
