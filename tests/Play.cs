// Plays the example's scene as its host does: a new scene and empty preferences for each test,
// typed commands, and what the game printed and drew.
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play {
	readonly StringWriter output = new StringWriter();

	protected Play(RuntimePlatform platform = RuntimePlatform.LinuxPlayer){
		File.Delete(PlayerPrefs.sFile);
		System.Console.SetOut(output);
		foreach(KeyCode key in System.Enum.GetValues(typeof(KeyCode))){
			Input.Release(key);
		}
		Input.Lift();
		Application.platform = platform;
		Restart();
	}

	protected void Restart(){
		Engine.Load(Scene.Build);
		Engine.Frame();
	}

	protected void Run(params string[] commands){
		foreach(string command in commands){
			Program.Command(command);
		}
	}

	/// <summary>
	/// What the game printed since the last call.
	/// </summary>
	protected string Printed(){
		string s = output.ToString();
		output.GetStringBuilder().Clear();
		return s;
	}

	protected static string Drawn { get { return string.Join("\n", GUI.drawn); } }

	protected static T Find<T>() where T : Object {
		return (T)Object.FindObjectOfType(typeof(T));
	}

	protected static DRABERIX_GameManager gm { get { return Find<DRABERIX_GameManager>(); } }
	protected static Transform ball { get { return gm.ball.transform; } }

	/// <summary>
	/// Over the keeper's head and under the bar, from the ball's place at the start of the shot.
	/// </summary>
	protected void HighShot(){
		Run("press Space", "wait 0.76", "release Space", "wait 2.6");
	}

	/// <summary>
	/// Low from the middle, where the keeper gets to the ball.
	/// </summary>
	protected void LowShot(){
		Run("press Space", "release Space", "wait 4");
	}

	/// <summary>
	/// Low from near the left limit, far wide of the goal.
	/// </summary>
	protected void WideShot(){
		Run("wait 1.3", "press Space", "release Space", "wait 4");
	}
}
