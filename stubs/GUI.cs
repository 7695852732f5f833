// Stand-in for the Unity engine's immediate-mode GUI: each OnGUI pass records what it draws, for the host to print.
using System.Collections.Generic;

namespace UnityEngine {
	public enum ScaleMode { ScaleToFit }

	public class GUIStyle { }

	public class GUISkin : Object {
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	public static class GUI {
		public struct Drawn {
			public string kind, text;
			public Rect rect;
			public override string ToString() { return kind + " " + rect + " " + text; }
		}

		public delegate void WindowFunction(int id);
		public static readonly List<Drawn> drawn = new List<Drawn>();
		public static Matrix4x4 matrix = Matrix4x4.identity;
		internal static bool repaint;
		static Vector2 offset;

		// Records the item at its screen rect; true in the click's pass when the click falls inside it.
		static bool Draw(string kind, Rect r, string text) {
			// Unlike Unity, GUI.matrix is never applied here, so items drawn after
			// RotateAroundPivot are recorded and hit-tested without the rotation.
			r = new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height);
			drawn.Add(new Drawn { kind = kind, rect = r, text = text });
			return !repaint && r.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
		static string Name(Object o) { return o ? o.name : ""; }

		public static bool Button(Rect position, string text) { return Draw("Button", position, text); }
		public static bool Button(Rect position, Texture image) { return Draw("Button", position, Name(image)); }
		public static void Box(Rect position, string text) { Draw("Box", position, text); }
		public static void Box(Rect position, string text, GUIStyle style) { Draw("Box", position, text); }
		public static void Label(Rect position, string text) { Draw("Label", position, text); }
		public static void DrawTexture(Rect position, Texture image) { Draw("Texture", position, Name(image)); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { Draw("Texture", position, Name(image)); }
		public static void BeginGroup(Rect position, string text) {
			Draw("Group", position, text);
			offset += new Vector2(position.x, position.y);
		}
		/// <summary>
		/// Unlike Unity, which returns to the enclosing group, this drops the offset of every open
		/// group at once.
		/// </summary>
		public static void EndGroup() { offset = Vector2.zero; }
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) {
			Draw("Window", clientRect, text);
			Vector2 outer = offset;
			offset += new Vector2(clientRect.x, clientRect.y);
			func(id);
			offset = outer;
			return clientRect;
		}
	}

	public static class GUILayout {
		public static void BeginArea(Rect screenRect, Texture image) { GUI.DrawTexture(screenRect, image); }
		public static void EndArea() { }
	}

	public static class GUIUtility {
		public static void RotateAroundPivot(float angle, Vector2 pivot) {
			GUI.matrix = Matrix4x4.TRS(pivot, Quaternion.Euler(0, 0, angle), Vector3.one)
				* Matrix4x4.TRS(new Vector3(-pivot.x, -pivot.y, 0), Quaternion.identity, Vector3.one) * GUI.matrix;
		}
	}
}
