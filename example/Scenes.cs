//  The scenes the game's scripts load, built in code where Unity would read a scene file:
//  each object the scripts use, with its scripts, fields and components. Art is blank.
using UnityEngine;

public static class Scenes
{
	//  false for a scene the game does not have
	public static bool Build(string name)
	{
		switch (name)
		{
			case "scene_gaminator_logo": Splash("scene_main_menu"); return true;
			case "scene_main_menu": Menu(); return true;
			case "scene_intro": Splash("scene"); return true;
		}
		return false;
	}

	static Texture2D Blank(string name)
	{
		Texture2D texture = new Texture2D();
		texture.name = name;
		return texture;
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
		menu.gSkin = new GUISkin();
		menu.backdrop = Blank("backdrop");
	}
}
