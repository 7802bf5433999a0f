//  Stand-in for Unity's immediate-mode GUI (UnityEngine): GUI, GUIStyle, GUISkin and
//  Texture2D. Nothing is drawn: what OnGUI draws in a frame is recorded for the host to show.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		//  what OnGUI drew this frame: "label [style] text", "button text", "texture name"
		public static List<string> drawn = new List<string>();

		internal static bool repaint;

		public static GUISkin skin;

		//  a label draws its style's background, then its text; none of it shows below the screen
		public static void Label(Rect position, string text, GUIStyle style)
		{
			if (position.y >= Screen.height) return;
			if (style.normal.background) DrawTexture(position, style.normal.background);
			if (text != string.Empty) drawn.Add("label [" + style.name + "] " + text);
		}

		//  true, in the frame's input pass, when the host's click lies in the button (GUI coordinates, y down)
		public static bool Button(Rect position, string text)
		{
			drawn.Add("button " + text);
			return !repaint && Input.GetMouseButtonDown(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}

		public static void DrawTexture(Rect position, Texture2D image)
		{
			drawn.Add("texture " + image.name);
		}
	}

	public class GUIStyle
	{
		public string name = string.Empty;
		public GUIStyleState normal = new GUIStyleState();

		//  a style named in the skin
		public static implicit operator GUIStyle(string name)
		{
			// Unity finds the named style in the current skin; here it only carries the name.
			GUIStyle style = new GUIStyle();
			style.name = name;
			return style;
		}
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUISkin : Object
	{
	}

	//  art is not drawn here: a texture is a named blank placeholder
	public class Texture2D : Object
	{
	}
}
