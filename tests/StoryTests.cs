/*
 * Plays the park scene through Host and checks the story by its effects: printed lines marked +
 * and -, the alpha of fx_black, whether CharacterMotor allows control, the player's flags, and the
 * positions of marker objects. Opening and Read wait 2.1 s after the last page, so each step
 * starts with the screen clear.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

//  jobs 4 to 8 in the park: the narrations, the story triggers, switching and falling
public class StoryTests
{
	public static string[] Spaces(int count)
	{
		return Enumerable.Repeat("Space", count).ToArray();
	}

	//  the park, with the opening narration read and the screen clear
	public static string Opening()
	{
		return Host.Play("scene", Spaces(8).Append("wait 2.1").ToArray());
	}

	//  the pages of a narration read, and its fade-out over
	public static string Read(int pages)
	{
		return Host.Go(Spaces(pages).Append("wait 2.1").ToArray());
	}

	public static scr_player Player()
	{
		return Host.Get<scr_player>("Player");
	}

	public static bool Control()
	{
		return Host.Get<CharacterMotor>("Player").canControl;
	}

	public static float Black()
	{
		return Host.Get<Renderer>("fx_black").material.color.a;
	}

	public static Vector3 At(string name)
	{
		return GameObject.Find(name).transform.position;
	}

	public static int Count(string output, string item)
	{
		// Regex.Escape makes the brackets in an item such as "+ label [text1]" literal, so this
		// counts plain occurrences.
		return Regex.Matches(output, Regex.Escape(item)).Count;
	}

	[Fact]
	public void opening_narration_pages_on_space_over_a_black_screen_then_clears()
	{
		Host.Play("scene");
		Vector3 start = At("Player");
		// Walking before the narration ends prints a refusal and leaves the player where it was.
		Assert.Contains("the player can't move now", Host.Go("walk trigger1"));
		Assert.Equal(start, At("Player"));
		string output = Host.Go("wait 1");
		Assert.Equal(1f, Black());
		Assert.False(Control());
		Assert.Equal(1, Count(output, "+ label [text1]"));
		Assert.Contains("+ texture gui_spacebar", output);
		// The spacebar hint shown after 1 s is gone 0.8 s later.
		Assert.Contains("- texture gui_spacebar", Host.Go("wait 0.8"));
		AudioSource ambience = Host.Get<AudioSource>("snd_park_amb");
		output += Host.Go(Spaces(4).Append("wait 1").ToArray());
		Assert.Equal(1f, ambience.volume);
		output += Host.Go(Spaces(1).Append("wait 1").ToArray());
		// The ambience stays at full volume through the fifth page and is near 0.8 a second after
		// the sixth.
		Assert.Equal(0.8f, ambience.volume, 2);
		output += Host.Go(Spaces(2));
		Assert.Equal(8, Count(output, "+ label [text1]"));
		Assert.True(Player().intro);
		output = Host.Go(Spaces(1).Append("wait 1").ToArray());
		Assert.False(Player().intro);
		// All eight pages leave in one output, so they stay on screen together until the narration
		// ends. The black is then about half gone after 1 s and clear after 2.1 s.
		Assert.Equal(8, Count(output, "- label [text1]"));
		Assert.True(Control());
		Assert.Equal(0.5f, Black(), 1);
		Host.Go("wait 1.1");
		Assert.Equal(0f, Black());
	}

	//  walks into a trigger: the spot is saved to the world's marker, control stops and the screen goes black
	static void Enter(string trigger, string marker)
	{
		Host.Go("walk " + trigger);
		Assert.Equal(At("Player"), At(marker));
		Assert.False(Control());
		Host.Go("wait 1");
		Assert.Equal(1f, Black());
		Host.Go("wait 2");
		// The trigger is still there 3 s after entry and gone at 3.1 s.
		Assert.NotNull(GameObject.Find(trigger));
		Host.Go("wait 0.1");
		Assert.Null(GameObject.Find(trigger));
	}

	[Fact]
	public void each_trigger_after_3_s_inside_moves_the_player_to_the_next_world_and_story()
	{
		Opening();
		//  nothing but the player sets a trigger off
		GameObject stone = new GameObject("stone");
		stone.AddComponent<Collider>();
		Vector3 silence_spot = At("_player_silence_pos"), noise_spot = At("_player_noise_pos");
		// The stone spends one empty command on each of the six triggers; afterwards the markers
		// and control are unchanged.
		for (int i = 1; i <= 6; i++)
		{
			stone.transform.position = At("trigger" + i);
			Host.Go("");
		}
		Assert.Equal(silence_spot, At("_player_silence_pos"));
		Assert.Equal(noise_spot, At("_player_noise_pos"));
		Assert.True(Control());
		// Destroy only queues the stone; it is removed at the end of the next frame that runs.
		Object.Destroy(stone);
		Enter("trigger1", "_player_silence_pos");
		Assert.Equal("Noise", Player().char_state);
		Assert.True(Player().intro2);
		Assert.Equal(At("_portal_noise1"), At("Player"));
		Read(8);
		// Each trigger saves the spot in the current world's marker and puts the player at the
		// other world's saved spot, so the expected spot is read just before entering.
		silence_spot = At("_player_silence_pos");
		Enter("trigger2", "_player_noise_pos");
		Assert.Equal("Silence", Player().char_state);
		Assert.True(Player().intro3);
		Assert.Equal(silence_spot, At("Player"));
		Read(5);
		noise_spot = At("_player_noise_pos");
		Enter("trigger3", "_player_silence_pos");
		Assert.Equal("Noise", Player().char_state);
		Assert.True(Player().intro4);
		Assert.Equal(noise_spot, At("Player"));
		Assert.True(Black() < 1);
		Read(5);
		Enter("trigger4", "_player_noise_pos");
		Assert.Equal("Silence", Player().char_state);
		Assert.True(Player().intro5);
		Read(5);
		noise_spot = At("_player_noise_pos");
		// Trigger5 has no narration to read: right after entry, control is back and the black is
		// already fading.
		Enter("trigger5", "_player_silence_pos");
		Assert.Equal("Noise", Player().char_state);
		Assert.Equal(noise_spot, At("Player"));
		Assert.True(Black() < 1);
		Assert.True(Control());
		Host.Go("wait 1");
		silence_spot = At("_player_silence_pos");
		Enter("trigger6", "_player_noise_pos");
		Assert.Equal("Silence", Player().char_state);
		Assert.True(Player().plyr_select);
		Assert.True(Player().can_switch);
		Assert.Equal(silence_spot, At("Player"));
	}

	[Fact]
	public void narrations_page_on_space_and_end_with_a_fade_out_and_control_back()
	{
		Opening();
		string output = Host.Go("walk trigger1", "wait 3.1", "Space", "Space");
		AudioSource phonograph = Host.Get<AudioSource>("phonograph");
		Assert.False(phonograph.isPlaying);
		// The phonograph starts on the fourth page; with four more pages the narration reaches
		// eight.
		output += Host.Go(Spaces(1));
		Assert.True(phonograph.isPlaying);
		output += Host.Go(Spaces(4));
		Assert.Equal(8, Count(output, "+ label [text"));
		Assert.True(Player().intro2);
		output = Host.Go("Space", "wait 1");
		Assert.Equal(8, Count(output, "- label [text"));
		Assert.Equal(0.5f, Black(), 1);
		Host.Go("wait 1.1", "walk trigger2", "wait 3.1");
		Host.Go(Spaces(4));
		Assert.True(Player().intro3);
		Assert.False(Control());
		output = Read(1);
		Assert.Equal(5, Count(output, "- label [text"));
		Assert.True(Control());
		Assert.Equal(0f, Black());
		// Trigger6 still works with triggers 3 to 5 skipped. Its narration shows text5, and
		// closing it leaves plyr_select false.
		output = Host.Go("walk trigger6", "wait 3.1");
		Assert.Contains("+ label [text5]", output);
		output = Host.Go("Space", "wait 1");
		Assert.Contains("- label [text5]", output);
		Assert.False(Player().plyr_select);
		Assert.True(Control());
		Assert.True(Black() > 0 && Black() < 1);
	}

	[Fact]
	public void tab_switches_characters_once_allowed_on_the_ground_with_the_screen_clear()
	{
		Opening();
		// After the opening alone, Tab changes nothing.
		Host.Go("Tab", "wait 1.1");
		Assert.Equal("Silence", Player().char_state);
		Assert.False(Player().changing);
		Host.Go("walk trigger6", "wait 3.1", "Space", "wait 2.1");
		Vector3 noise_spot = At("_player_noise_pos");
		// The switch takes between 0.5 s and 1 s with control off. The spot left behind is saved
		// to the silence marker.
		Host.Go("walk 5 1 5", "Tab", "wait 0.5");
		Assert.False(Control());
		Assert.Equal("Silence", Player().char_state);
		Host.Go("wait 0.5");
		Assert.Equal("Noise", Player().char_state);
		Assert.Equal(noise_spot, At("Player"));
		Assert.Equal(new Vector3(5, 1, 5), At("_player_silence_pos"));
		Assert.Equal(Color.black, Host.Get<Camera>("MainCamera").backgroundColor);
		Assert.Equal(Color.black, RenderSettings.fogColor);
		// A Tab 1.1 s after the switch is expected to leave the world as it is, and so is one
		// while the motor reports it is not grounded.
		Host.Go("Tab", "wait 1.1");
		Assert.Equal("Noise", Player().char_state);
		Host.Get<CharacterMotor>("Player").grounded = false;
		Host.Go("Tab", "wait 1.1");
		Assert.Equal("Noise", Player().char_state);
		Host.Get<CharacterMotor>("Player").grounded = true;
		Host.Go("Tab", "wait 1.1");
		Assert.Equal("Silence", Player().char_state);
		Assert.Equal(new Vector3(5, 1, 5), At("Player"));
		Assert.Equal(Color.white, Host.Get<Camera>("MainCamera").backgroundColor);
		Assert.Equal(Color.white, RenderSettings.fogColor);
	}

	[Fact]
	public void a_fall_below_minus_5_fades_and_puts_the_player_back_by_world()
	{
		Opening();
		// A drop to y -4 does not count as a fall.
		Host.Go("walk 3 -4 3");
		Assert.False(Player().is_falling);
		Host.Go("walk 3 -6 3", "wait 0.5");
		Assert.Equal(1f, Black());
		// The screen is black by 0.5 s. The player is moved back between 1.4 s and 1.6 s, and the
		// black is gone by 2.2 s.
		Host.Go("wait 0.9");
		Assert.Equal(new Vector3(3, -6, 3), At("Player"));
		Host.Go("wait 0.2");
		Assert.Equal(At("_rev_silence"), At("Player"));
		Host.Go("wait 0.6");
		Assert.Equal(0f, Black());
		Host.Go("walk trigger1", "wait 3.1");
		Read(8);
		// In the Noise world the same fall returns the player to that world's spot.
		Host.Go("walk 3 -6 3", "wait 1.6");
		Assert.Equal(At("_rev_noise"), At("Player"));
	}
}
