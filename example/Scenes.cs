//  The scenes the game's scripts load, built in code where Unity would read a scene file:
//  each object the scripts use, with its scripts, fields and components. Art is blank.
using UnityEngine;

public static class Scenes
{
	//  false for a scene the game does not have
	public static bool Build(string name)
	{
		// Each splash is given the scene it leads to: the logo goes on to the main menu and the
		// intro to the park, named scene.
		switch (name)
		{
			case "scene_gaminator_logo": Splash("scene_main_menu"); return true;
			case "scene_main_menu": Menu(); return true;
			case "scene_intro": Splash("scene"); return true;
			case "scene": Park(); return true;
		}
		// An unknown name builds nothing; Program then ends the run.
		return false;
	}

	/// <summary>
	/// A texture with a name only, so Show can tell which image a script holds.
	/// </summary>
	static Texture2D Blank(string name)
	{
		Texture2D texture = new Texture2D();
		texture.name = name;
		return texture;
	}

	static GUISkin Skin()
	{
		// Each call makes a separate skin, so the menu and the player never share one.
		GUISkin skin = new GUISkin();
		skin.name = "gSkin";
		return skin;
	}

	static void Splash(string scene_to_go)
	{
		GameObject splash = new GameObject("splash");
		splash.AddComponent<Renderer>();
		scr_splashscreen script = splash.AddComponent<scr_splashscreen>();
		script.txt_dots = new Texture2D[] { Blank("txt_dots1"), Blank("txt_dots2"), Blank("txt_dots3") };
		script.scene_to_go = scene_to_go;
	}

	static void Menu()
	{
		scr_main_menu menu = new GameObject("main_menu").AddComponent<scr_main_menu>();
		menu.gSkin = Skin();
		menu.backdrop = Blank("backdrop");
	}

	static GameObject Place(string name, float x, float y, float z)
	{
		// The GameObject constructor adds the object to the scene, so GameObject.Find sees it at
		// once.
		GameObject obj = new GameObject(name);
		obj.transform.position = new Vector3(x, y, z);
		return obj;
	}

	static GameObject Child(GameObject parent, string name)
	{
		// The child starts at its parent's position, and Transform.parent keeps that world place,
		// so it ends with a zero local offset and moves with the parent.
		GameObject child = Place(name, parent.transform.position.x, parent.transform.position.y, parent.transform.position.z);
		child.transform.parent = parent.transform;
		return child;
	}

	//  something to look at and click
	static GameObject Info(string name, float x, float z, string obj_name, string obj_info)
	{
		GameObject obj = Place(name, x, 1, z);
		obj.tag = "Info";
		// Its collider is the unit cube of the default scale about (x, 1, z), which
		// Physics.Raycast can hit.
		obj.AddComponent<Collider>();
		scr_info info = obj.AddComponent<scr_info>();
		info.obj_name = obj_name;
		info.obj_info = obj_info;
		info.obj_range = 3;
		return obj;
	}

	//  a trigger box bigger than the player
	static void Trigger<T>(string name, float x, float z) where T : Component, new()
	{
		GameObject trigger = Place(name, x, 1, z);
		// With scale 4 the box reaches 2 each way; against the player's 1 by 2 by 1 box, trigger1
		// at (0, 1, 20) is touched while the player's z is within 2.5 of 20 and its x within 2.5
		// of 0.
		trigger.transform.localScale = new Vector3(4, 4, 4);
		trigger.AddComponent<Collider>().isTrigger = true;
		trigger.AddComponent<T>();
	}

	//  the park: Silence about x = 0, Noise about x = 100, nothing overlapping
	static void Park()
	{
		GameObject player = Place("Player", 0, 1, 0);
		player.tag = "Player";
		// A 1 by 2 by 1 box for the triggers to test against.
		player.transform.localScale = new Vector3(1, 2, 1);
		player.AddComponent<Collider>();
		player.AddComponent<CharacterMotor>();
		player.AddComponent<MouseLook>();
		scr_player script = player.AddComponent<scr_player>();
		script.intro = true;
		script.gSkin = Skin();
		script.gui_cursor = Blank("gui_cursor");
		script.gui_text_window = Blank("gui_text_window");
		script.gui_spacebar = Blank("gui_spacebar");
		player.AddComponent<scr_player_pos>().pl_pos = Place("pl_pos", 0, 1, 0);
		GameObject main_camera = Child(player, "MainCamera");
		// Tagged MainCamera so that Camera.main finds it; as a child it turns and moves with the
		// player.
		main_camera.tag = "MainCamera";
		main_camera.AddComponent<Camera>();
		main_camera.AddComponent<MouseLook>();
		//  the narration opens on a black screen
		Child(Child(main_camera, "fx_camera"), "fx_black").AddComponent<Renderer>().material.color = Color.black;
		GameObject fx_noise = Child(main_camera, "fx_noise");
		fx_noise.AddComponent<Renderer>();
		fx_noise.AddComponent<scr_noise>();
		GameObject fx_vignette = Child(main_camera, "fx_vignette");
		fx_vignette.AddComponent<Renderer>();
		fx_vignette.AddComponent<scr_vignette>();

		// Markers with only a name and a position.
		Place("_player_silence_pos", 0, 1, 0);
		Place("_rev_silence", 0, 1, -10);
		Place("_player_noise_pos", 100, 1, 0);
		Place("_portal_noise1", 100, 1, -20);
		Place("_rev_noise", 100, 1, -10);
		Place("_level_core", 50, 1, 50);

		GameObject ambience = Place("snd_park_amb", 50, 1, 0);
		// Already playing when the scene is built, before any Start runs.
		ambience.AddComponent<AudioSource>().Play();
		ambience.AddComponent<scr_park_snd_switch>();
		GameObject phonograph = Info("phonograph", 110, 40, "Phonograph", "An old phonograph with a record on it.");
		phonograph.AddComponent<AudioSource>();
		phonograph.AddComponent<scr_phonograph>();
		Place("_phone_noise", 110, 1, 20).AddComponent<AudioSource>();
		Place("_phone_silence", 10, 1, 20).AddComponent<AudioSource>();
		Info("phone_silence", 10, 20, "Phone", "A phone booth. The receiver hangs off the hook.");
		Info("phone_noise", 110, 20, "Phone", "A phone booth. Someone is calling.");
		Info("bed1", 10, 40, "Bed", "A bed in the middle of the park.");
		Info("mailbox", 10, 60, "Mailbox", "A mailbox, empty.");
		Info("car_untrue", 110, 60, "Car", "An old car.");
		Info("car_true", 120, 60, "Car", "A car with its lights on.");

		// Each trigger sits 10 units in x from the object in its row, so walking up to that object
		// does not set it off: bed1 at (10, 40) puts the player at (10, 1, 38.5), 10 away from
		// trigger3.
		Trigger<scr_trigger1>("trigger1", 0, 20);
		Trigger<scr_trigger2>("trigger2", 100, 20);
		Trigger<scr_trigger3>("trigger3", 0, 40);
		Trigger<scr_trigger4>("trigger4", 100, 40);
		Trigger<scr_trigger5>("trigger5", 0, 60);
		Trigger<scr_trigger6>("trigger6", 100, 60);

		GameObject ring = Place("ring", 50, 1, 100);
		ring.AddComponent<Renderer>();
		ring.AddComponent<scr_ring_rotate>();
	}
}
