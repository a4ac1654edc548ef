using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A run of the host, as a user drives it; what it prints is kept.
public class Game {
	readonly StringWriter output = new StringWriter();
	readonly Host host;

	public Game (int scene = 0) {
		Console.SetOut(output);
		host = new Host();
		if (scene != 0) {
			Run("frames 1", "load " + scene);
		}
	}

	public string Run (params string[] commands) {
		int start = output.GetStringBuilder().Length;
		foreach (string c in commands) {
			host.Run(c);
		}
		return output.ToString().Substring(start);
	}

	// Runs frames until the output holds the text, as a request's answer comes in real time.
	public string Until (string text, int frames = 600) {
		string run = "";
		for (int i = 0; i < frames && !run.Contains(text); i++) {
			run += Run("frames 1");
		}
		return run;
	}

	public static bool Drew (string what) {
		return Engine.drawn.Any(d => d.what == what);
	}

	public static T Find<T> (string name) where T : Component {
		return Engine.objects.First(o => o.name == name).GetComponent<T>();
	}
}
