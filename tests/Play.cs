// Runs a level of the example on the engine stand-in and sends it typed commands, as the start command does.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

class Play {
	StringWriter output = new StringWriter();

	public Play (int level) : this(Levels.Build, level) {}

	public Play (Action<int> levels, int level) {
		Engine.Start(levels, level, output);
	}

	/// <summary>Carries out the commands, one a line, and gives what they printed.</summary>
	public string Do (string commands) {
		int from = output.GetStringBuilder().Length;
		foreach (string line in commands.Split('\n')) Engine.Command(line);
		return output.ToString().Substring(from);
	}

	/// <summary>The line that `look` prints for the first active object of that name.</summary>
	public string Look (string name) {
		foreach (string line in Do("look").Split('\n')) if (line.StartsWith("  " + name + " [")) return line;
		return null;
	}

	/// <summary>The animator's animationNo of the named object, as `look` shows it (-1: none set).</summary>
	public int Dance (string name) {
		string line = Look(name);
		int at = line.IndexOf("animationNo=");
		return at < 0 ? -1 : int.Parse(line.Substring(at + 12).Split(' ')[0]);
	}

	public static int Count (string text, string part) {
		return text.Split(new string[] { part }, StringSplitOptions.None).Length - 1;
	}
}
