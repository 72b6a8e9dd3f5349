// Stand-in for Unity's immediate-mode GUI (UnityEngine.GUI): nothing is drawn. Each texture draw is
// recorded with its rect, UV rect and GUI.matrix, so the host can read what the screen would show,
// and a button answers the host's pending click.
using System.Collections.Generic;

namespace UnityEngine {

	public class GUISkin : Object {
	}

	public class GUIStyleState {
		public Texture2D background;
	}

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI {
		public delegate void WindowFunction(int id);

		public struct Draw {
			public Texture texture;
			public Rect rect, texCoords;
			public Matrix4x4 matrix;
		}

		public static int depth;
		public static GUISkin skin;
		public static Matrix4x4 matrix = Matrix4x4.identity;

		/// <summary>What this frame's OnGUI drew, in order; rects in GUI units, before the matrix.</summary>
		public static readonly List<Draw> draws = new List<Draw>();

		/// <summary>The host's click for this frame, in screen pixels; the first button under it takes it.</summary>
		public static Vector3? click;

		static Vector2 origin;

		internal static void Begin() {
			draws.Clear();
			matrix = Matrix4x4.identity;
			origin = new Vector2(0, 0);
		}

		static Rect Place(Rect r) { return new Rect(r.x + origin.x, r.y + origin.y, r.width, r.height); }

		public static void DrawTexture(Rect position, Texture image) {
			DrawTextureWithTexCoords(position, image, new Rect(0, 0, 1, 1));
		}

		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords) {
			draws.Add(new Draw { texture = image, rect = Place(position), texCoords = texCoords, matrix = matrix });
		}

		public static bool Button(Rect position, string text, GUIStyle style) {
			if (click == null || !Place(position).Contains(matrix.InversePoint(click.Value))) return false;
			click = null;
			return true;
		}

		/// <summary>Calls the window's function with its contents placed relative to the window.</summary>
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) {
			Vector2 outer = origin;
			origin = new Vector2(clientRect.x, clientRect.y);
			func(id);
			origin = outer;
			return clientRect;
		}
	}
}
