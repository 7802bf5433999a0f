/*
 * Drives a single player body that swaps between two characters, "Silence" and "Noise", and runs
 * the story text screens, the three endings and click interactions with world objects. Update is
 * the hub: it reads keys and a fixed screen-point raycast, advances per-frame timers that wait for
 * a fade to black, and flips boolean flags and state counters. OnGUI reads those same fields to
 * draw overlays. FadeIn and FadeOut animate the alpha of the fx_black child. Many input checks
 * require that alpha to be exactly 0 or 1, so the fades' final assignments decide when input is
 * accepted again. Movement is frozen and restored through the CharacterMotor's canControl property
 * around each fade.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class scr_player : MonoBehaviour
{
	/// <summary>
	/// Ending stage: 0 before the phone sequence, 1 after the first phone fade swaps characters, 2
	/// after the second phone click, 3 once the true-ending text is dismissed.
	/// </summary>
	public int true_end;
	
	public string ending_type = string.Empty;
	
	/// <summary>
	/// Must be true for Tab to switch characters; the true-ending path sets it false so the player
	/// stays on the swapped character.
	/// </summary>
	public bool can_switch;
	
	/// <summary>
	/// Holds the component returned by GetComponent("CharacterMotor"); it is only used through
	/// late-bound calls that fetch CharacterMotor again and set canControl.
	/// </summary>
	public object mov_controller;
	
	public bool intro;
	
	public bool intro2;
	
	public bool intro3;
	
	public bool intro4;
	
	public bool intro5;
	
	/// <summary>
	/// Counts Space presses on the first intro screen; OnGUI shows one more paragraph for each
	/// value from 0 to 7.
	/// </summary>
	public int intro_state;
	
	public int intro2_state;
	
	public int intro3_state;
	
	public int intro4_state;
	
	public int intro5_state;
	
	public bool plyr_select;
	
	public bool phone_mov_noise;
	
	public bool phone_mov_silence;
	
	public bool start_phone_noise;
	
	/// <summary>
	/// Seconds since a phone fade started; at 1.2 the matching phone text screen opens.
	/// </summary>
	public float st_noise_p;
	
	public bool start_phone_silence;
	
	public float st_silence_p;
	
	public bool ending_noise;
	
	public bool start_end_noise;
	
	public float ed_noise_p;
	
	public bool ending_silence;
	
	public bool start_end_silence;
	
	public float ed_silence_p;
	
	public bool true_ending;
	
	public float true_end_p;
	
	/// <summary>
	/// Either "Silence" or "Noise"; selects the respawn point, the switch target, the camera
	/// background and fog color, and what each phone and the phonograph do.
	/// </summary>
	public string char_state = "Silence";
	
	/// <summary>
	/// Transform of the MainCamera child; its camera is reached through a late-bound property
	/// lookup.
	/// </summary>
	public object cam_obj;
	
	/// <summary>
	/// Toggled between 0 and 1 by FlashSpacebar; OnGUI draws the Space prompt only while it is 1.
	/// </summary>
	public int k_spacebar_flash;
	
	public int end_noise_state;
	
	public int end_silence_state;
	
	public bool is_falling;
	
	/// <summary>
	/// Seconds since falling below y = -5; at 1.5 the player is moved to a respawn marker.
	/// </summary>
	public float fall_points;
	
	/// <summary>
	/// Text shown while the right mouse button is held over an Info object; empty otherwise.
	/// </summary>
	public string story = string.Empty;
	
	/// <summary>
	/// Name of the Info object under the ray; a non-empty value makes OnGUI draw the cursor and
	/// labels.
	/// </summary>
	public string g_info = string.Empty;
	
	public bool changing;
	
	/// <summary>
	/// Seconds since a Tab switch began; the swap happens once it reaches 1.
	/// </summary>
	public float ch_p;
	
	/// <summary>
	/// Toggled by Esc; while true, F1 returns to the main menu and OnGUI shows the quit prompt.
	/// </summary>
	public bool to_quit;
	
	public bool GameEnd;
	
	public bool phone_true_fade;
	
	/// <summary>
	/// Seconds since a true-ending phone fade began; it is not reset on the second phone click.
	/// </summary>
	public float phone_points;
	
	public Texture2D gui_cursor;
	
	public GUISkin gSkin;
	
	public Texture2D gui_text_window;
	
	public Texture2D gui_spacebar;
	
	/// <summary>
	/// Flips k_spacebar_flash every 0.8 s, a 1.6 s blink cycle, for as long as the component is
	/// enabled.
	/// </summary>
	public virtual IEnumerator FlashSpacebar()
	{
		while (true)
		{
			k_spacebar_flash = 0;
			yield return new WaitForSeconds(0.8f);
			k_spacebar_flash = 1;
			yield return new WaitForSeconds(0.8f);
		}
	}
	
	/// <summary>
	/// Starts the blink loop, caches the camera and motor, and freezes movement while the first
	/// intro is open.
	/// </summary>
	public virtual void Start()
	{
		StartCoroutine_Auto(FlashSpacebar());
		cam_obj = transform.Find("MainCamera");
		mov_controller = GetComponent("CharacterMotor");
		// With intro set in the Inspector, the player cannot move until the eighth Space press in
		// Update restores control.
		if (intro) Boo.Lang.Runtime.RuntimeServices.SetProperty(Boo.Lang.Runtime.RuntimeServices.Invoke(mov_controller, "GetComponent", new object[]{"CharacterMotor"}), "canControl", false);
	}
	
	public virtual void Update()
	{
		// Once the game has ended, Esc goes straight to the main menu with no confirmation.
		if (Input.GetKeyDown(KeyCode.Escape) && GameEnd) Application.LoadLevel("scene_main_menu");
		// During play, Esc only toggles the quit prompt while the screen is fully clear; the alpha
		// must be exactly 0, which FadeOut sets on its last step.
		if (Input.GetKeyDown(KeyCode.Escape) && GameEnd == false) if (transform.Find("MainCamera/fx_camera/fx_black").renderer.material.color.a == 0) to_quit = to_quit ? false : true;
		if (Input.GetKeyDown(KeyCode.F1) && to_quit && GameEnd == false) if (transform.Find("MainCamera/fx_camera/fx_black").renderer.material.color.a == 0) Application.LoadLevel("scene_main_menu");
		// Triggers once per fall: is_falling blocks a second FadeIn until the respawn clears it.
		if (!(transform.position.y > -5) && ! is_falling)
		{
			is_falling = true;
			StartCoroutine_Auto(FadeIn(0.5f));
		}
		if (is_falling)
		{
			fall_points += 1 * Time.deltaTime;
			// With FadeIn(0.5) under way, the screen is black well before 1.5 s, so the teleport
			// is hidden.
			if (!(fall_points < 1.5f))
			{
				// Each character respawns at its own marker, and FadeOut(0.5) reveals the scene
				// again.
				if (char_state == "Silence")
				{
					transform.position = GameObject.Find("_rev_silence").transform.position;
					transform.rotation = GameObject.Find("_rev_silence").transform.rotation;
					StartCoroutine_Auto(FadeOut(0.5f));
					fall_points = 0;
					is_falling = false;
				}
				if (char_state == "Noise")
				{
					transform.position = GameObject.Find("_rev_noise").transform.position;
					transform.rotation = GameObject.Find("_rev_noise").transform.rotation;
					StartCoroutine_Auto(FadeOut(0.5f));
					fall_points = 0;
					is_falling = false;
				}
			}
		}
		// A switch needs Tab, no switch in progress, CharacterMotor reporting grounded, a clear
		// screen and can_switch; the grounded test compares the late-bound value with true.
		if (Input.GetKeyDown(KeyCode.Tab) && ! changing && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityScript.Lang.UnityRuntimeServices.GetProperty(GetComponent("CharacterMotor"), "grounded"), true)) if (transform.Find("MainCamera/fx_camera/fx_black").renderer.material.color.a == 0 && can_switch)
		{
			// Blacks out over 1 s and freezes movement; the swap below waits for ch_p to reach 1,
			// when the screen is black.
			StartCoroutine_Auto(FadeIn(1));
			changing = true;
			Boo.Lang.Runtime.RuntimeServices.SetProperty(Boo.Lang.Runtime.RuntimeServices.Invoke(mov_controller, "GetComponent", new object[]{"CharacterMotor"}), "canControl", false);
		}
		if (changing)
		{
			ch_p += 1 * Time.deltaTime;
			// Saves the Silence pose into its marker, then loads the Noise marker, so each
			// character resumes where it was left. Resetting ch_p to 0 before char_state becomes
			// "Noise" keeps the Noise block below from swapping straight back in the same frame.
			if (char_state == "Silence" && !(ch_p < 1))
			{
				ch_p = 0;
				GameObject.Find("_player_silence_pos").transform.position = transform.position;
				GameObject.Find("_player_silence_pos").transform.rotation = transform.rotation;
				transform.position = GameObject.Find("_player_noise_pos").transform.position;
				transform.rotation = GameObject.Find("_player_noise_pos").transform.rotation;
				StartCoroutine_Auto(FadeOut(1));
				Boo.Lang.Runtime.RuntimeServices.SetProperty(Boo.Lang.Runtime.RuntimeServices.Invoke(mov_controller, "GetComponent", new object[]{"CharacterMotor"}), "canControl", true);
				char_state = "Noise";
				if (! (transform.Find("MainCamera/fx_camera/fx_black").renderer.material.color.a < 0)) changing = false;
			}
			// The Noise block mirrors the one above: it stores the Noise pose, restores the
			// Silence marker, fades back in and returns control.
			if (char_state == "Noise" && !(ch_p < 1))
			{
				ch_p = 0;
				changing = false;
				GameObject.Find("_player_noise_pos").transform.position = transform.position;
				GameObject.Find("_player_noise_pos").transform.rotation = transform.rotation;
				transform.position = GameObject.Find("_player_silence_pos").transform.position;
				transform.rotation = GameObject.Find("_player_silence_pos").transform.rotation;
				StartCoroutine_Auto(FadeOut(1));
				Boo.Lang.Runtime.RuntimeServices.SetProperty(Boo.Lang.Runtime.RuntimeServices.Invoke(mov_controller, "GetComponent", new object[]{"CharacterMotor"}), "canControl", true);
				char_state = "Silence";
				if (! (transform.Find("MainCamera/fx_camera/fx_black").renderer.material.color.a < 0)) changing = false;
			}
		}
		// Applied every frame from char_state: Silence gets a white background and white fog,
		// Noise gets black.
		if (char_state == "Silence")
		{
			Boo.Lang.Runtime.RuntimeServices.SetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(cam_obj, "camera"), "backgroundColor", Color.white);
			RenderSettings.fogColor = Color.white;
		}
		if (char_state == "Noise")
		{
			Boo.Lang.Runtime.RuntimeServices.SetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(cam_obj, "camera"), "backgroundColor", Color.black);
			RenderSettings.fogColor = Color.black;
		}
		// Each Space press reveals one more line. From the fifth press on, the park ambience
		// component's sound_off flag is set. The eighth press (intro_state 8) closes the screen,
		// fades in over 2 s and restores movement.
		if (intro && Input.GetKeyDown(KeyCode.Space))
		{
			intro_state++;
			if (intro_state >= 5) Boo.Lang.Runtime.RuntimeServices.SetProperty(GameObject.Find("snd_park_amb").GetComponent("scr_park_snd_switch"), "sound_off", true);
			if (intro_state > 7)
			{
				intro_state = 0;
				intro = false;
				StartCoroutine_Auto(FadeOut(2));
				Boo.Lang.Runtime.RuntimeServices.SetProperty(Boo.Lang.Runtime.RuntimeServices.Invoke(mov_controller, "GetComponent", new object[]{"CharacterMotor"}), "canControl", true);
			}
		}
		if (intro2 && Input.GetKeyDown(KeyCode.Space))
		{
			intro2_state++;
			// From the third press on, the phonograph AudioSource is started if it is not already
			// playing, so repeated presses do not restart it.
			if (intro2_state >= 3 && !((AudioSource) GameObject.Find("phonograph").GetComponent(typeof(AudioSource))).isPlaying) ((AudioSource) GameObject.Find("phonograph").GetComponent(typeof(AudioSource))).Play();
			if (intro2_state > 7)
			{
				intro2_state = 0;
				intro2 = false;
				StartCoroutine_Auto(FadeOut(2));
				Boo.Lang.Runtime.RuntimeServices.SetProperty(Boo.Lang.Runtime.RuntimeServices.Invoke(mov_controller, "GetComponent", new object[]{"CharacterMotor"}), "canControl", true);
			}
		}
		// intro3, intro4 and intro5 each show five lines (states 0 to 4) and close on the fifth
		// press, when the state reaches 5.
		if (intro3 && Input.GetKeyDown(KeyCode.Space))
		{
			intro3_state++;
			if (intro3_state > 4)
			{
				intro3_state = 0;
				intro3 = false;
				StartCoroutine_Auto(FadeOut(2));
				Boo.Lang.Runtime.RuntimeServices.SetProperty(Boo.Lang.Runtime.RuntimeServices.Invoke(mov_controller, "GetComponent", new object[]{"CharacterMotor"}), "canControl", true);
			}
		}
		if (intro4 && Input.GetKeyDown(KeyCode.Space))
		{
			intro4_state++;
			if (intro4_state > 4)
			{
				intro4_state = 0;
				intro4 = false;
				StartCoroutine_Auto(FadeOut(2));
				Boo.Lang.Runtime.RuntimeServices.SetProperty(Boo.Lang.Runtime.RuntimeServices.Invoke(mov_controller, "GetComponent", new object[]{"CharacterMotor"}), "canControl", true);
			}
		}
		if (intro5 && Input.GetKeyDown(KeyCode.Space))
		{
			intro5_state++;
			if (intro5_state > 4)
			{
				intro5_state = 0;
				intro5 = false;
				StartCoroutine_Auto(FadeOut(2));
				Boo.Lang.Runtime.RuntimeServices.SetProperty(Boo.Lang.Runtime.RuntimeServices.Invoke(mov_controller, "GetComponent", new object[]{"CharacterMotor"}), "canControl", true);
			}
		}
		// The single-page phone and tutorial screens close on one Space press, fade the view in
		// and restore movement.
		if (phone_mov_noise && Input.GetKeyDown(KeyCode.Space))
		{
			phone_mov_noise = false;
			StartCoroutine_Auto(FadeOut(2));
			Boo.Lang.Runtime.RuntimeServices.SetProperty(Boo.Lang.Runtime.RuntimeServices.Invoke(mov_controller, "GetComponent", new object[]{"CharacterMotor"}), "canControl", true);
		}
		if (phone_mov_silence && Input.GetKeyDown(KeyCode.Space))
		{
			phone_mov_silence = false;
			StartCoroutine_Auto(FadeOut(2));
			Boo.Lang.Runtime.RuntimeServices.SetProperty(Boo.Lang.Runtime.RuntimeServices.Invoke(mov_controller, "GetComponent", new object[]{"CharacterMotor"}), "canControl", true);
		}
		if (plyr_select && Input.GetKeyDown(KeyCode.Space))
		{
			plyr_select = false;
			StartCoroutine_Auto(FadeOut(2));
			Boo.Lang.Runtime.RuntimeServices.SetProperty(Boo.Lang.Runtime.RuntimeServices.Invoke(mov_controller, "GetComponent", new object[]{"CharacterMotor"}), "canControl", true);
		}
		// Once 1.2 s have passed since a phone click, the phone screen for the current character
		// opens and the timer flag clears.
		if (start_phone_noise)
		{
			st_noise_p += 1 * Time.deltaTime;
			if (!(st_noise_p < 1.2f))
			{
				st_noise_p = 0;
				if (char_state == "Noise")
				{
					phone_mov_noise = true;
					start_phone_noise = false;
				}
				if (char_state == "Silence")
				{
					phone_mov_silence = true;
					start_phone_noise = false;
				}
			}
		}
		// The ending screens open 1.2 s after the phonograph click, which started a 1 s FadeIn, so
		// the text appears over a black screen.
		if (start_end_noise)
		{
			ed_noise_p += 1 * Time.deltaTime;
			if (!(ed_noise_p < 1.2f))
			{
				ed_noise_p = 0;
				ending_noise = true;
				start_end_noise = false;
			}
		}
		if (start_end_silence)
		{
			ed_silence_p += 1 * Time.deltaTime;
			if (!(ed_silence_p < 1.2f))
			{
				ed_silence_p = 0;
				ending_silence = true;
				start_end_silence = false;
			}
		}
		// The fifth Space press (state 5) closes an ending screen and sets GameEnd, which enables
		// Esc to the main menu and the finished label.
		if (ending_noise && Input.GetKeyDown(KeyCode.Space))
		{
			end_noise_state++;
			if (end_noise_state > 4)
			{
				end_noise_state = 0;
				ending_noise = false;
				GameEnd = true;
			}
		}
		if (ending_silence && Input.GetKeyDown(KeyCode.Space))
		{
			end_silence_state++;
			if (end_silence_state > 4)
			{
				end_silence_state = 0;
				ending_silence = false;
				GameEnd = true;
			}
		}
		// Runs for both true-ending phone fades. With true_end at 0, after more than 1 s of black
		// the player is moved to the other character's marker without storing the current pose,
		// char_state flips, switching is disabled and control returns.
		if (phone_true_fade)
		{
			phone_points += 1 * Time.deltaTime;
			if (true_end == 0)
			{
				// Setting phone_points to 0 before char_state flips keeps the second block's "> 1"
				// test false, so only one swap happens per fade.
				if (char_state == "Silence" && !(phone_points <= 1))
				{
					true_end = 1;
					phone_points = 0;
					transform.position = GameObject.Find("_player_noise_pos").transform.position;
					transform.rotation = GameObject.Find("_player_noise_pos").transform.rotation;
					phone_true_fade = false;
					char_state = "Noise";
					StartCoroutine_Auto(FadeOut(2));
					can_switch = false;
					Boo.Lang.Runtime.RuntimeServices.SetProperty(Boo.Lang.Runtime.RuntimeServices.Invoke(mov_controller, "GetComponent", new object[]{"CharacterMotor"}), "canControl", true);
				}
				if (char_state == "Noise" && !(phone_points <= 1))
				{
					true_end = 1;
					phone_points = 0;
					transform.position = GameObject.Find("_player_silence_pos").transform.position;
					transform.rotation = GameObject.Find("_player_silence_pos").transform.rotation;
					phone_true_fade = false;
					char_state = "Silence";
					StartCoroutine_Auto(FadeOut(2));
					can_switch = false;
					Boo.Lang.Runtime.RuntimeServices.SetProperty(Boo.Lang.Runtime.RuntimeServices.Invoke(mov_controller, "GetComponent", new object[]{"CharacterMotor"}), "canControl", true);
				}
			}
			// After the second phone click (true_end 2) and more than 1 s of black, the
			// true-ending text opens. phone_true_fade is not cleared here, so this keeps setting
			// true_ending each frame until GameEnd is true.
			if (true_end == 2 && !GameEnd && !(phone_points <= 1)) true_ending = true;
		}
		if (true_ending && Input.GetKeyDown(KeyCode.Space))
		{
			true_end_p += 1;
			if (!(true_end_p <= 7))
			{
				true_end = 3;
				true_end_p = 0;
				true_ending = false;
				GameEnd = true;
			}
		}
		// The ray goes through the fixed screen pixel (300, 300), not through a point computed
		// from the screen size; OnGUI draws the cursor texture and labels for the same fixed 800
		// by 600 layout.
		Ray ray = Camera.main.ScreenPointToRay(new Vector3(300, 300, 0));
		RaycastHit hit = new RaycastHit();
		if (Physics.Raycast(ray, out hit)) if (hit.transform.tag == "Info")
		{
			// Straight-line distance from the hit object's pivot to the player's pivot, compared
			// below with that object's scr_info obj_range through a late-bound operator.
			float distance = Vector3.Distance(hit.transform.position, transform.position);
			// Interaction needs the object in range and the screen fully clear, so clicks during
			// any fade or text screen are ignored.
			if (hit.transform && Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", distance, UnityScript.Lang.UnityRuntimeServices.GetProperty(hit.transform.GetComponent("scr_info"), "obj_range"))) && transform.Find("MainCamera/fx_camera/fx_black").renderer.material.color.a == 0)
			{
				g_info = (string) Boo.Lang.Runtime.RuntimeServices.Coerce(UnityScript.Lang.UnityRuntimeServices.GetProperty(hit.transform.GetComponent("scr_info"), "obj_name"), typeof(string));
				// Holding the right button shows the object's obj_info; releasing it clears the
				// text on the next frame.
				if (Input.GetMouseButton(1)) story = (string) Boo.Lang.Runtime.RuntimeServices.Coerce(UnityScript.Lang.UnityRuntimeServices.GetProperty(hit.transform.GetComponent("scr_info"), "obj_info"), typeof(string)); else story = string.Empty;
				if (Input.GetMouseButtonDown(0))
				{
					// phone_noise used as Noise is the ordinary phone screen. Used as Silence with
					// true_end 0, it starts the first true-ending fade and plays _phone_silence.
					// Used as Silence with true_end 1, it starts the second fade, sets stage 2,
					// switches the phonograph and park sound flags and stops both phone sounds.
					if (hit.transform.name == "phone_noise")
					{
						if (char_state == "Noise")
						{
							StartCoroutine_Auto(FadeIn(1));
							Boo.Lang.Runtime.RuntimeServices.SetProperty(Boo.Lang.Runtime.RuntimeServices.Invoke(mov_controller, "GetComponent", new object[]{"CharacterMotor"}), "canControl", false);
							start_phone_noise = true;
						}
						// The true_end checks keep the stage 0 and stage 1 branches apart. The
						// stage 0 branch sets nothing that the stage 1 test could match in the
						// same click, because true_end only becomes 1 later in the fade handler.
						if (char_state == "Silence" && true_end == 0)
						{
							StartCoroutine_Auto(FadeIn(1));
							phone_true_fade = true;
							Boo.Lang.Runtime.RuntimeServices.SetProperty(Boo.Lang.Runtime.RuntimeServices.Invoke(mov_controller, "GetComponent", new object[]{"CharacterMotor"}), "canControl", false);
							((AudioSource) GameObject.Find("_phone_silence").GetComponent(typeof(AudioSource))).Play();
						}
						if (char_state == "Silence" && true_end == 1)
						{
							StartCoroutine_Auto(FadeIn(1));
							true_end = 2;
							Boo.Lang.Runtime.RuntimeServices.SetProperty(GameObject.Find("phonograph").GetComponent("scr_phonograph"), "is_silence", true);
							Boo.Lang.Runtime.RuntimeServices.SetProperty(GameObject.Find("snd_park_amb").GetComponent("scr_park_snd_switch"), "sound_off", false);
							Boo.Lang.Runtime.RuntimeServices.SetProperty(GameObject.Find("snd_park_amb").GetComponent("scr_park_snd_switch"), "sound_on", true);
							phone_true_fade = true;
							Boo.Lang.Runtime.RuntimeServices.SetProperty(Boo.Lang.Runtime.RuntimeServices.Invoke(mov_controller, "GetComponent", new object[]{"CharacterMotor"}), "canControl", false);
							((AudioSource) GameObject.Find("_phone_noise").GetComponent(typeof(AudioSource))).Stop();
							((AudioSource) GameObject.Find("_phone_silence").GetComponent(typeof(AudioSource))).Stop();
						}
					}
					// phone_silence mirrors phone_noise with the states reversed. Its ordinary
					// branch also sets start_phone_noise, and the timer picks the text screen from
					// char_state, not from which phone was clicked.
					if (hit.transform.name == "phone_silence")
					{
						if (char_state == "Silence")
						{
							StartCoroutine_Auto(FadeIn(1));
							Boo.Lang.Runtime.RuntimeServices.SetProperty(Boo.Lang.Runtime.RuntimeServices.Invoke(mov_controller, "GetComponent", new object[]{"CharacterMotor"}), "canControl", false);
							start_phone_noise = true;
						}
						if (char_state == "Noise" && true_end == 0)
						{
							StartCoroutine_Auto(FadeIn(1));
							phone_true_fade = true;
							Boo.Lang.Runtime.RuntimeServices.SetProperty(Boo.Lang.Runtime.RuntimeServices.Invoke(mov_controller, "GetComponent", new object[]{"CharacterMotor"}), "canControl", false);
							((AudioSource) GameObject.Find("_phone_noise").GetComponent(typeof(AudioSource))).Play();
						}
						if (char_state == "Noise" && true_end == 1)
						{
							StartCoroutine_Auto(FadeIn(1));
							true_end = 2;
							Boo.Lang.Runtime.RuntimeServices.SetProperty(GameObject.Find("phonograph").GetComponent("scr_phonograph"), "is_silence", true);
							Boo.Lang.Runtime.RuntimeServices.SetProperty(GameObject.Find("snd_park_amb").GetComponent("scr_park_snd_switch"), "sound_off", false);
							Boo.Lang.Runtime.RuntimeServices.SetProperty(GameObject.Find("snd_park_amb").GetComponent("scr_park_snd_switch"), "sound_on", true);
							phone_true_fade = true;
							Boo.Lang.Runtime.RuntimeServices.SetProperty(Boo.Lang.Runtime.RuntimeServices.Invoke(mov_controller, "GetComponent", new object[]{"CharacterMotor"}), "canControl", false);
							((AudioSource) GameObject.Find("_phone_noise").GetComponent(typeof(AudioSource))).Stop();
							((AudioSource) GameObject.Find("_phone_silence").GetComponent(typeof(AudioSource))).Stop();
						}
					}
					// The phonograph starts the ending of the opposite character. Noise sets
					// is_silence and leads to the silence ending, Silence sets is_noise and leads
					// to the noise ending. Both MouseLook components (camera and body) are
					// disabled, so the view stays fixed for the rest of the session.
					if (hit.transform.name == "phonograph")
					{
						StartCoroutine_Auto(FadeIn(1));
						if (char_state == "Noise")
						{
							Boo.Lang.Runtime.RuntimeServices.SetProperty(Boo.Lang.Runtime.RuntimeServices.Invoke(mov_controller, "GetComponent", new object[]{"CharacterMotor"}), "canControl", false);
							Boo.Lang.Runtime.RuntimeServices.SetProperty(GameObject.Find("phonograph").GetComponent("scr_phonograph"), "is_silence", true);
							start_end_silence = true;
							Boo.Lang.Runtime.RuntimeServices.SetProperty(transform.Find("MainCamera").GetComponent("MouseLook"), "enabled", false);
							Boo.Lang.Runtime.RuntimeServices.SetProperty(GetComponent("MouseLook"), "enabled", false);
							((AudioSource) GameObject.Find("_phone_noise").GetComponent(typeof(AudioSource))).Stop();
							((AudioSource) GameObject.Find("_phone_silence").GetComponent(typeof(AudioSource))).Stop();
						}
						if (char_state == "Silence")
						{
							Boo.Lang.Runtime.RuntimeServices.SetProperty(Boo.Lang.Runtime.RuntimeServices.Invoke(mov_controller, "GetComponent", new object[]{"CharacterMotor"}), "canControl", false);
							Boo.Lang.Runtime.RuntimeServices.SetProperty(GameObject.Find("phonograph").GetComponent("scr_phonograph"), "is_noise", true);
							start_end_noise = true;
							Boo.Lang.Runtime.RuntimeServices.SetProperty(transform.Find("MainCamera").GetComponent("MouseLook"), "enabled", false);
							Boo.Lang.Runtime.RuntimeServices.SetProperty(GetComponent("MouseLook"), "enabled", false);
							((AudioSource) GameObject.Find("_phone_noise").GetComponent(typeof(AudioSource))).Stop();
							((AudioSource) GameObject.Find("_phone_silence").GetComponent(typeof(AudioSource))).Stop();
						}
					}
					// Sets a dark blue ambient light and sends ZeroCube, then BlueCube, to
					// _level_core and its parents. Between the two messages the player is lifted
					// to y = 50 while x and z stay the same.
					if (hit.transform.name == "bed1")
					{
						RenderSettings.ambientLight = new Color(0, 0, 0.35f, 0);
						GameObject.Find("_level_core").SendMessageUpwards("ZeroCube", SendMessageOptions.DontRequireReceiver);
						float bedHeight = 50;
						Vector3 bedPosition = transform.position;
						bedPosition.y = bedHeight;
						transform.position = bedPosition;
						GameObject.Find("_level_core").SendMessageUpwards("BlueCube", SendMessageOptions.DontRequireReceiver);
					}
					// These objects handle their own dialog: SendMessageUpwards calls Dialog on
					// the hit object and its parents, and no error is raised if none has it.
					if (hit.transform.name == "mailbox") hit.transform.SendMessageUpwards("Dialog", SendMessageOptions.DontRequireReceiver);
					if (hit.transform.name == "car_untrue") hit.transform.SendMessageUpwards("Dialog", SendMessageOptions.DontRequireReceiver);
					if (hit.transform.name == "car_true") hit.transform.SendMessageUpwards("Dialog", SendMessageOptions.DontRequireReceiver);
				}
			}
			else
			{
				// Clears the HUD text when the Info object is out of range or the screen is not
				// clear.
				story = string.Empty;
				g_info = string.Empty;
			}
		}
		else
		{
			// Clears the HUD text when the ray hits something not tagged "Info".
			g_info = string.Empty;
			story = string.Empty;
		}
		else
		{
			g_info = string.Empty;
			story = string.Empty;
		}
		// Locks the cursor every frame, which also re-locks it after focus changes.
		Screen.lockCursor = true;
		// GetKey, unlike GetKeyDown, is true on every frame R is held, so the level "scene" is
		// reloaded each frame while it is down.
		if (Input.GetKey(KeyCode.R)) Application.LoadLevel("scene");
	}
	
	/// <summary>
	/// Fades the black overlay from alpha 0 to 1 over fadeLength seconds. Example with fadeLength 1
	/// and 0.25 s frames: alpha 0.25, 0.5, 0.75, 1, then 1 is set exactly, which the "== 1" checks
	/// in OnGUI rely on.
	/// </summary>
	public virtual IEnumerator FadeIn(float fadeLength)
	{
		Transform black_scr = transform.Find("MainCamera/fx_camera/fx_black");
		Color startColor = black_scr.renderer.material.color;
		// Setting alpha to 0 first restarts the fade from clear, whatever alpha the overlay had
		// before.
		startColor.a = 0;
		black_scr.renderer.material.color = startColor;
		float time = 0;
		while (time < fadeLength)
		{
			time += Time.deltaTime;
			// InverseLerp clamps to 0..1, so a last frame that overshoots fadeLength still gives
			// 1.
			float alpha = Mathf.InverseLerp(0, fadeLength, time);
			Color stepColor = black_scr.renderer.material.color;
			stepColor.a = alpha;
			black_scr.renderer.material.color = stepColor;
			yield return null;
		}
		Color endColor = black_scr.renderer.material.color;
		endColor.a = 1;
		black_scr.renderer.material.color = endColor;
		yield return null;
	}
	
	/// <summary>
	/// Fades the overlay from alpha 1 to 0 over fadeLength seconds. InverseLerp(fadeLength, 0, t)
	/// equals 1 - t / fadeLength clamped, so with fadeLength 2 and t = 0.5 the alpha is 0.75. The
	/// final exact 0 re-enables the input checks gated on "alpha == 0".
	/// </summary>
	public virtual IEnumerator FadeOut(float fadeLength)
	{
		Transform black_scr = transform.Find("MainCamera/fx_camera/fx_black");
		Color startColor = black_scr.renderer.material.color;
		startColor.a = 1;
		black_scr.renderer.material.color = startColor;
		float time = 0;
		while (time < fadeLength)
		{
			time += Time.deltaTime;
			float alpha = Mathf.InverseLerp(fadeLength, 0, time);
			Color stepColor = black_scr.renderer.material.color;
			stepColor.a = alpha;
			black_scr.renderer.material.color = stepColor;
			yield return null;
		}
		Color endColor = black_scr.renderer.material.color;
		endColor.a = 0;
		black_scr.renderer.material.color = endColor;
		yield return null;
	}
	
	/// <summary>
	/// Draws in immediate mode from the state fields. Every panel uses fixed rectangles for an 800
	/// by 600 layout and named styles from gSkin. Panels later in the method draw over earlier
	/// ones.
	/// </summary>
	public virtual void OnGUI()
	{
		GUI.skin = gSkin;
		if (true_ending)
		{
			GUI.DrawTexture(new Rect(0, 0, 800, 600), gui_text_window);
			// "!(true_end_p < n)" means true_end_p >= n; each Space press reveals one more line,
			// up to "Good luck." at 7.
			if (!(true_end_p < 0)) GUI.Label(new Rect(20, 20, 750, 600), "It will be better this way.", "middle");
			if (!(true_end_p < 1)) GUI.Label(new Rect(20, 45, 750, 600), "\n\nObstacles are easier to overcome when there's someone to support you.", "middle");
			if (!(true_end_p < 2)) GUI.Label(new Rect(20, 145, 750, 600), "-I will speak for you.", "text2");
			if (!(true_end_p < 3)) GUI.Label(new Rect(20, 185, 750, 600), "-I will be silent for you.", "text1");
			if (!(true_end_p < 4)) GUI.Label(new Rect(20, 245, 750, 600), "Maybe, I will be able to fight the disease one day.", "middle");
			if (!(true_end_p < 5)) GUI.Label(new Rect(20, 295, 750, 600), "One day, I shall be able to live in silence.", "text1");
			if (!(true_end_p < 6)) GUI.Label(new Rect(20, 335, 750, 600), "One day, I shall be able to tolerate the noise.", "text2");
			if (!(true_end_p < 7)) GUI.Label(new Rect(20, 480, 750, 600), "Good luck.", "luck");
			// The blinking Space prompt appears only during the "on" half of the blink and only
			// once the screen behind the text is fully black.
			if (k_spacebar_flash == 1) if (transform.Find("MainCamera/fx_camera/fx_black").renderer.material.color.a == 1) GUI.DrawTexture(new Rect(650, 550, 125, 40), gui_spacebar);
		}
		if (intro)
		{
			GUI.DrawTexture(new Rect(0, 0, 800, 600), gui_text_window);
			// Paragraphs appear one per intro_state value. Update closes this screen at 8, so all
			// eight are visible on the last page.
			if (intro_state >= 0) GUI.Label(new Rect(20, 20, 750, 600), "\"Perhaps, writing entries daily would be the best. Writing a journal to get to the core. Not missing the slightest trifle, not the smallest fact, no matter how insignificant one may seem. And, above all, making them all into a system...\"", "text1");
			if (intro_state >= 1) GUI.Label(new Rect(20, 55, 750, 600), "\n\nWith these words I have started my journal, hoping that thorough examination of everything I have been going through will help me get rid of the disease.", "text1");
			if (intro_state >= 2) GUI.Label(new Rect(20, 135, 750, 600), "Alas, the careful analysis of what has happened shed no light on the bizarre events occuring to me. This state manifests itself in a splendidly hectic manner, so I cannot anticipate the time of another fit.", "text1");
			if (intro_state >= 3) GUI.Label(new Rect(20, 195, 750, 600), "Only by the time it begins do I realize the Nausea is coming. And by that time, there is no way to fight it.", "text1");
			if (intro_state >= 4) GUI.Label(new Rect(20, 225, 750, 600), "I have been staying at home since the first fit. During the whole time, I still could not manage to pick out the events triggering the Nausea. Are the constant fear and suspense getting in my way?", "text1");
			if (intro_state >= 5) GUI.Label(new Rect(20, 275, 750, 600), "So I got out of my apartment and went to a nearby park. I have visited it before, but I am not very familiar with the place. My hopes were that the presence of other people and the evening drizzle would calm me.", "text1");
			if (intro_state >= 6) GUI.Label(new Rect(20, 340, 750, 600), "But, I was wrong. Just as I turn around, the Nausea already has its grip on me! No people around, no rain, no birds - nothing is here anymore. There is only silence which is killing me.", "text1");
			if (intro_state >= 7) GUI.Label(new Rect(20, 400, 750, 600), "I have no idea what is really happening to me now. Maybe I am throwing an epileptic seizure, twitching violently on the cold asphalt, surrounded by a crowd; perhaps, unlike a madman, I am running through the park, foaming at the mouth. Maybe I am simply sitting on this cold bench with my eyes fixed on some spot, unassumingly. I do not know. All I know is that I need to get away.", "text1");
			if (k_spacebar_flash == 1) if (transform.Find("MainCamera/fx_camera/fx_black").renderer.material.color.a == 1) GUI.DrawTexture(new Rect(650, 550, 125, 40), gui_spacebar);
		}
		if (intro2)
		{
			GUI.DrawTexture(new Rect(0, 0, 800, 600), gui_text_window);
			// intro2 has eight paragraphs (states 0 to 7); the phonograph music begins in Update
			// from state 3.
			if (intro2_state >= 0) GUI.Label(new Rect(20, 20, 750, 600), "Silence. The only thing I need from life. Silence can calm; it can focus. Silence is life. To be exact, silence is the absence of death.", "text2");
			if (intro2_state >= 1) GUI.Label(new Rect(20, 55, 750, 600), "\n\nSounds die just upon their birth. Some slower, some faster, but, there is no doubt, every sound, sooner or later, comes to an end.", "text2");
			if (intro2_state >= 2) GUI.Label(new Rect(20, 145, 750, 600), "Music is war where myriads of sounds perish. What can be more dreadful than music?", "text2");
			if (intro2_state >= 3) GUI.Label(new Rect(20, 185, 750, 600), "I can always find silence in this park. But, not this time. The accursed music keeps following me. Wherever I go, there is music.", "text2");
			if (intro2_state >= 4) GUI.Label(new Rect(20, 245, 750, 600), "This voice. This melody. These sounds.", "text4");
			if (intro2_state >= 5) GUI.Label(new Rect(20, 275, 750, 600), "I cannot run from music forever. Enough! I shall find and destroy the source of these abhorrent sounds. The noise in my head won't let me focus; it makes me enter this state again.", "text2");
			if (intro2_state >= 6) GUI.Label(new Rect(20, 335, 750, 600), "Now there is only music and me in this park. In the end, only one will stand.", "text2");
			if (intro2_state >= 7) GUI.Label(new Rect(20, 380, 750, 600), "I shall find the source quick by the sound. \nThen I will be, at last, able to listen to silence.", "text4");
			if (k_spacebar_flash == 1) if (transform.Find("MainCamera/fx_camera/fx_black").renderer.material.color.a == 1) GUI.DrawTexture(new Rect(650, 550, 125, 40), gui_spacebar);
		}
		if (intro3)
		{
			GUI.DrawTexture(new Rect(0, 0, 800, 600), gui_text_window);
			// intro3, intro4 and intro5 each have five paragraphs (states 0 to 4), matching the ">
			// 4" close test in Update.
			if (intro3_state >= 0) GUI.Label(new Rect(20, 20, 750, 600), "I can hear the music. These charming sounds - they pull me out of the Nausea!", "text1");
			if (intro3_state >= 1) GUI.Label(new Rect(20, 55, 750, 600), "\n\nThese sounds hold perfect harmony. Now there is only me, the Nausea and the Music. I have to find out where the music really is. I must have this music all to myself!", "text1");
			if (intro3_state >= 2) GUI.Label(new Rect(20, 135, 750, 600), "The world is fading. The world of existance is disappearing. I am inside the music, where nothing but sounds exists! Isn't this the ideal of life?", "text1");
			if (intro3_state >= 3) GUI.Label(new Rect(20, 195, 750, 600), "But the sounds are still timid and quiet.", "text3");
			if (intro3_state >= 4) GUI.Label(new Rect(20, 225, 750, 600), "Onwards. Onwards, as far from the hated silence as possible. I feel I can hear, I feel the swelling of these trees' roots, the swarming worms deep in the ground - just a bit further and I will not be able to hold this.", "text1");
			if (k_spacebar_flash == 1) if (transform.Find("MainCamera/fx_camera/fx_black").renderer.material.color.a == 1) GUI.DrawTexture(new Rect(650, 550, 125, 40), gui_spacebar);
		}
		if (intro4)
		{
			GUI.DrawTexture(new Rect(0, 0, 800, 600), gui_text_window);
			if (intro4_state >= 0) GUI.Label(new Rect(20, 20, 750, 600), "So close.", "text2");
			if (intro4_state >= 1) GUI.Label(new Rect(20, 55, 750, 600), "\n\nThis music is unwanted. It only increases the amount of existance.", "text4");
			if (intro4_state >= 2) GUI.Label(new Rect(20, 165, 750, 600), "The closer I come to the source of the sound, the worse I feel. I can hear anything in these sounds - a rumbling of someone's stomach, a cry, a shout, a tirade most obscene.", "text2");
			if (intro4_state >= 3) GUI.Label(new Rect(20, 230, 750, 600), "One sound is identical to another. Each one is an unneeded existance. An explosion, a shot, a hiss of a bullet, a splash of water, a song of a bird...", "text2");
			if (intro4_state >= 4) GUI.Label(new Rect(20, 285, 750, 600), "It's time to put an end to this.", "text4");
			if (k_spacebar_flash == 1) if (transform.Find("MainCamera/fx_camera/fx_black").renderer.material.color.a == 1) GUI.DrawTexture(new Rect(650, 550, 125, 40), gui_spacebar);
		}
		if (intro5)
		{
			GUI.DrawTexture(new Rect(0, 0, 800, 600), gui_text_window);
			if (intro5_state >= 0) GUI.Label(new Rect(20, 20, 750, 600), "The sound comes closer, it is loud enough now.", "text3");
			if (intro5_state >= 1) GUI.Label(new Rect(20, 55, 750, 600), "\n\nThis music is beautiful. The world is imperfect, but these sounds are the most harmonic and perfect part of it.", "text1");
			if (intro5_state >= 2) GUI.Label(new Rect(20, 145, 750, 600), "The closer I come to the source of the sound, the better I feel. These sounds muffle my heavy thoughts.", "text1");
			if (intro5_state >= 3) GUI.Label(new Rect(20, 185, 750, 600), "Just a little more of this Voice, a little more Melody, and the Nausea will dissolve.", "text3");
			if (intro5_state >= 4) GUI.Label(new Rect(20, 245, 750, 600), "So close. I'm coming.", "text1");
			if (k_spacebar_flash == 1) if (transform.Find("MainCamera/fx_camera/fx_black").renderer.material.color.a == 1) GUI.DrawTexture(new Rect(650, 550, 125, 40), gui_spacebar);
		}
		// The silence ending's five lines match end_silence_state 0 to 4. Update sets GameEnd on
		// the fifth press.
		if (ending_silence)
		{
			GUI.DrawTexture(new Rect(0, 0, 800, 600), gui_text_window);
			if (end_silence_state >= 0) GUI.Label(new Rect(20, 20, 750, 600), "The silence has consumed everything.", "text3");
			if (end_silence_state >= 1) GUI.Label(new Rect(20, 55, 750, 600), "\n\nDreadful sounds come from this silence.", "text1");
			if (end_silence_state >= 2) GUI.Label(new Rect(20, 145, 750, 600), "Blood flows through the veins. Worms eat the rotting flesh. Trees suck the life from the soil.", "text1");
			if (end_silence_state >= 3) GUI.Label(new Rect(20, 185, 750, 600), "The plants, with their twigs, leaves, sprouts and roots, entangle the cities. Where wheat has once grown, bony hands now greedily reach out toward the sun. Thier fingers have become maggots; fat and white, they move slightly. All this with the sounds that make blood run cold.", "text1");
			if (end_silence_state >= 4) GUI.Label(new Rect(20, 360, 750, 600), "I have to escape somehow lest I go insane.", "text3");
			if (k_spacebar_flash == 1) if (transform.Find("MainCamera/fx_camera/fx_black").renderer.material.color.a == 1) GUI.DrawTexture(new Rect(650, 550, 125, 40), gui_spacebar);
		}
		if (ending_noise)
		{
			GUI.DrawTexture(new Rect(0, 0, 800, 600), gui_text_window);
			if (end_noise_state >= 0) GUI.Label(new Rect(20, 20, 750, 600), "The music won't stop.", "text4");
			if (end_noise_state >= 1) GUI.Label(new Rect(20, 55, 750, 600), "\n\nAgain and again, the Voice begins to sing the song, and then there is nothing but the Music in the world.", "text2");
			if (end_noise_state >= 2) GUI.Label(new Rect(20, 145, 750, 600), "I cannot resist any further.", "text2");
			if (end_noise_state >= 3) GUI.Label(new Rect(20, 185, 750, 600), "I dissolve completely in this music.", "text4");
			if (end_noise_state >= 4) GUI.Label(new Rect(20, 360, 750, 600), "I have to escape somehow lest I go insane.", "text4");
			if (k_spacebar_flash == 1) if (transform.Find("MainCamera/fx_camera/fx_black").renderer.material.color.a == 1) GUI.DrawTexture(new Rect(650, 550, 125, 40), gui_spacebar);
		}
		// One-page tutorial; Update clears plyr_select on the next Space press.
		if (plyr_select)
		{
			GUI.DrawTexture(new Rect(0, 0, 800, 600), gui_text_window);
			GUI.Label(new Rect(20, 180, 750, 600), "Press [Tab] to switch between the characters.", "text5");
			if (k_spacebar_flash == 1) if (transform.Find("MainCamera/fx_camera/fx_black").renderer.material.color.a == 1) GUI.DrawTexture(new Rect(650, 550, 125, 40), gui_spacebar);
		}
		if (phone_mov_noise)
		{
			GUI.DrawTexture(new Rect(0, 0, 800, 600), gui_text_window);
			GUI.Label(new Rect(20, 180, 750, 600), "I hold the reciever close to my ear. There's some vague noise, beeping sounds, distant voices...", "text5");
			if (k_spacebar_flash == 1) if (transform.Find("MainCamera/fx_camera/fx_black").renderer.material.color.a == 1) GUI.DrawTexture(new Rect(650, 550, 125, 40), gui_spacebar);
		}
		// Drawn without a text window, so it shows over whatever the camera and overlay render
		// after an ending.
		if (GameEnd)
		{
			GUI.Label(new Rect(0, 250, 800, 600), "Game Session finished", "luck");
			GUI.Label(new Rect(0, 520, 800, 600), "Press Esc to return to the Main Menu", "middle");
		}
		if (phone_mov_silence)
		{
			GUI.DrawTexture(new Rect(0, 0, 800, 600), gui_text_window);
			GUI.Label(new Rect(20, 180, 750, 600), "I hold the reciever close to my ear.\nSilence. Absolute absence of any sound whatsoever. As if the reciever absorbs every sound from the outside...", "text5");
			if (k_spacebar_flash == 1) if (transform.Find("MainCamera/fx_camera/fx_black").renderer.material.color.a == 1) GUI.DrawTexture(new Rect(650, 550, 125, 40), gui_spacebar);
		}
		// A non-empty g_info means the ray is on an in-range Info object. The full-screen cursor
		// texture, the name label and any held-button story text are drawn together.
		if (g_info != string.Empty)
		{
			GUI.DrawTexture(new Rect(0, 0, 800, 600), gui_cursor);
			GUI.Label(new Rect(300, 300, 300, 100), story, "text1");
			GUI.Label(new Rect(0, 300, 800, 600), g_info, "hud_text");
		}
		// The quit prompt is hidden whenever the overlay is not fully clear, matching the alpha
		// gate on Esc and F1 in Update.
		if (to_quit) if (transform.Find("MainCamera/fx_camera/fx_black").renderer.material.color.a == 0) GUI.Label(new Rect(0, 40, 800, 100), "Are you sure you want to quit?" + "\nF1  - quit" + "\nEsc - return", "text3");
	}
}
