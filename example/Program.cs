//  The host's part, which Unity plays for the game: it starts a scene, runs frames on the
//  stand-in engine, takes typed input a line at a time and prints what the game shows.
//  What the game does is its scripts' work.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// A "wait 1" command runs Math.Round(1 / 0.02) = 50 frames, and each frame moves Time.time on
	/// by this step, so the game's timers follow the typed waits.
	/// </summary>
	const float frame_step = 0.02f;                                           //  seconds a frame
	/// <summary>
	/// The GUI items printed as present after the last frame; Frame prints only the difference from
	/// it, and Start empties it, so the first frame after a start lists everything drawn.
	/// </summary>
	static List<string> on_screen = new List<string>();
	/// <summary>
	/// Set by LoadScene when a scene is built and cleared by Loaded, so each load is reported once.
	/// </summary>
	static string loaded_level;
	static bool known_level;
	/// <summary>
	/// Set when the game quits or asks for a scene Scenes cannot build; Main and the wait loop both
	/// stop on it.
	/// </summary>
	public static bool ended;

	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : "scene_gaminator_logo");
		string line;
		while (!ended && (line = Console.ReadLine()) != null) Command(line);
	}

	public static void Start(string scene)
	{
		ended = false;
		on_screen = new List<string>();
		Application.quitRequested = false;
		// The builder must be in place before LoadPendingLevel, which calls it; LoadLevel only
		// records the name, and LoadPendingLevel builds the scene and starts its scripts before
		// any frame runs.
		Application.sceneBuilder = LoadScene;
		Application.LoadLevel(scene);
		Application.LoadPendingLevel();
		Loaded();
	}

	//  one line of typed input
	public static void Command(string line)
	{
		// Empty entries are dropped, so a blank or all-space line runs one frame with no keys.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) Frame();
		else if (words[0] == "wait") for (int i = 0; i < Math.Round(Number(words[1]) / frame_step) && !ended; i++) Frame();
		else if (words[0] == "click")
		{
			// Click coordinates count down from the top, while Input.mousePosition counts up from
			// the bottom: "click 100 50" gives (100, 550, 0) on the 600-high screen.
			Input.mousePosition = new Vector3(Number(words[1]), Screen.height - Number(words[2]), 0);
			Frame(KeyCode.Mouse0);
		}
		else if (words[0] == "show") Show(words.Length > 1 ? words[1] : null);
		else if (words[0] == "walk") Walk(words);
		else Press(words);
	}

	static float Number(string word)
	{
		// Invariant culture, so "0.5" reads the same under any locale.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static void LoadScene(string name)
	{
		loaded_level = name;
		known_level = Scenes.Build(name);
	}

	/// <summary>
	/// All the words are keys pressed together in one frame; a single unknown word prints a message
	/// and runs no frame at all.
	/// </summary>
	static void Press(string[] words)
	{
		KeyCode[] keys = new KeyCode[words.Length];
		for (int i = 0; i < words.Length; i++) if (!Enum.TryParse(words[i], out keys[i]))
		{
			Console.WriteLine("no such key or command: " + words[i]);
			return;
		}
		Frame(keys);
	}

	//  runs a frame with the keys pressed, then prints what came and went on screen
	static void Frame(params KeyCode[] keys)
	{
		// Keys stay pressed for this frame only, so GetKeyDown sees each typed key once.
		Input.pressed.UnionWith(keys);
		Application.RunFrame(frame_step);
		Input.pressed.Clear();
		// A copy, because the next frame clears GUI.drawn.
		List<string> drawn = new List<string>(GUI.drawn);
		foreach (string item in drawn) if (!on_screen.Contains(item)) Console.WriteLine("+ " + item.Replace("\n", "\\n"));
		foreach (string item in on_screen) if (!drawn.Contains(item)) Console.WriteLine("- " + item.Replace("\n", "\\n"));
		on_screen = drawn;
		Loaded();
	}

	//  says what level loaded, or that the game quit
	static void Loaded()
	{
		// Prints only when a load happened since the last call; a name that Scenes.Build refused
		// ends the run below.
		if (loaded_level != null) Console.WriteLine(known_level ? "level " + loaded_level : "no scene " + loaded_level + " here");
		if (Application.quitRequested) Console.WriteLine("quit");
		ended = Application.quitRequested || (loaded_level != null && !known_level);
		loaded_level = null;
	}

	//  the player steps to 1.5 before an object, facing +z, or to a point; as the motor, only while it has control
	static void Walk(string[] words)
	{
		GameObject player = GameObject.Find("Player");
		GameObject target = words.Length == 2 ? GameObject.Find(words[1]) : player;
		// The bool conversion is false for a missing or destroyed object.
		if (!player || !target)
		{
			Console.WriteLine("no " + (player ? words[1] : "player") + " here");
			return;
		}
		if (!((CharacterMotor)player.GetComponent(typeof(CharacterMotor))).canControl)
		{
			Console.WriteLine("the player can't move now");
			return;
		}
		// "walk phone_noise", with the phone at (110, 1, 20), puts the player at (110, 1, 18.5);
		// the identity rotation faces +z, toward it, and the frame that follows lets the triggers
		// see the new position.
		player.transform.position = words.Length == 2 ? target.transform.position - new Vector3(0, 0, 1.5f) : new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
		player.transform.rotation = Quaternion.identity;
		Frame();
	}

	static void Show(string name)
	{
		if (name == null)
		{
			Console.WriteLine("level " + Application.loadedLevelName + " fullScreen=" + Screen.fullScreen + " lockCursor=" + Screen.lockCursor + " showCursor=" + Screen.showCursor + " fog=" + RenderSettings.fogColor + " ambient=" + RenderSettings.ambientLight);
			return;
		}
		GameObject obj = GameObject.Find(name);
		if (!obj)
		{
			Console.WriteLine("no " + name + " here");
			return;
		}
		Console.WriteLine(name + " position=" + obj.transform.position + " rotation=" + obj.transform.rotation);
		foreach (Component component in obj.GetComponents(typeof(Component)))
		{
			//  the transform is shown above, and a collider holds nothing to show
			if (component is Transform || component is Collider) continue;
			string line = "  " + component.GetType().Name;
			if (component is Renderer) line += " color=" + ((Renderer)component).material.color + " offset=" + ((Renderer)component).material.mainTextureOffset + " texture=" + Text(((Renderer)component).material.GetTexture("_MainTex"));
			if (component is AudioSource) line += " volume=" + Text(((AudioSource)component).volume) + " pitch=" + Text(((AudioSource)component).pitch) + " playing=" + ((AudioSource)component).isPlaying;
			if (component is Camera) line += " background=" + ((Camera)component).backgroundColor;
			if (component is MonoBehaviour)
			{
				line += " enabled=" + ((MonoBehaviour)component).enabled;
				// DeclaredOnly keeps to the fields of the script's own class, leaving out
				// inherited ones such as gameObject.
				foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) line += " " + field.Name + "=" + Text(field.GetValue(component));
			}
			Console.WriteLine(line.Replace("\n", "\\n"));
		}
	}

	static string Text(object value)
	{
		// A destroyed object prints as null through the bool conversion.
		if (value is UnityEngine.Object) return ((UnityEngine.Object)value) ? ((UnityEngine.Object)value).name : "null";
		// An array such as a splash's txt_dots prints as txt_dots1,txt_dots2,txt_dots3.
		if (value is object[]) return string.Join(",", Array.ConvertAll((object[])value, Text));
		if (value is IFormattable) return ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
		return value == null ? "null" : value.ToString();
	}
}
