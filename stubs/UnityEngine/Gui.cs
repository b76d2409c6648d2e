// Stands in for the game engine: the immediate-mode GUI. Nothing is drawn; each OnGUI pass records
// what it would draw, so the host can print the screen. A button answers a finger on its rect.
using System.Collections.Generic;

namespace UnityEngine {

	public enum TextAnchor {
		UpperLeft,
		UpperCenter,
		UpperRight,
		LowerLeft,
		LowerCenter,
		LowerRight,
	}

	public class GUIStyleState {
		public Color textColor;
		public Texture2D background;
	}

	public class GUIStyle {
		public int fontSize;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState hover = new GUIStyleState();
	}

	public static class GUI {
		public static Color color = Color.white;

		/// <summary>
		/// What the current OnGUI pass has drawn, one line an element.
		/// </summary>
		public static readonly List<string> drawn = new List<string>();

		public static void Label(Rect position, string text, GUIStyle style){
			drawn.Add("label \"" + text + "\"");
		}

		public static void DrawTexture(Rect position, Texture2D image){
			drawn.Add("texture " + image.name);
		}

		/// <summary>
		/// True in the frame a finger goes down inside the rect.
		/// </summary>
		public static bool Button(Rect position, string text, GUIStyle style){
			drawn.Add("button \"" + text + "\" " + style.normal.textColor);
			return Input.GetMouseButtonDown(0) && position.Contains(Input.guiPosition);
		}

		/// <summary>
		/// True in every frame a finger is held inside the rect.
		/// </summary>
		public static bool RepeatButton(Rect position, string text, GUIStyle style){
			drawn.Add("button \"" + text + "\" " + style.normal.textColor);
			return Input.GetMouseButton(0) && position.Contains(Input.guiPosition);
		}
	}
}
