// The start: plays the engine's part for the scripts in src/. It builds the scene (Scene.Build),
// runs its first frame, then reads typed commands, one a line, until quit or the end of input.
using System;
using System.Globalization;
using UnityEngine;

public static class Program {

	public static void Main(string[] args){
		if(args.Length == 2 && args[0] == "--platform"){
			Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[1]);
		}
		Engine.Load(Scene.Build);
		Engine.Frame();
		string line;
		while(!Engine.bQuit && (line = Console.ReadLine()) != null){
			Command(line);
		}
	}

	/// <summary>
	/// press KEY, release KEY, tap KEY, touch X Y (a GUI point, y from the top) and lift each take
	/// effect in a frame of their own; wait SECONDS runs frames for that much game time; show
	/// prints what the last OnGUI pass drew; quit ends.
	/// </summary>
	public static void Command(string line){
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch(w.Length == 0 ? "" : w[0]){
		case "press":
			Input.Press(Key(w[1]));
			break;
		case "release":
			Input.Release(Key(w[1]));
			break;
		case "tap":
			Input.Press(Key(w[1]));
			Engine.Frame();
			Input.Release(Key(w[1]));
			break;
		case "touch":
			Input.TouchAt(Number(w[1]), Number(w[2]));
			break;
		case "lift":
			Input.Lift();
			break;
		case "wait":
			for(int i = (int)Math.Round(Number(w[1]) / Engine.fFrameTime); i > 0 && !Engine.bQuit; i--){
				Engine.Frame();
			}
			return;
		case "show":
			foreach(string s in GUI.drawn){
				Console.WriteLine(s);
			}
			return;
		case "quit":
			Engine.bQuit = true;
			return;
		default:
			Console.WriteLine("commands: press KEY, release KEY, tap KEY, touch X Y, lift, wait SECONDS, show, quit");
			return;
		}
		Engine.Frame();
	}

	static KeyCode Key(string name){
		return (KeyCode)Enum.Parse(typeof(KeyCode), name);
	}

	static float Number(string s){
		return float.Parse(s, CultureInfo.InvariantCulture);
	}
}
