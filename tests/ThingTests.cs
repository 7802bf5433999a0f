/*
 * Tests drive the park through Host, which takes commands (walks, waits, key and mouse presses)
 * and returns text where "+ label [name]" and "- label [name]" mark labels appearing and
 * disappearing. Most tests begin with Opening() from StoryTests, brought in by the static using,
 * and the rest start the scene through Host.Play. State carries over from one Host.Go to the next,
 * so each test's steps must stay in order. The asserts read back player fields, audio sources,
 * renderers and render settings through Player(), At() and Host.Get.
 */
using UnityEngine;
using Xunit;
using static StoryTests;

//  jobs 9 to 14, 16 and 17 in the park: looking, phones, the endings, quitting, the bed, the effects
public class ThingTests
{
	[Fact]
	public void an_info_object_straight_ahead_within_its_range_shows_its_name_and_on_right_mouse_its_story()
	{
		Opening();
		string output = Host.Go("walk phonograph");
		// the name only shows together with the cursor texture.
		Assert.Contains("+ texture gui_cursor\n+ label [hud_text] Phonograph\n", output);
		Assert.Equal("Phonograph", Player().g_info);
		Assert.Contains("+ label [text1] An old phonograph", Host.Go("Mouse1"));
		// an empty command still advances a step, and the story comes down then.
		Assert.Contains("- label [text1] An old phonograph", Host.Go(""));
		// range edges: standing at z 37 leaves the name up, while z 36.9 drops it, and along x,
		// 109.6 shows it but 109.4 hides it.
		Assert.DoesNotContain("hud_text", Host.Go("walk 110 1 37"));
		Assert.Contains("- label [hud_text] Phonograph", Host.Go("walk 110 1 36.9"));
		Assert.Contains("+ label [hud_text] Phonograph", Host.Go("walk 109.6 1 38"));
		Assert.Contains("- label [hud_text] Phonograph", Host.Go("walk 109.4 1 38"));
	}

	[Fact]
	public void a_click_on_the_phone_of_ones_own_world_shows_the_receiver_text_until_space()
	{
		Opening();
		Host.Go("walk phone_silence");
		// control stays off from the click until Space.
		string output = Host.Go("Mouse0", "");
		Assert.Contains("- label [hud_text] Phone", output);
		Assert.False(Control());
		// the receiver text comes between 1.1 and 1.3 seconds after the click.
		output = Host.Go("wait 1.1");
		Assert.DoesNotContain("text5", output);
		output = Host.Go("wait 0.2");
		Assert.Contains("+ label [text5]", output);
		Assert.True(Player().phone_mov_silence);
		Assert.False(Host.Get<AudioSource>("_phone_silence").isPlaying);
		// after Space and 2.1 seconds control returns and the screen is not black.
		output = Host.Go("Space", "wait 2.1");
		Assert.Contains("- label [text5]", output);
		Assert.True(Control());
		Assert.Equal(0f, Black());
	}

	[Fact]
	public void true_ending_calls_across_the_worlds_then_shows_eight_pages_and_esc_goes_to_the_menu()
	{
		Opening();
		AudioSource ambience = Host.Get<AudioSource>("snd_park_amb");
		// the ambience stays below 0.7 during play and is back at 1 at the end.
		Assert.True(ambience.volume < 0.7f);
		Host.Go("walk phone_noise", "Mouse0");
		Assert.True(Host.Get<AudioSource>("_phone_silence").isPlaying);
		Host.Go("wait 1.1");
		Assert.Equal("Noise", Player().char_state);
		Assert.Equal(At("_player_noise_pos"), At("Player"));
		// Tab and the waits leave the state at Noise.
		Host.Go("wait 2.1", "Tab", "wait 1.1");
		Assert.Equal("Noise", Player().char_state);
		Host.Go("walk phone_noise", "Mouse0", "wait 1.3");
		// true_end counts one for each world's phone: 1 after noise, 2 after silence.
		Assert.Equal(1, Player().true_end);
		Host.Go("Space", "wait 2.1", "walk phone_silence", "Mouse0");
		Assert.Equal(2, Player().true_end);
		Assert.False(Host.Get<AudioSource>("_phone_silence").isPlaying);
		Assert.False(Host.Get<AudioSource>("_phone_noise").isPlaying);
		string output = Host.Go("wait 1.2");
		Assert.Contains("+ label [middle]", output);
		Assert.Equal(0f, Host.Get<AudioSource>("phonograph").volume);
		// the first page plus seven Spaces makes eight labels.
		output += Host.Go(Spaces(7));
		Assert.Equal(8, Count(output, "+ label ["));
		output = Host.Go("Space", "wait 4");
		Assert.Equal(8, Count(output, "- label ["));
		Assert.Contains("+ label [luck]", output);
		Assert.True(Player().GameEnd);
		Assert.Equal(1f, ambience.volume);
		Assert.Contains("level scene_main_menu", Host.Go("Escape"));
	}

	[Fact]
	public void the_phonograph_ends_the_game_in_the_world_it_is_clicked_from()
	{
		Opening();
		AudioSource phonograph = Host.Get<AudioSource>("phonograph");
		string output = Host.Go("walk phonograph", "Mouse0", "wait 1.1");
		Assert.False(Host.Get<MouseLook>("Player").enabled);
		Assert.False(Host.Get<MouseLook>("MainCamera").enabled);
		Assert.False(Player().ending_noise);
		output = Host.Go("wait 0.2");
		Assert.True(Player().ending_noise);
		Assert.Contains("+ label [text4]", output);
		Host.Go("wait 1");
		// pitch is compared to two decimals.
		Assert.Equal(0.8f, phonograph.pitch, 2);
		Assert.Equal(1f, phonograph.volume);
		output = Host.Go(Spaces(4));
		Assert.False(Player().GameEnd);
		output += Host.Go("Space");
		Assert.Equal(5, Count(output, "- label [text"));
		Assert.Contains("+ label [luck]", output);
		Assert.Contains("level scene_main_menu", Host.Go("Escape"));

		// the second round walks into trigger1 and reads eight pages first, and the phonograph
		// then gives ending_silence, muted at pitch 1.
		Opening();
		Host.Go("walk trigger1", "wait 3.1");
		Read(8);
		phonograph = Host.Get<AudioSource>("phonograph");
		output = Host.Go("walk phonograph", "Mouse0", "wait 1.3");
		Assert.True(Player().ending_silence);
		Assert.Equal(0f, phonograph.volume);
		Assert.Equal(1f, phonograph.pitch);
		output += Host.Go(Spaces(5));
		// five pages are shown, and GameEnd is set with no further Space.
		Assert.Equal(5, Count(output, "+ label [text"));
		Assert.True(Player().GameEnd);
	}

	[Fact]
	public void esc_toggles_the_quit_prompt_on_a_clear_screen_and_f1_then_goes_to_the_menu()
	{
		Host.Play("scene", Spaces(8));
		// within 2.1 seconds of the eight Spaces, Escape shows no prompt and F1 stays in the
		// scene.
		Assert.DoesNotContain("text3", Host.Go("Escape", "F1"));
		Assert.Equal("scene", Application.loadedLevelName);
		Host.Go("wait 2.1");
		Assert.Contains("+ label [text3]", Host.Go("Escape"));
		Assert.Contains("- label [text3]", Host.Go("Escape"));
		// F1 only leaves while the prompt is open.
		Host.Go("F1");
		Assert.Equal("scene", Application.loadedLevelName);
		Host.Go("Escape");
		Assert.Contains("level scene_main_menu", Host.Go("F1"));
	}

	[Fact]
	public void r_reloads_the_park()
	{
		Opening();
		Assert.Contains("level scene\n", Host.Go("R"));
		Assert.True(Player().intro);
	}

	[Fact]
	public void a_click_on_the_bed_darkens_the_light_and_lifts_the_player_and_the_mailbox_and_cars_take_it_quietly()
	{
		Opening();
		string output = Host.Go("walk bed1", "Mouse0");
		// blue 0.35 with zero alpha.
		Assert.Equal(new Color(0, 0, 0.35f, 0), RenderSettings.ambientLight);
		Assert.Equal(50f, At("Player").y);
		output += Host.Go("walk mailbox", "Mouse0", "walk car_untrue", "Mouse0", "walk car_true", "Mouse0");
		Assert.Equal("Car", Player().g_info);
		// the mailbox and cars give no receiver text and throw nothing, and the last hover leaves
		// g_info at "Car".
		Assert.DoesNotContain("receiver", output);
		Assert.DoesNotContain("Exception", output);
	}

	[Fact]
	public void effects_scroll_the_noise_ping_pong_the_vignette_and_turn_the_ring()
	{
		Host.Play("scene", "wait 2");
		Vector2 offset = Host.Get<Renderer>("fx_noise").material.mainTextureOffset;
		// the offset moves the same on both axes, never more than 0.5 per second of Time.time.
		Assert.Equal(offset.x, offset.y);
		Assert.True(System.Math.Abs(offset.x) <= 0.5f * Time.time);
		Host.Go("");
		Assert.NotEqual(offset, Host.Get<Renderer>("fx_noise").material.mainTextureOffset);
		// the colour runs red to blue and back every 3 seconds, so at Time.time 4 PingPong gives
		// 1/3 of the way back, t = 2/3.
		Color expected = Color.Lerp(Color.red, Color.blue, Mathf.PingPong(Time.time, 3) / 3);
		Assert.Equal(expected, Host.Get<Renderer>("fx_vignette").material.color);
		// the z component of a 10.1 degree turn about z, to 4 decimals.
		Assert.Equal(System.Math.Sin(10.1 * System.Math.PI / 360), Host.Get<Transform>("ring").rotation.z, 4);
		Host.Go(Spaces(5));
		Host.Go("wait 6");
		Assert.Equal(0f, Host.Get<AudioSource>("snd_park_amb").volume);
	}

	[Fact]
	public void f2_keeps_the_position_and_f1_puts_it_back()
	{
		Opening();
		// F2 stores 5 1 5, and F1 returns the player there after the walk away.
		Host.Go("walk 5 1 5", "F2", "walk 8 1 -3", "F1");
		Assert.Equal(new Vector3(5, 1, 5), At("Player"));
		Assert.Equal(new Vector3(5, 1, 5), At("pl_pos"));
	}
}
