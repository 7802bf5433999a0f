/*
 * Tests the logo splash, the intro splash and the main menu through Host. Each test plays a scene
 * with typed commands, then checks the printed output, the splash material's alpha, the loaded
 * level name or Screen's static state.
 */
using UnityEngine;
using Xunit;

//  jobs 1 to 3: the logo and intro splashes, and the main menu
public class MenuTests
{
	[Fact]
	public void logo_fades_in_then_loads_the_main_menu_about_a_second_after_it_is_full()
	{
		// One second in, the splash shows one of three dot textures at alpha 0.15. By 7.5 s it is
		// at full alpha with no level loaded, and by 7.8 s the menu has loaded.
		Host.Play("scene_gaminator_logo", "wait 1");
		Material material = Host.Get<Renderer>("splash").material;
		Assert.Matches("^txt_dots[123]$", material.GetTexture("_MainTex").name);
		Assert.Equal(0.15f, material.color.a, 3);
		Assert.DoesNotContain("level", Host.Go("wait 6.5"));
		Assert.Equal(1f, material.color.a);
		Assert.Contains("level scene_main_menu", Host.Go("wait 0.3"));
	}

	[Fact]
	public void any_key_on_the_logo_loads_the_main_menu_at_once()
	{
		Assert.EndsWith("level scene_main_menu\n", Host.Play("scene_gaminator_logo", "W"));
	}

	[Fact]
	public void intro_splash_fades_in_then_hands_on_to_the_park_and_no_key_skips_it()
	{
		// Space, Escape and W are all pressed, yet at 7.5 s the intro is still loaded at full
		// alpha; 0.3 s later the park scene is.
		Host.Play("scene_intro", "Space", "Escape", "W", "wait 7.5");
		Assert.Equal("scene_intro", Application.loadedLevelName);
		Assert.Equal(1f, Host.Get<Renderer>("splash").material.color.a);
		Host.Go("wait 0.3");
		Assert.Equal("scene", Application.loadedLevelName);
	}

	[Fact]
	public void main_menu_shows_its_buttons_and_start_shows_loading_then_loads_the_intro()
	{
		string output = Host.Play("scene_main_menu", "", "show");
		Assert.Contains("+ texture backdrop\n+ button Start\n+ button Exit\n", output);
		Assert.Contains("lockCursor=False showCursor=True", output);
		output = Host.Go("click 200 480", "click 300 480");
		Assert.EndsWith("+ label [text2] Loading...\n- button Start\n- button Exit\nlevel scene_intro\n", output);
	}

	[Fact]
	public void exit_quits()
	{
		Assert.EndsWith("quit\n", Host.Play("scene_main_menu", "click 300 550"));
		Assert.True(Program.ended);
	}

	[Fact]
	public void f5_toggles_full_screen_and_escape_quits()
	{
		Host.Play("scene_main_menu");
		// Screen.fullScreen is static and outlives earlier tests, so the check compares against
		// whatever value it starts at.
		bool full_screen = Screen.fullScreen;
		Host.Go("F5");
		Assert.NotEqual(full_screen, Screen.fullScreen);
		Host.Go("F5");
		Assert.Equal(full_screen, Screen.fullScreen);
		Assert.EndsWith("quit\n", Host.Go("Escape"));
	}

	[Fact]
	public void main_menu_without_a_skin_says_so()
	{
		Assert.DoesNotContain("missing", Host.Play("scene_main_menu", ""));
		Host.Get<scr_main_menu>("main_menu").gSkin = null;
		// Debug.Log writes to the console, so the missing-skin message shows up in what Host.Go
		// returns.
		Assert.Contains("StartMenuGUI: GUI Skin object missing!\n", Host.Go(""));
	}
}
