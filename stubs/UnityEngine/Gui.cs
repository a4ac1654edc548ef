// Stand-in for the Unity engine's immediate-mode GUI and GUI textures: each draw of a frame is recorded for the host, nothing renders.
namespace UnityEngine {

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class GUIStyle {
		public string name;
		public int fontSize;
	}

	public class GUISkin : Object {
		public GUIStyle[] customStyles;
		public GUIStyle label = new GUIStyle { name = "label" };
	}

	public static class GUI {
		public static GUISkin skin;
		public static Color color = Color.white;
		public static Matrix4x4 matrix;
		public static int depth;

		static void Record (string what, Rect position) {
			Engine.drawn.Add(new Engine.Drawn { what = what, rect = position, color = color, rotation = matrix.angle });
		}

		public static void DrawTexture (Rect position, Texture image) { Record(image == null ? "null" : image.name, position); }

		public static void Label (Rect position, string text, GUIStyle style) { Record("\"" + text + "\"", position); }

		// The frame's click is used up by the first button that holds it.
		public static bool Button (Rect position, string text, GUIStyle style) {
			Record(style.name, position);
			if (Engine.click.HasValue && position.Contains(Engine.click.Value)) {
				Engine.click = null;
				return true;
			}
			return false;
		}
	}

	public static class GUIUtility {
		public static void RotateAroundPivot (float angle, Vector2 pivotPoint) { GUI.matrix.angle += angle; }
	}

	// pixelInset is in screen pixels from the bottom-left.
	public class GUITexture : Behaviour {
		public Texture texture;
		public Rect pixelInset;

		public bool HitTest (Vector3 screenPosition) {
			return enabled && gameObject.activeInHierarchy && pixelInset.Contains(screenPosition);
		}
	}
}
