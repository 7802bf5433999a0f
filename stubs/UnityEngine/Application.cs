//  Stand-in for Unity's player loop and its services (UnityEngine): Application, Time,
//  Input, KeyCode, Screen and Debug. The host presses keys, runs frames with
//  Application.RunFrame and builds each scene that is loaded through Application.sceneBuilder.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		LinuxPlayer,
		OSXWebPlayer,
		WindowsWebPlayer
	}

	public static class Application
	{
		static string level_to_load;

		//  the host's part: it builds a scene by its name, and ends once the game quits
		public static Action<string> sceneBuilder;
		public static bool quitRequested;

		public static string loadedLevelName { get; private set; } = string.Empty;
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		//  the level loads at the end of the frame
		public static void LoadLevel(string name)
		{
			level_to_load = name;
		}

		public static void Quit()
		{
			quitRequested = true;
		}

		//  one frame, in Unity's order
		public static void RunFrame(float delta)
		{
			Time.deltaTime = delta;
			Time.time += delta;
			Time.frameCount++;
			StartScripts();
			Physics.UpdateTriggers();
			foreach (MonoBehaviour script in GameObject.All<MonoBehaviour>()) if (script.enabled) script.Call("Update");
			Coroutine.ResumeAll();
			//  OnGUI for the frame's input, then for the repaint that is recorded
			foreach (bool repaint in new bool[] { false, true })
			{
				GUI.repaint = repaint;
				GUI.drawn.Clear();
				foreach (MonoBehaviour script in GameObject.All<MonoBehaviour>()) if (script.enabled) script.Call("OnGUI");
			}
			Object.DestroyPending();
			LoadPendingLevel();
		}

		//  every object goes, then the host builds the level asked for
		public static void LoadPendingLevel()
		{
			if (level_to_load == null) return;
			foreach (GameObject obj in GameObject.scene.ToArray()) obj.DestroyNow();
			loadedLevelName = level_to_load;
			level_to_load = null;
			sceneBuilder(loadedLevelName);
			StartScripts();
		}

		//  a script starts before its first frame does anything, a new level's as soon as it is built
		static void StartScripts()
		{
			foreach (MonoBehaviour script in GameObject.All<MonoBehaviour>()) if (!script.started && script.enabled)
			{
				script.started = true;
				script.Call("Start");
			}
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public enum KeyCode
	{
		None,
		Space,
		Return,
		Escape,
		Tab,
		A,
		D,
		R,
		S,
		W,
		F1,
		F2,
		F5,
		Mouse0,
		Mouse1
	}

	public static class Input
	{
		//  the host says what is pressed in a frame: keys, mouse buttons, and where the mouse is (y up)
		public static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		public static Vector3 mousePosition;

		public static bool anyKey { get { return pressed.Count > 0; } }

		public static bool GetKey(KeyCode key)
		{
			return pressed.Contains(key);
		}

		//  each frame the host presses a key in is a new press
		public static bool GetKeyDown(KeyCode key)
		{
			return GetKey(key);
		}

		public static bool GetMouseButton(int button)
		{
			return pressed.Contains(KeyCode.Mouse0 + button);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return GetMouseButton(button);
		}
	}

	//  the size the game's GUI is drawn for
	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 600; } }
		public static bool fullScreen;
		public static bool lockCursor;
		public static bool showCursor = true;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}
