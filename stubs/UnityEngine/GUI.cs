// Stands in for the Unity engine's immediate-mode GUI. Nothing is rendered: a Repaint pass records
// what it would draw, in screen pixels, and a click pass answers GUI.Button.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum EventType { MouseDown, Repaint }

	public class Event
	{
		public EventType type;
		public static Event current = new Event { type = EventType.Repaint };
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		internal static List<Vector2> groups = new List<Vector2>();
		/// <summary>
		/// What the last Repaint pass drew, a line each.
		/// </summary>
		public static List<string> drawn = new List<string>();
		/// <summary>
		/// The pending click, used up by the first button under it; the held mouse point.
		/// </summary>
		internal static Vector2? click, mouse;

		static Vector2 offset()
		{
			Vector2 o = new Vector2(0, 0);
			foreach (Vector2 g in groups) { o.x += g.x; o.y += g.y; }
			return o;
		}
		static bool under(Vector2? point, Rect r)
		{
			if (point == null)
				return false;
			Vector3 p = matrix.inverse.MultiplyPoint(new Vector3(point.Value.x, point.Value.y, 0));
			Vector2 o = offset();
			return r.Contains(new Vector2(p.x - o.x, p.y - o.y));
		}
		static void record(string what, Rect r)
		{
			if (Event.current.type != EventType.Repaint)
				return;
			Vector2 o = offset();
			Vector3 c = matrix.MultiplyPoint(new Vector3(o.x + r.x + r.width / 2, o.y + r.y + r.height / 2, 0));
			float sx = new Vector3(matrix.n.M11, matrix.n.M12, 0).magnitude, sy = new Vector3(matrix.n.M21, matrix.n.M22, 0).magnitude;
			float w = r.width * sx, h = r.height * sy;
			float angle = System.MathF.Atan2(matrix.n.M12, matrix.n.M11) * 180 / System.MathF.PI;
			drawn.Add(string.Format("{0} {1:0.#},{2:0.#} {3:0.#}x{4:0.#}{5}", what, c.x - w / 2, c.y - h / 2, w, h,
				System.Math.Abs(angle) > 0.01f ? string.Format(" rotated {0:0.#}", angle) : ""));
		}

		public static void DrawTexture(Rect position, Texture image) { record("texture " + (image == null ? "null" : image.name), position); }
		public static void Label(Rect position, string text, GUIStyle style) { record("label \"" + text + "\" " + style.name, position); }
		public static bool Button(Rect position, string text) { return Button(position, text, null); }
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			record("button " + (style == null ? "\"" + text + "\"" : style.name), position);
			if (Event.current.type != EventType.MouseDown || !under(click, position))
				return false;
			click = null;
			return true;
		}
		public static bool RepeatButton(Rect position, string text, GUIStyle style)
		{
			record("button " + style.name, position);
			return under(mouse, position);
		}
		public static void BeginGroup(Rect position) { groups.Add(new Vector2(position.x, position.y)); }
		public static void EndGroup() { groups.RemoveAt(groups.Count - 1); }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivot)
		{
			Vector3 p = new Vector3(pivot.x, pivot.y, 0);
			GUI.matrix = Matrix4x4.TRS(p, Quaternion.Euler(0, 0, angle), new Vector3(1, 1, 1)) * Matrix4x4.TRS(Vector3.zero - p, Quaternion.identity, new Vector3(1, 1, 1)) * GUI.matrix;
		}
	}
}
