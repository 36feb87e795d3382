using System;
using System.Collections;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: `dotnet run -- SCENE` loads that scene (menu when none is named) and plays it from
/// the commands on standard input, one a line, until the input ends or the game quits.
/// </summary>
public static class Program {
	public static void Main(string[] args){
		scenes.register();
		Engine.load(args.Length > 0 ? args[0] : "menu");
		string line;
		while(!Engine.quit && (line = Console.ReadLine()) != null){
			try{
				command(line);
			}catch(Exception e){
				Console.WriteLine("error: " + e.Message);
			}
		}
	}

	public static void command(string line){
		// # begins a comment.
		if(line.IndexOf('#') >= 0)
			line = line.Substring(0, line.IndexOf('#'));
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if(w.Length == 0)
			return;
		switch(w[0]){
		case "wait":
			Engine.play(num(w[1]));
			break;
		case "click":
			Input.click(num(w[1]), num(w[2]));
			Engine.frame();
			break;
		case "hold":
			Input.hold(new Vector2(num(w[1]), num(w[2])));
			Engine.play(num(w[3]));
			Input.hold(null);
			Engine.frame();
			break;
		case "key":
			KeyCode key = Enum.Parse<KeyCode>(w[1]);
			Input.press(key);
			Engine.play(w.Length > 2 ? num(w[2]) : 0.02f);
			Input.release(key);
			Engine.frame();
			break;
		case "enter":
		case "exit":
			Engine.trigger(find(w[1]), find(w[2]), w[0] == "enter");
			break;
		case "screen":
			Screen.width = int.Parse(w[1]);
			Screen.height = int.Parse(w[2]);
			break;
		case "show":
			foreach(string d in GUI.drawn)
				Console.WriteLine(d);
			break;
		case "look":
			look(w);
			break;
		case "prefs":
			foreach(var kv in PlayerPrefs.all)
				Console.WriteLine(kv.Key + " " + kv.Value);
			break;
		default:
			Console.WriteLine("unknown command: " + w[0]);
			break;
		}
	}

	static float num(string s){
		return float.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
	}

	static GameObject find(string name){
		GameObject o = Engine.objects.Find(g => g.name == name);
		if(o == null)
			throw new ArgumentException("no object " + name);
		return o;
	}

	static void look(string[] w){
		if(w.Length == 1){
			Console.WriteLine(string.Format("scene {0}, time {1:0.00} s, timeScale {2}, volume {3}", Application.loadedLevelName, Engine.game_time, Time.timeScale, AudioListener.volume));
			return;
		}
		GameObject o = find(w[1]);
		if(w.Length == 2){
			Transform t = o.transform;
			Console.WriteLine(string.Format("{0} {1}, position {2}, heading {3:0.#}, scale {4}, speed {5:0.##}", o.name, o.activeSelf ? "active" : "inactive",
				t.position, t.eulerAngles.y, t.localScale, o.rigidbody == null ? 0 : o.rigidbody.velocity.magnitude));
			return;
		}
		foreach(Component c in o.components){
			FieldInfo f = c.GetType().GetField(w[2]);
			if(f != null){
				Console.WriteLine(w[1] + "." + w[2] + " = " + text(f.GetValue(c)));
				return;
			}
		}
		throw new ArgumentException("no public field " + w[2] + " on " + w[1]);
	}

	static string text(object v){
		if(v is Material)
			return ((Material)v).name + ", texture " + text(((Material)v).mainTexture);
		if(v is UnityEngine.Object)
			return ((UnityEngine.Object)v).name;
		if(v is GUIStyle)
			return ((GUIStyle)v).name;
		if(v is IList){
			string s = "";
			foreach(object e in (IList)v)
				s += (s == "" ? "" : ", ") + text(e);
			return "[" + s + "]";
		}
		return v == null ? "none" : v.ToString();
	}
}
