// Stands in for the game engine: the screen, time, input, stored preferences and the application.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public static class Screen {
		public static int width = 1920;
		public static int height = 1080;
		public static bool showCursor = true;
	}

	/// <summary>
	/// Follows the simulated frames; the host's Engine.Frame moves it on.
	/// </summary>
	public static class Time {
		public static float time;
		public static float deltaTime = Engine.fFrameTime;
		public static float fixedDeltaTime = Engine.fFrameTime;
		public static float realtimeSinceStartup;
	}

	public enum KeyCode {
		Return,
		Escape,
		Space,
		A,
		D,
		RightArrow,
		LeftArrow,
		F1,
		F2,
		F3,
		F5,
	}

	public struct Touch {
		public Vector2 position;
	}

	/// <summary>
	/// The host presses and releases keys and puts a finger down or lifts it; a change is seen by
	/// GetKeyDown, GetKeyUp, GetMouseButtonDown and GetMouseButtonUp only in the frame it happens.
	/// A finger is mouse button 0, at mousePosition with y counted from the bottom.
	/// </summary>
	public static class Input {
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
		static bool bFingerHeld, bFingerDown, bFingerUp;

		public static Vector3 mousePosition;

		public static void Press(KeyCode key){
			held.Add(key);
			down.Add(key);
		}

		public static void Release(KeyCode key){
			held.Remove(key);
			up.Add(key);
		}

		/// <summary>
		/// A finger goes down at a GUI point, y counted from the top, and stays there.
		/// </summary>
		public static void TouchAt(float x, float y){
			mousePosition = new Vector3(x, Screen.height - y, 0);
			bFingerHeld = bFingerDown = true;
		}

		public static void Lift(){
			bFingerHeld = false;
			bFingerUp = true;
		}

		internal static void EndFrame(){
			down.Clear();
			up.Clear();
			bFingerDown = bFingerUp = false;
		}

		internal static Vector2 guiPosition {
			get { return new Vector2(mousePosition.x, Screen.height - mousePosition.y); }
		}

		public static bool GetKey(KeyCode key){ return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key){ return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key){ return up.Contains(key); }
		public static bool GetMouseButton(int button){ return button == 0 && bFingerHeld; }
		public static bool GetMouseButtonDown(int button){ return button == 0 && bFingerDown; }
		public static bool GetMouseButtonUp(int button){ return button == 0 && bFingerUp; }
		public static bool anyKeyDown { get { return down.Count > 0 || bFingerDown; } }
		public static int touchCount { get { return bFingerHeld || bFingerUp ? 1 : 0; } }

		public static Touch GetTouch(int index){
			return new Touch { position = mousePosition };
		}
	}

	/// <summary>
	/// Keeps its values in a plain text file in the working folder, a "key=value" line each, so
	/// that they survive a restart.
	/// </summary>
	public static class PlayerPrefs {
		public const string sFile = "PlayerPrefs.txt";

		static Dictionary<string, string> Read(){
			Dictionary<string, string> values = new Dictionary<string, string>();
			if(File.Exists(sFile)){
				foreach(string line in File.ReadAllLines(sFile)){
					int i = line.IndexOf('=');
					values[line.Substring(0, i)] = line.Substring(i + 1);
				}
			}
			return values;
		}

		public static string GetString(string key, string defaultValue){
			string value;
			return Read().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value){
			Dictionary<string, string> values = Read();
			values[key] = value;
			List<string> lines = new List<string>();
			foreach(KeyValuePair<string, string> kv in values){
				lines.Add(kv.Key + "=" + kv.Value);
			}
			File.WriteAllLines(sFile, lines);
		}

		public static int GetInt(string key, int defaultValue){
			return int.Parse(GetString(key, defaultValue.ToString()));
		}

		public static void SetInt(string key, int value){
			SetString(key, value.ToString());
		}
	}

	public enum RuntimePlatform {
		LinuxPlayer,
		Android,
		IPhonePlayer,
	}

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static bool isEditor;

		public static void Quit(){
			Engine.bQuit = true;
		}

		/// <summary>
		/// At the end of the frame the scene is thrown away and built anew by the host.
		/// </summary>
		public static void LoadLevel(int index){
			Engine.bLoadLevel = true;
		}

		public static void OpenURL(string url){
			Console.WriteLine("open: " + url);
		}
	}
}
