using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads a scene as the program does and plays it with the program's typed commands.
/// </summary>
public class game {
	protected StringWriter output = new StringWriter();

	public game(){
		scenes.register();
		string prefs = Path.Combine(Path.GetTempPath(), "game_tests_prefs.txt");
		File.Delete(prefs);
		PlayerPrefs.use(prefs);
		Console.SetOut(output);
		Console.SetError(TextWriter.Null);
		Time.timeScale = 1;
		menu.splash2_seen = false;
		Engine.quit = false;
	}

	protected void play(string scene, string commands){
		Engine.load(scene);
		run(commands);
	}

	protected void run(string commands){
		foreach(string line in commands.Split('\n'))
			Program.command(line);
	}

	protected static bool drawn(string what){
		return GUI.drawn.Exists(d => d.StartsWith(what));
	}

	protected static GameObject at(string name){
		return Engine.objects.Find(o => o.name == name);
	}

	protected static float speed(string name){
		return at(name).rigidbody.velocity.magnitude;
	}
}
