/*
 * Runs a first-person player who switches between two characters, "Silence" and "Noise", and moves
 * through a chain of text screens, phone calls and endings. Update reads keys and the mouse each
 * frame, advances timers that count seconds through Time.deltaTime, and raises or clears flags.
 * OnGUI reads the same flags and counters to draw the matching text window, so the two methods
 * share state only through the public fields. Screen fades run as coroutines that write the alpha
 * of the fx_black overlay under MainCamera, and many input checks treat an alpha of exactly 0 as
 * "no fade or black screen up". Movement, mouse look and other components are reached by name
 * through late-bound UnityScript runtime calls.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// The public fields are the state shared by Update, OnGUI and the fade coroutines. In the code
/// shown, intro, intro2 to intro5, plyr_select and can_switch are only read or set to false here,
/// never set to true.
/// </summary>
[Serializable]
public class scr_player : MonoBehaviour
{
	/// <summary>
	/// Stage of the true-ending path: 0 at start, 1 after the first phone fade swaps characters, 2
	/// after the other phone is picked up in the new character, and 3 once the true-ending text has
	/// been read through.
	/// </summary>
	public int true_end;

	public string ending_type;

	/// <summary>
	/// Gates the Tab switch. Both phone-fade swaps at true_end 0 clear it, which locks the player
	/// into the character they were moved to.
	/// </summary>
	public bool can_switch;

	/// <summary>
	/// Component found by the name "CharacterMotor" in Start. It is held as object, so every use
	/// goes through RuntimeServices late binding.
	/// </summary>
	public object mov_controller;

	/// <summary>
	/// Each of intro to intro5 shows one page sequence in OnGUI while true. The matching *_state
	/// counts Space presses and sets how many paragraphs are drawn.
	/// </summary>
	public bool intro;

	public bool intro2;

	public bool intro3;

	public bool intro4;

	public bool intro5;

	/// <summary>
	/// Page index of the intro. OnGUI draws every paragraph whose index is at or below it, so the
	/// text builds up down the window.
	/// </summary>
	public int intro_state;

	public int intro2_state;

	public int intro3_state;

	public int intro4_state;

	public int intro5_state;

	/// <summary>
	/// Shows the one-page Tab hint screen, and one Space press dismisses it.
	/// </summary>
	public bool plyr_select;

	/// <summary>
	/// phone_mov_noise and phone_mov_silence are the two phone message screens. The
	/// start_phone_noise timer raises one of them, chosen by char_state.
	/// </summary>
	public bool phone_mov_noise;

	public bool phone_mov_silence;

	/// <summary>
	/// Raised by a left click on a phone. st_noise_p counts seconds up to 1.2 before a message
	/// screen opens, which gives the 1-second FadeIn time to finish first.
	/// </summary>
	public bool start_phone_noise;

	public float st_noise_p;

	public bool start_phone_silence;

	public float st_silence_p;

	/// <summary>
	/// ending_noise and ending_silence show the ending texts. start_end_* and ed_*_p give them the
	/// same 1.2-second delay after the phonograph click.
	/// </summary>
	public bool ending_noise;

	public bool start_end_noise;

	public float ed_noise_p;

	public bool ending_silence;

	public bool start_end_silence;

	public float ed_silence_p;

	/// <summary>
	/// While true, the true-ending text is shown and true_end_p counts Space presses as whole
	/// numbers held in a float.
	/// </summary>
	public bool true_ending;

	public float true_end_p;

	/// <summary>
	/// Holds "Silence" or "Noise" and is compared as a string everywhere. Any other value skips the
	/// respawn, the switch and the camera colour step.
	/// </summary>
	public string char_state;

	/// <summary>
	/// The MainCamera child, found in Start. Its camera background colour follows char_state.
	/// </summary>
	public object cam_obj;

	/// <summary>
	/// FlashSpacebar toggles this between 0 and 1 every 0.8 seconds, which makes the Space hint
	/// blink.
	/// </summary>
	public int k_spacebar_flash;

	/// <summary>
	/// Page index of each ending, advanced by Space in the same way as the intro states.
	/// </summary>
	public int end_noise_state;

	public int end_silence_state;

	/// <summary>
	/// Set once the player drops to y &lt;= -5. fall_points then counts seconds up to 1.5 before
	/// the respawn.
	/// </summary>
	public bool is_falling;

	public float fall_points;

	/// <summary>
	/// story holds the hit object's obj_info while the right button is held. g_info holds its
	/// obj_name, and a non-empty g_info is what makes OnGUI draw the cursor and both labels.
	/// </summary>
	public string story;

	public string g_info;

	/// <summary>
	/// True during a Tab switch. ch_p counts seconds until the position swap at 1.
	/// </summary>
	public bool changing;

	public float ch_p;

	/// <summary>
	/// Toggled by Escape. While it is true, F1 returns to the main menu and OnGUI shows the quit
	/// prompt.
	/// </summary>
	public bool to_quit;

	/// <summary>
	/// End state: Escape loads the main menu, and the quit toggle and F1 are blocked.
	/// </summary>
	public bool GameEnd;

	/// <summary>
	/// Raised by the phone clicks on the true-ending path. phone_points counts seconds from that
	/// moment.
	/// </summary>
	public bool phone_true_fade;

	public float phone_points;

	public Texture2D gui_cursor;

	public GUISkin gSkin;

	public Texture2D gui_text_window;

	public Texture2D gui_spacebar;

	/// <summary>
	/// Field defaults: the player starts as "Silence" with empty info texts. Serialized values set
	/// in the editor replace these when Unity loads the component.
	/// </summary>
	public scr_player()
	{
		ending_type = string.Empty;
		char_state = "Silence";
		story = string.Empty;
		g_info = string.Empty;
	}

	/// <summary>
	/// Started once from Start and never returns. It blinks the Space hint 0.8 seconds on and 0.8
	/// seconds off until the behaviour's coroutines stop or the object is destroyed.
	/// </summary>
	public virtual System.Collections.IEnumerator FlashSpacebar()
	{
		while (true)
		{
			k_spacebar_flash = 0;
			yield return new WaitForSeconds(0.8f);
			k_spacebar_flash = 1;
			yield return new WaitForSeconds(0.8f);
		}
	}

	public virtual void Start()
	{
		// flag is always true, so tests such as "intro == flag" are plain checks of the bool.
		bool flag = true;
		StartCoroutine_Auto(FlashSpacebar());
		// Found by name under this transform. The overlay path "MainCamera/fx_camera/fx_black"
		// used throughout depends on the same hierarchy.
		cam_obj = transform.Find("MainCamera");
		mov_controller = GetComponent("CharacterMotor");
		if (intro == flag)
		{
			// Freezes movement while the intro text is up, and the intro's last page turns it back
			// on. The invoke fetches the CharacterMotor again from the motor's object and sets
			// canControl on it through late binding.
			object obj = RuntimeServices.Invoke(mov_controller, "GetComponent", new object[1] { "CharacterMotor" });
			RuntimeServices.SetProperty(obj, "canControl", false);
		}
	}

	public virtual void Update()
	{
		bool flag = true;
		// In the end state Escape goes to the main menu. The next Escape check excludes GameEnd,
		// so the two cannot both fire in one frame.
		bool gameEnded = GameEnd == flag;
		if (gameEnded && Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("scene_main_menu");
		}
		// The toggle only works when the overlay alpha is exactly 0, which keeps the quit prompt
		// from opening during a fade or a black text screen.
		if (!GameEnd && Input.GetKeyDown(KeyCode.Escape) && transform.Find("MainCamera/fx_camera/fx_black").renderer.material.color.a == 0f)
		{
			to_quit = !to_quit;
		}
		if (!GameEnd && Input.GetKeyDown(KeyCode.F1) && to_quit == flag && transform.Find("MainCamera/fx_camera/fx_black").renderer.material.color.a == 0f)
		{
			Application.LoadLevel("scene_main_menu");
		}
		// Dropping to y = -5 starts a 0.5-second fade to black, and is_falling stops the fade from
		// restarting every frame.
		if (!is_falling && transform.position.y <= -5f)
		{
			is_falling = true;
			StartCoroutine_Auto(FadeIn(0.5f));
		}
		if (is_falling == flag)
		{
			// fall_points adds up seconds. At 1.5 the screen has been fully black for about a
			// second, so the player is moved to the current character's respawn marker and faded
			// back in over 0.5 seconds. For example, a Silence player who falls lands at
			// _rev_silence.
			fall_points += 1f * Time.deltaTime;
			if (fall_points >= 1.5f)
			{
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
		// grounded is read from the CharacterMotor each frame. The switch below compares it with
		// true, so it is refused while the player is in the air.
		var motor = GetComponent("CharacterMotor");
		var grounded = UnityRuntimeServices.GetProperty(motor, "grounded");
		bool expectedGrounded = true;
		// A switch needs all of these: no switch already running, Tab pressed this frame,
		// grounded, the overlay clear and can_switch set. It then fades to black over 1 second and
		// freezes movement.
		if (!changing && Input.GetKeyDown(KeyCode.Tab) && RuntimeServices.EqualityOperator(grounded, expectedGrounded) && transform.Find("MainCamera/fx_camera/fx_black").renderer.material.color.a == 0f && can_switch == flag)
		{
			StartCoroutine_Auto(FadeIn(1f));
			changing = true;
			object obj = RuntimeServices.Invoke(mov_controller, "GetComponent", new object[1] { "CharacterMotor" });
			RuntimeServices.SetProperty(obj, "canControl", false);
		}
		if (changing == flag)
		{
			// ch_p counts seconds, so the swap happens when the 1-second FadeIn has just reached
			// full black.
			ch_p += 1f * Time.deltaTime;
			// Silence to Noise. The current spot is saved into _player_silence_pos before the jump
			// to _player_noise_pos, so each character resumes where it was left on the next
			// switch.
			if (char_state == "Silence" && ch_p >= 1f)
			{
				// ch_p is reset before char_state becomes "Noise". Without that, the Noise branch
				// below would also pass in this same frame and switch straight back.
				ch_p = 0;
				GameObject.Find("_player_silence_pos").transform.position = transform.position;
				GameObject.Find("_player_silence_pos").transform.rotation = transform.rotation;
				transform.position = GameObject.Find("_player_noise_pos").transform.position;
				transform.rotation = GameObject.Find("_player_noise_pos").transform.rotation;
				StartCoroutine_Auto(FadeOut(1f));
				object obj2 = RuntimeServices.Invoke(mov_controller, "GetComponent", new object[1] { "CharacterMotor" });
				RuntimeServices.SetProperty(obj2, "canControl", true);
				char_state = "Noise";
				if (!(transform.Find("MainCamera/fx_camera/fx_black").renderer.material.color.a < 0f))
				{
					changing = false;
				}
			}
			// The Noise-to-Silence mirror. It saves the spot into _player_noise_pos, moves to
			// _player_silence_pos and clears changing directly.
			if (char_state == "Noise" && ch_p >= 1f)
			{
				ch_p = 0;
				changing = false;
				GameObject.Find("_player_noise_pos").transform.position = transform.position;
				GameObject.Find("_player_noise_pos").transform.rotation = transform.rotation;
				transform.position = GameObject.Find("_player_silence_pos").transform.position;
				transform.rotation = GameObject.Find("_player_silence_pos").transform.rotation;
				StartCoroutine_Auto(FadeOut(1f));
				object obj3 = RuntimeServices.Invoke(mov_controller, "GetComponent", new object[1] { "CharacterMotor" });
				RuntimeServices.SetProperty(obj3, "canControl", true);
				char_state = "Silence";
				if (!(transform.Find("MainCamera/fx_camera/fx_black").renderer.material.color.a < 0f))
				{
					changing = false;
				}
			}
		}
		// Reapplied every frame from char_state: Silence gets a white camera background and white
		// fog, Noise gets black for both.
		if (char_state == "Silence")
		{
			Color white = Color.white;
			object obj4 = UnityRuntimeServices.GetProperty(cam_obj, "camera");
			RuntimeServices.SetProperty(obj4, "backgroundColor", white);
			UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[1] { new UnityRuntimeServices.MemberValueTypeChange(cam_obj, "camera", obj4) });
			RenderSettings.fogColor = Color.white;
		}
		if (char_state == "Noise")
		{
			Color black = Color.black;
			object obj = UnityRuntimeServices.GetProperty(cam_obj, "camera");
			RuntimeServices.SetProperty(obj, "backgroundColor", black);
			UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[1] { new UnityRuntimeServices.MemberValueTypeChange(cam_obj, "camera", obj) });
			RenderSettings.fogColor = Color.black;
		}
		// Each Space press reveals one more intro paragraph. Example: counting from 0, the 5th
		// press makes intro_state 5 and sets sound_off on the park ambience switch, and presses 6
		// and 7 set it again. The 8th press makes it 8 > 7, which closes the intro, fades out over
		// 2 seconds and gives back movement.
		if (intro == flag && Input.GetKeyDown(KeyCode.Space))
		{
			intro_state++;
			if (intro_state >= 5)
			{
				RuntimeServices.SetProperty(GameObject.Find("snd_park_amb").GetComponent("scr_park_snd_switch"), "sound_off", true);
			}
			if (intro_state > 7)
			{
				intro_state = 0;
				intro = false;
				StartCoroutine_Auto(FadeOut(2f));
				object obj = RuntimeServices.Invoke(mov_controller, "GetComponent", new object[1] { "CharacterMotor" });
				RuntimeServices.SetProperty(obj, "canControl", true);
			}
		}
		// Same scheme with 8 pages. From the 3rd press on, the phonograph's AudioSource starts if
		// it is not already playing.
		if (intro2 == flag && Input.GetKeyDown(KeyCode.Space))
		{
			intro2_state++;
			if (intro2_state >= 3 && !((AudioSource)GameObject.Find("phonograph").GetComponent(typeof(AudioSource))).isPlaying)
			{
				((AudioSource)GameObject.Find("phonograph").GetComponent(typeof(AudioSource))).Play();
			}
			if (intro2_state > 7)
			{
				intro2_state = 0;
				intro2 = false;
				StartCoroutine_Auto(FadeOut(2f));
				object obj = RuntimeServices.Invoke(mov_controller, "GetComponent", new object[1] { "CharacterMotor" });
				RuntimeServices.SetProperty(obj, "canControl", true);
			}
		}
		// intro3 has 5 pages (0 to 4), and the 5th press makes the state 5 > 4 and closes it.
		if (intro3 == flag && Input.GetKeyDown(KeyCode.Space))
		{
			intro3_state++;
			if (intro3_state > 4)
			{
				intro3_state = 0;
				intro3 = false;
				StartCoroutine_Auto(FadeOut(2f));
				object obj = RuntimeServices.Invoke(mov_controller, "GetComponent", new object[1] { "CharacterMotor" });
				RuntimeServices.SetProperty(obj, "canControl", true);
			}
		}
		// Same 5-page scheme for intro4.
		if (intro4 == flag && Input.GetKeyDown(KeyCode.Space))
		{
			intro4_state++;
			if (intro4_state > 4)
			{
				intro4_state = 0;
				intro4 = false;
				StartCoroutine_Auto(FadeOut(2f));
				object obj = RuntimeServices.Invoke(mov_controller, "GetComponent", new object[1] { "CharacterMotor" });
				RuntimeServices.SetProperty(obj, "canControl", true);
			}
		}
		// Same 5-page scheme for intro5.
		if (intro5 == flag && Input.GetKeyDown(KeyCode.Space))
		{
			intro5_state++;
			if (intro5_state > 4)
			{
				intro5_state = 0;
				intro5 = false;
				StartCoroutine_Auto(FadeOut(2f));
				object obj = RuntimeServices.Invoke(mov_controller, "GetComponent", new object[1] { "CharacterMotor" });
				RuntimeServices.SetProperty(obj, "canControl", true);
			}
		}
		// The phone message screens and the Tab hint are single pages. One Space press closes each
		// one, fades out over 2 seconds and gives back movement.
		if (phone_mov_noise == flag && Input.GetKeyDown(KeyCode.Space))
		{
			phone_mov_noise = false;
			StartCoroutine_Auto(FadeOut(2f));
			object obj = RuntimeServices.Invoke(mov_controller, "GetComponent", new object[1] { "CharacterMotor" });
			RuntimeServices.SetProperty(obj, "canControl", true);
		}
		if (phone_mov_silence == flag && Input.GetKeyDown(KeyCode.Space))
		{
			phone_mov_silence = false;
			StartCoroutine_Auto(FadeOut(2f));
			object obj = RuntimeServices.Invoke(mov_controller, "GetComponent", new object[1] { "CharacterMotor" });
			RuntimeServices.SetProperty(obj, "canControl", true);
		}
		if (plyr_select == flag && Input.GetKeyDown(KeyCode.Space))
		{
			plyr_select = false;
			StartCoroutine_Auto(FadeOut(2f));
			object obj = RuntimeServices.Invoke(mov_controller, "GetComponent", new object[1] { "CharacterMotor" });
			RuntimeServices.SetProperty(obj, "canControl", true);
		}
		// After 1.2 seconds, the phone screen that matches the current character opens. Only one
		// of the two char_state tests can match, so only one screen opens.
		if (start_phone_noise == flag)
		{
			st_noise_p += 1f * Time.deltaTime;
			if (st_noise_p >= 1.2f)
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
		// Same 1.2-second delay before the noise ending text. Movement and mouse look were already
		// turned off by the phonograph click.
		if (start_end_noise == flag)
		{
			ed_noise_p += 1f * Time.deltaTime;
			if (ed_noise_p >= 1.2f)
			{
				ed_noise_p = 0;
				ending_noise = true;
				start_end_noise = false;
			}
		}
		if (start_end_silence == flag)
		{
			ed_silence_p += 1f * Time.deltaTime;
			if (ed_silence_p >= 1.2f)
			{
				ed_silence_p = 0;
				ending_silence = true;
				start_end_silence = false;
			}
		}
		// The endings have 5 pages (0 to 4). The 5th press sets GameEnd, and OnGUI then shows the
		// session-over message.
		if (ending_noise == flag && Input.GetKeyDown(KeyCode.Space))
		{
			end_noise_state++;
			if (end_noise_state > 4)
			{
				end_noise_state = 0;
				ending_noise = false;
				GameEnd = true;
			}
		}
		if (ending_silence == flag && Input.GetKeyDown(KeyCode.Space))
		{
			end_silence_state++;
			if (end_silence_state > 4)
			{
				end_silence_state = 0;
				ending_silence = false;
				GameEnd = true;
			}
		}
		// True-ending path, traced: a Silence player clicks phone_noise while true_end is 0. Once
		// phone_points passes 1 second, true_end becomes 1 and the player is placed at the Noise
		// position as "Noise", with switching locked. Clicking phone_silence as Noise then sets
		// true_end 2 and raises phone_true_fade again, and after another second true_ending opens.
		if (phone_true_fade == flag)
		{
			phone_points += 1f * Time.deltaTime;
			if (true_end == 0)
			{
				// Unlike the Tab switch, this swap does not save the position into the marker.
				// Resetting phone_points here keeps the Noise branch below from passing in the
				// same frame after char_state has just become "Noise".
				if (char_state == "Silence" && phone_points > 1f)
				{
					true_end = 1;
					phone_points = 0;
					transform.position = GameObject.Find("_player_noise_pos").transform.position;
					transform.rotation = GameObject.Find("_player_noise_pos").transform.rotation;
					phone_true_fade = false;
					char_state = "Noise";
					StartCoroutine_Auto(FadeOut(2f));
					can_switch = false;
					object obj = RuntimeServices.Invoke(mov_controller, "GetComponent", new object[1] { "CharacterMotor" });
					RuntimeServices.SetProperty(obj, "canControl", true);
				}
				if (char_state == "Noise" && phone_points > 1f)
				{
					true_end = 1;
					phone_points = 0;
					transform.position = GameObject.Find("_player_silence_pos").transform.position;
					transform.rotation = GameObject.Find("_player_silence_pos").transform.rotation;
					phone_true_fade = false;
					char_state = "Silence";
					StartCoroutine_Auto(FadeOut(2f));
					can_switch = false;
					object obj = RuntimeServices.Invoke(mov_controller, "GetComponent", new object[1] { "CharacterMotor" });
					RuntimeServices.SetProperty(obj, "canControl", true);
				}
			}
			// phone_true_fade is not cleared on this path, so true_ending is set again each frame
			// until true_end moves past 2 at the end of the text.
			if (true_end == 2 && !GameEnd && phone_points > 1f)
			{
				true_ending = true;
			}
		}
		// OnGUI has 8 true-ending pages (0 to 7). The 8th press makes true_end_p 8 > 7, sets
		// true_end to 3 and ends the game.
		if (true_ending == flag && Input.GetKeyDown(KeyCode.Space))
		{
			true_end_p += 1;
			if (true_end_p > 7)
			{
				true_end = 3;
				true_end_p = 0;
				true_ending = false;
				GameEnd = true;
			}
		}
		// Casts a ray from the main camera through the fixed screen pixel (300, 300). Only hits on
		// objects tagged "Info" are used.
		Ray ray = Camera.main.ScreenPointToRay(new Vector3(300, 300, 0));
		RaycastHit hitInfo = default(RaycastHit);
		if (Physics.Raycast(ray, out hitInfo) && hitInfo.transform.tag == "Info")
		{
			var hitPosition = hitInfo.transform.position;
			var playerPosition = transform.position;
			var distance = Vector3.Distance(hitPosition, playerPosition);
			// The scr_info component supplies obj_range, obj_name and obj_info. range is untyped,
			// so the distance test runs through the runtime's op_LessThanOrEqual.
			var info = hitInfo.transform.GetComponent("scr_info");
			var range = UnityRuntimeServices.GetProperty(info, "obj_range");
			// The object counts only within its obj_range and while the overlay is clear.
			// Otherwise the else branch below clears both texts.
			if ((bool)hitInfo.transform && RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", distance, range)) && transform.Find("MainCamera/fx_camera/fx_black").renderer.material.color.a == 0f)
			{
				var nameInfo = hitInfo.transform.GetComponent("scr_info");
				var objName = UnityRuntimeServices.GetProperty(nameInfo, "obj_name");
				// A non-string obj_name is coerced to a string first, so the cast that follows
				// does not throw.
				if (!(objName is string))
				{
					objName = RuntimeServices.Coerce(objName, typeof(string));
				}
				g_info = (string)objName;
				// story follows the right button: it is set while the button is held and cleared
				// on the first frame after release.
				if (Input.GetMouseButton(1))
				{
					var storyInfo = hitInfo.transform.GetComponent("scr_info");
					var objInfo = UnityRuntimeServices.GetProperty(storyInfo, "obj_info");
					if (!(objInfo is string))
					{
						objInfo = RuntimeServices.Coerce(objInfo, typeof(string));
					}
					story = (string)objInfo;
				}
				else
				{
					story = string.Empty;
				}
				// Left-click actions are chosen by the hit object's name. Each name test is a
				// separate if.
				if (Input.GetMouseButtonDown(0))
				{
					// On phone_noise, a Noise player gets the phone message. A Silence player gets
					// the first or second step of the true-ending path, chosen by true_end.
					if (hitInfo.transform.name == "phone_noise")
					{
						if (char_state == "Noise")
						{
							StartCoroutine_Auto(FadeIn(1f));
							object obj = RuntimeServices.Invoke(mov_controller, "GetComponent", new object[1] { "CharacterMotor" });
							RuntimeServices.SetProperty(obj, "canControl", false);
							start_phone_noise = true;
						}
						// First step of the true-ending path. It starts the silence phone sound
						// and the phone fade that Update turns into a character swap after 1
						// second.
						if (char_state == "Silence" && true_end == 0)
						{
							StartCoroutine_Auto(FadeIn(1f));
							phone_true_fade = true;
							object obj = RuntimeServices.Invoke(mov_controller, "GetComponent", new object[1] { "CharacterMotor" });
							RuntimeServices.SetProperty(obj, "canControl", false);
							((AudioSource)GameObject.Find("_phone_silence").GetComponent(typeof(AudioSource))).Play();
						}
						// Second step, reached as Silence with true_end 1, which means the path
						// began on phone_silence as Noise. It sets is_silence on the phonograph,
						// turns the park ambience back on, stops both phone sounds and starts the
						// final phone fade.
						if (char_state == "Silence" && true_end == 1)
						{
							StartCoroutine_Auto(FadeIn(1f));
							true_end = 2;
							RuntimeServices.SetProperty(GameObject.Find("phonograph").GetComponent("scr_phonograph"), "is_silence", true);
							RuntimeServices.SetProperty(GameObject.Find("snd_park_amb").GetComponent("scr_park_snd_switch"), "sound_off", false);
							RuntimeServices.SetProperty(GameObject.Find("snd_park_amb").GetComponent("scr_park_snd_switch"), "sound_on", true);
							phone_true_fade = true;
							object obj = RuntimeServices.Invoke(mov_controller, "GetComponent", new object[1] { "CharacterMotor" });
							RuntimeServices.SetProperty(obj, "canControl", false);
							((AudioSource)GameObject.Find("_phone_noise").GetComponent(typeof(AudioSource))).Stop();
							((AudioSource)GameObject.Find("_phone_silence").GetComponent(typeof(AudioSource))).Stop();
						}
					}
					// phone_silence mirrors phone_noise with the two characters swapped.
					if (hitInfo.transform.name == "phone_silence")
					{
						if (char_state == "Silence")
						{
							StartCoroutine_Auto(FadeIn(1f));
							object obj = RuntimeServices.Invoke(mov_controller, "GetComponent", new object[1] { "CharacterMotor" });
							RuntimeServices.SetProperty(obj, "canControl", false);
							start_phone_noise = true;
						}
						if (char_state == "Noise" && true_end == 0)
						{
							StartCoroutine_Auto(FadeIn(1f));
							phone_true_fade = true;
							object obj = RuntimeServices.Invoke(mov_controller, "GetComponent", new object[1] { "CharacterMotor" });
							RuntimeServices.SetProperty(obj, "canControl", false);
							((AudioSource)GameObject.Find("_phone_noise").GetComponent(typeof(AudioSource))).Play();
						}
						if (char_state == "Noise" && true_end == 1)
						{
							StartCoroutine_Auto(FadeIn(1f));
							true_end = 2;
							RuntimeServices.SetProperty(GameObject.Find("phonograph").GetComponent("scr_phonograph"), "is_silence", true);
							RuntimeServices.SetProperty(GameObject.Find("snd_park_amb").GetComponent("scr_park_snd_switch"), "sound_off", false);
							RuntimeServices.SetProperty(GameObject.Find("snd_park_amb").GetComponent("scr_park_snd_switch"), "sound_on", true);
							phone_true_fade = true;
							object obj = RuntimeServices.Invoke(mov_controller, "GetComponent", new object[1] { "CharacterMotor" });
							RuntimeServices.SetProperty(obj, "canControl", false);
							((AudioSource)GameObject.Find("_phone_noise").GetComponent(typeof(AudioSource))).Stop();
							((AudioSource)GameObject.Find("_phone_silence").GetComponent(typeof(AudioSource))).Stop();
						}
					}
					// A phonograph click always fades to black, and the ending that follows
					// belongs to the other character. As Noise it sets is_silence and queues the
					// silence ending; as Silence it sets is_noise and queues the noise ending.
					// Both also turn off mouse look on the camera and the body and stop both phone
					// sounds.
					if (hitInfo.transform.name == "phonograph")
					{
						StartCoroutine_Auto(FadeIn(1f));
						if (char_state == "Noise")
						{
							object obj = RuntimeServices.Invoke(mov_controller, "GetComponent", new object[1] { "CharacterMotor" });
							RuntimeServices.SetProperty(obj, "canControl", false);
							RuntimeServices.SetProperty(GameObject.Find("phonograph").GetComponent("scr_phonograph"), "is_silence", true);
							start_end_silence = true;
							object obj2 = transform.Find("MainCamera").GetComponent("MouseLook");
							RuntimeServices.SetProperty(obj2, "enabled", false);
							object obj3 = GetComponent("MouseLook");
							RuntimeServices.SetProperty(obj3, "enabled", false);
							((AudioSource)GameObject.Find("_phone_noise").GetComponent(typeof(AudioSource))).Stop();
							((AudioSource)GameObject.Find("_phone_silence").GetComponent(typeof(AudioSource))).Stop();
						}
						if (char_state == "Silence")
						{
							object obj = RuntimeServices.Invoke(mov_controller, "GetComponent", new object[1] { "CharacterMotor" });
							RuntimeServices.SetProperty(obj, "canControl", false);
							RuntimeServices.SetProperty(GameObject.Find("phonograph").GetComponent("scr_phonograph"), "is_noise", true);
							start_end_noise = true;
							object obj4 = transform.Find("MainCamera").GetComponent("MouseLook");
							RuntimeServices.SetProperty(obj4, "enabled", false);
							object obj5 = GetComponent("MouseLook");
							RuntimeServices.SetProperty(obj5, "enabled", false);
							((AudioSource)GameObject.Find("_phone_noise").GetComponent(typeof(AudioSource))).Stop();
							((AudioSource)GameObject.Find("_phone_silence").GetComponent(typeof(AudioSource))).Stop();
						}
					}
					// bed1 sets a dark blue ambient light and sends ZeroCube up from _level_core.
					// It then lifts the player to y = 50 and sends BlueCube. DontRequireReceiver
					// means no error is raised when nothing handles a message.
					if (hitInfo.transform.name == "bed1")
					{
						RenderSettings.ambientLight = new Color(0f, 0f, 0.35f, 0f);
						GameObject.Find("_level_core").SendMessageUpwards("ZeroCube", SendMessageOptions.DontRequireReceiver);
						float num = 50f;
						// Vector3 is a value type, so the position is copied, edited and assigned
						// back; the height change only takes effect through that assignment.
						Vector3 position = transform.position;
						position.y = num;
						transform.position = position;
						GameObject.Find("_level_core").SendMessageUpwards("BlueCube", SendMessageOptions.DontRequireReceiver);
					}
					// The mailbox, car_untrue and car_true clicks all send "Dialog" to the hit
					// object and its parents, and no receiver is required.
					if (hitInfo.transform.name == "mailbox")
					{
						hitInfo.transform.SendMessageUpwards("Dialog", SendMessageOptions.DontRequireReceiver);
					}
					if (hitInfo.transform.name == "car_untrue")
					{
						hitInfo.transform.SendMessageUpwards("Dialog", SendMessageOptions.DontRequireReceiver);
					}
					if (hitInfo.transform.name == "car_true")
					{
						hitInfo.transform.SendMessageUpwards("Dialog", SendMessageOptions.DontRequireReceiver);
					}
				}
			}
			else
			{
				// Out of range or during a fade: both texts are cleared so OnGUI stops drawing the
				// info HUD.
				story = string.Empty;
				g_info = string.Empty;
			}
		}
		else
		{
			// Nothing tagged "Info" is under the ray, so both texts are cleared.
			g_info = string.Empty;
			story = string.Empty;
		}
		// The cursor is relocked every frame, so an unlock made elsewhere lasts until the next
		// Update at most.
		Screen.lockCursor = true;
		// R reloads the "scene" level at any moment, including during text screens and fades.
		if (Input.GetKey(KeyCode.R))
		{
			Application.LoadLevel("scene");
		}
	}

	/// <summary>
	/// Snaps the overlay alpha to 0 and raises it toward 1 over fadeLength seconds. Example: with
	/// fadeLength 1, alpha is 0.25 after 0.25 seconds. It ends by setting alpha to exactly 1, which
	/// the OnGUI Space hint compares against.
	/// </summary>
	public virtual System.Collections.IEnumerator FadeIn(float fadeLength)
	{
		Transform black_scr = transform.Find("MainCamera/fx_camera/fx_black");
		Color color = black_scr.renderer.material.color;
		color.a = 0f;
		black_scr.renderer.material.color = color;
		float time = 0f;
		while (time < fadeLength)
		{
			time += Time.deltaTime;
			color = black_scr.renderer.material.color;
			color.a = Mathf.InverseLerp(0f, fadeLength, time);
			black_scr.renderer.material.color = color;
			yield return null;
		}
		color = black_scr.renderer.material.color;
		color.a = 1f;
		black_scr.renderer.material.color = color;
		yield return null;
	}

	/// <summary>
	/// Snaps the overlay alpha to 1 and lowers it. InverseLerp(fadeLength, 0, time) gives 1 -
	/// time/fadeLength, so with length 2 the alpha is 0.75 after 0.5 seconds. Ending at exactly 0
	/// reopens the Escape, Tab and info checks that need alpha == 0.
	/// </summary>
	public virtual System.Collections.IEnumerator FadeOut(float fadeLength)
	{
		Transform black_scr = transform.Find("MainCamera/fx_camera/fx_black");
		Color color = black_scr.renderer.material.color;
		color.a = 1f;
		black_scr.renderer.material.color = color;
		float time = 0f;
		while (time < fadeLength)
		{
			time += Time.deltaTime;
			color = black_scr.renderer.material.color;
			color.a = Mathf.InverseLerp(fadeLength, 0f, time);
			black_scr.renderer.material.color = color;
			yield return null;
		}
		color = black_scr.renderer.material.color;
		color.a = 0f;
		black_scr.renderer.material.color = color;
		yield return null;
	}

	/// <summary>
	/// Draws in fixed 800x600 coordinates. The skin must be set first because style arguments given
	/// as strings are looked up in GUI.skin. Every raised flag draws its own window, so overlapping
	/// flags draw on top of each other.
	/// </summary>
	public virtual void OnGUI()
	{
		bool flag = true;
		GUI.skin = gSkin;
		if (true_ending == flag)
		{
			GUI.DrawTexture(new Rect(0f, 0f, 800f, 600f), gui_text_window);
			// Page k of the true ending appears once true_end_p >= k, so the 8 pages match
			// Update's limit of 7.
			if (true_end_p >= 0f)
			{
				GUI.Label(new Rect(20f, 20f, 750f, 600f), "Так будет лучше.", "middle");
			}
			if (true_end_p >= 1f)
			{
				GUI.Label(new Rect(20f, 45f, 750f, 600f), "\n\nС трудностями легче справляться, когда есть человек, который поддерживает тебя.", "middle");
			}
			if (true_end_p >= 2f)
			{
				GUI.Label(new Rect(20f, 145f, 750f, 600f), "-Я буду говорить для тебя.", "text2");
			}
			if (true_end_p >= 3f)
			{
				GUI.Label(new Rect(20f, 185f, 750f, 600f), "-Я буду молчать для тебя.", "text1");
			}
			if (true_end_p >= 4f)
			{
				GUI.Label(new Rect(20f, 245f, 750f, 600f), "Возможно, когда-нибудь я научусь бороться с недугом.", "middle");
			}
			if (true_end_p >= 5f)
			{
				GUI.Label(new Rect(20f, 295f, 750f, 600f), "Когда-нибудь я смогу жить в тишине.", "text1");
			}
			if (true_end_p >= 6f)
			{
				GUI.Label(new Rect(20f, 335f, 750f, 600f), "Когда-нибудь я смогу спокойно переносить шум.", "text2");
			}
			if (true_end_p >= 7f)
			{
				GUI.Label(new Rect(20f, 480f, 750f, 600f), "Удачи.", "luck");
			}
			// The blinking Space hint is drawn only while the blink is on and the overlay alpha is
			// exactly 1.
			if (k_spacebar_flash == 1 && transform.Find("MainCamera/fx_camera/fx_black").renderer.material.color.a == 1f)
			{
				GUI.DrawTexture(new Rect(650f, 550f, 125f, 40f), gui_spacebar);
			}
		}
		// 8 intro paragraphs, matching Update closing the intro after intro_state passes 7.
		if (intro == flag)
		{
			GUI.DrawTexture(new Rect(0f, 0f, 800f, 600f), gui_text_window);
			if (intro_state >= 0)
			{
				GUI.Label(new Rect(20f, 20f, 750f, 600f), "\"Пожалуй, лучше всего делать записи изо дня в день. Вести дневник, чтобы докопаться до сути. Не упускать оттенков, мелких фактов, даже если кажется, что они несущественны, и, главное, привести их в систему...\"", "text1");
			}
			if (intro_state >= 1)
			{
				GUI.Label(new Rect(20f, 55f, 750f, 600f), "\n\nТакими словами я начал вести дневник, надеясь, что подробный разбор всего того, что со мной происходит, поможет мне избавиться от недуга.", "text1");
			}
			if (intro_state >= 2)
			{
				GUI.Label(new Rect(20f, 125f, 750f, 600f), "Увы, тщательный анализ всего случившегося не пролил света на те странные события, что происходят со мной. Эти состояния проявляются с завидной непостоянностью, и я не могу предугадать, когда со мной случится приступ.", "text1");
			}
			if (intro_state >= 3)
			{
				GUI.Label(new Rect(20f, 185f, 750f, 600f), "Только когда все начинается, я сразу понимаю, что приходит Тошнота. И от нее уже никак не избавиться.", "text1");
			}
			if (intro_state >= 4)
			{
				GUI.Label(new Rect(20f, 225f, 750f, 600f), "После первого приступа я не выходил из дома. За все это время я не смог выделить тех событий, которые несут за собой Тошноту. Возможно, постоянный страх и ожидание влияют на меня?", "text1");
			}
			if (intro_state >= 5)
			{
				GUI.Label(new Rect(20f, 275f, 750f, 600f), "Поэтому я выбрался из своей квартиры в парк неподалеку. Я посещал его и ранее, но это место мне не очень знакомо. Я надеялся, что присутствие людей, а также легкий вечерний дождь успокоят меня.", "text1");
			}
			if (intro_state >= 6)
			{
				GUI.Label(new Rect(20f, 320f, 750f, 600f), "Однако я ошибался. Стоит мне лишь оглянуться - Тошнота уже завладела мной! Нет ни людей, ни дождя, ни птиц - нет ничего. Есть только тишина, которая убивает меня.", "text1");
			}
			if (intro_state >= 7)
			{
				GUI.Label(new Rect(20f, 380f, 750f, 600f), "Я не знаю, что со мной происходит сейчас в настоящем. Возможно я в приступе эпилепсии дергаюсь на холодном асфальте, и меня окружила толпа людей, возможно я, как безумец, со ртом, полным пеной, несусь по парку. Может быть я просто сижу на этой холодной скамейке и гляжу в одну точку, не привлекая к себе излишнего внимания. Я не знаю. Я знаю лишь то, что мне нужно выбираться.", "text1");
			}
			if (k_spacebar_flash == 1 && transform.Find("MainCamera/fx_camera/fx_black").renderer.material.color.a == 1f)
			{
				GUI.DrawTexture(new Rect(650f, 550f, 125f, 40f), gui_spacebar);
			}
		}
		// 8 paragraphs for intro2, matching its limit of 7 in Update.
		if (intro2 == flag)
		{
			GUI.DrawTexture(new Rect(0f, 0f, 800f, 600f), gui_text_window);
			if (intro2_state >= 0)
			{
				GUI.Label(new Rect(20f, 20f, 750f, 600f), "Тишина. Это то единственное, что мне нужно от жизни. Тишина успокаивает и сосредотачивает. Тишина - это жизнь. Вернее, тишина - это отсутствие смерти.", "text2");
			}
			if (intro2_state >= 1)
			{
				GUI.Label(new Rect(20f, 55f, 750f, 600f), "\n\nЗвук, рождаясь, тут же погибает. Какой-то - медленее, какой-то - быстрее, но без сомнения - любому звуку рано или поздно приходит конец.", "text2");
			}
			if (intro2_state >= 2)
			{
				GUI.Label(new Rect(20f, 145f, 750f, 600f), "Музыка - это война, в которой погибают мириады звуков. Что может быть страшнее музыки?", "text2");
			}
			if (intro2_state >= 3)
			{
				GUI.Label(new Rect(20f, 185f, 750f, 600f), "В этом парке я всегда нахожу тишину. Но не сейчас. Эта ненавистная музыка снова преследует меня. Где бы я ни находился - эта музыка играет везде.", "text2");
			}
			if (intro2_state >= 4)
			{
				GUI.Label(new Rect(20f, 245f, 750f, 600f), "Этот голос. Эта мелодия. Эти звуки.", "text4");
			}
			if (intro2_state >= 5)
			{
				GUI.Label(new Rect(20f, 275f, 750f, 600f), "Я не могу вечно убегать от этой музыки. Достаточно! Я найду и уничтожу источник этих проклятых звуков. Шум в моей голове не дает мне сосредоточиться, из-за него я снова впал в это состояние.", "text2");
			}
			if (intro2_state >= 6)
			{
				GUI.Label(new Rect(20f, 335f, 750f, 600f), "Теперь в этом парке есть только музыка и я. И остаться должен кто-то один.", "text2");
			}
			if (intro2_state >= 7)
			{
				GUI.Label(new Rect(20f, 380f, 750f, 600f), "Я быстро найду источник по его звуку.\nИ тогда, наконец, я смогу слушать тишину.", "text4");
			}
			if (k_spacebar_flash == 1 && transform.Find("MainCamera/fx_camera/fx_black").renderer.material.color.a == 1f)
			{
				GUI.DrawTexture(new Rect(650f, 550f, 125f, 40f), gui_spacebar);
			}
		}
		// 5 paragraphs, matching intro3's limit of 4 in Update.
		if (intro3 == flag)
		{
			GUI.DrawTexture(new Rect(0f, 0f, 800f, 600f), gui_text_window);
			if (intro3_state >= 0)
			{
				GUI.Label(new Rect(20f, 20f, 750f, 600f), "Я слышу музыку. Эти чарующие звуки - они вырывают меня из состояния Тошноты!", "text1");
			}
			if (intro3_state >= 1)
			{
				GUI.Label(new Rect(20f, 55f, 750f, 600f), "\n\nВ этих звуках сокрыта идеальная гармония. Сейчас здесь только я, Тошнота, и Музыка. Я должен узнать, откуда играет эта музыка. Я должен заполучить эту музыку себе!", "text1");
			}
			if (intro3_state >= 2)
			{
				GUI.Label(new Rect(20f, 135f, 750f, 600f), "Этот мир исчезает. Мир существования исчезает. Я нахожусь внутри музыки, где ничто, кроме звуков, не существует! Это ли не идеал жизни?", "text1");
			}
			if (intro3_state >= 3)
			{
				GUI.Label(new Rect(20f, 195f, 750f, 600f), "Но эти звуки еще так тихи и робки.", "text3");
			}
			if (intro3_state >= 4)
			{
				GUI.Label(new Rect(20f, 225f, 750f, 600f), "Вперед. Вперед, подальше от проклятой тишины. Я чувствую, что могу слышать, как набухают корни этих деревьев, как глубоко в земле копошатся черви - еще немного, и я не выдержу.", "text1");
			}
			if (k_spacebar_flash == 1 && transform.Find("MainCamera/fx_camera/fx_black").renderer.material.color.a == 1f)
			{
				GUI.DrawTexture(new Rect(650f, 550f, 125f, 40f), gui_spacebar);
			}
		}
		if (intro4 == flag)
		{
			GUI.DrawTexture(new Rect(0f, 0f, 800f, 600f), gui_text_window);
			if (intro4_state >= 0)
			{
				GUI.Label(new Rect(20f, 20f, 750f, 600f), "Совсем рядом.", "text2");
			}
			if (intro4_state >= 1)
			{
				GUI.Label(new Rect(20f, 55f, 750f, 600f), "\n\nЭта музыка лишняя. Она лишь увеличивает количество существующего.", "text4");
			}
			if (intro4_state >= 2)
			{
				GUI.Label(new Rect(20f, 165f, 750f, 600f), "Чем ближе я подхожу к источнику звука, тем хуже мне становится. Я слышу в этих звуках все - урчание чьего-то живота, плач, крик, черную ругань.", "text2");
			}
			if (intro4_state >= 3)
			{
				GUI.Label(new Rect(20f, 210f, 750f, 600f), "Один звук ничем не отличается от другого. Каждый - лишнее существование. Взрыв, выстрел, свист пули, плеск воды, пение птиц...", "text2");
			}
			if (intro4_state >= 4)
			{
				GUI.Label(new Rect(20f, 245f, 750f, 600f), "Пришло время покончить с этим.", "text4");
			}
			if (k_spacebar_flash == 1 && transform.Find("MainCamera/fx_camera/fx_black").renderer.material.color.a == 1f)
			{
				GUI.DrawTexture(new Rect(650f, 550f, 125f, 40f), gui_spacebar);
			}
		}
		if (intro5 == flag)
		{
			GUI.DrawTexture(new Rect(0f, 0f, 800f, 600f), gui_text_window);
			if (intro5_state >= 0)
			{
				GUI.Label(new Rect(20f, 20f, 750f, 600f), "Звук все ближе, он уже достаточно громкий.", "text3");
			}
			if (intro5_state >= 1)
			{
				GUI.Label(new Rect(20f, 55f, 750f, 600f), "\n\nЭта музыка прекрасна. Мир несовершенен, но эти звуки - самая совершенная и гармоничная его часть.", "text1");
			}
			if (intro5_state >= 2)
			{
				GUI.Label(new Rect(20f, 145f, 750f, 600f), "Чем ближе я подхожу к источнику звука, тем легче мне становится. Эти звуки заглушают тяжелые мысли.", "text1");
			}
			if (intro5_state >= 3)
			{
				GUI.Label(new Rect(20f, 185f, 750f, 600f), "Еще немного этого Голоса, еще немного Мелодии - и Тошнота пройдет.", "text3");
			}
			if (intro5_state >= 4)
			{
				GUI.Label(new Rect(20f, 245f, 750f, 600f), "Совсем рядом. Я иду.", "text1");
			}
			if (k_spacebar_flash == 1 && transform.Find("MainCamera/fx_camera/fx_black").renderer.material.color.a == 1f)
			{
				GUI.DrawTexture(new Rect(650f, 550f, 125f, 40f), gui_spacebar);
			}
		}
		// 5 paragraphs for each ending, matching the limit of 4 in Update.
		if (ending_silence == flag)
		{
			GUI.DrawTexture(new Rect(0f, 0f, 800f, 600f), gui_text_window);
			if (end_silence_state >= 0)
			{
				GUI.Label(new Rect(20f, 20f, 750f, 600f), "Тишина поглотила все.", "text3");
			}
			if (end_silence_state >= 1)
			{
				GUI.Label(new Rect(20f, 55f, 750f, 600f), "\n\nИз этой тишины приходят страшные звуки.", "text1");
			}
			if (end_silence_state >= 2)
			{
				GUI.Label(new Rect(20f, 145f, 750f, 600f), "Кровь течет по жилам. Черви разъедают гниющую плоть. Деревья высасывают соки из земли.", "text1");
			}
			if (end_silence_state >= 3)
			{
				GUI.Label(new Rect(20f, 185f, 750f, 600f), "Растения своими ветвями, листьями, побегами и корнями опутывают города. На полях вместо колосьев пшеницы вырастают костлявые руки, жадно тянущиеся к солнцу. Пальцы превратились в личинки, белые и толстые, они тихонько шевелятся. Все это издает звуки, множество звуков, от которых стынет кровь.", "text1");
			}
			if (end_silence_state >= 4)
			{
				GUI.Label(new Rect(20f, 360f, 750f, 600f), "Мне нужно забыться, или я сойду с ума.", "text3");
			}
			if (k_spacebar_flash == 1 && transform.Find("MainCamera/fx_camera/fx_black").renderer.material.color.a == 1f)
			{
				GUI.DrawTexture(new Rect(650f, 550f, 125f, 40f), gui_spacebar);
			}
		}
		if (ending_noise == flag)
		{
			GUI.DrawTexture(new Rect(0f, 0f, 800f, 600f), gui_text_window);
			if (end_noise_state >= 0)
			{
				GUI.Label(new Rect(20f, 20f, 750f, 600f), "Эта музыка не прекращается.", "text4");
			}
			if (end_noise_state >= 1)
			{
				GUI.Label(new Rect(20f, 55f, 750f, 600f), "\n\nСнова и снова этот Голос начинает петь эту песню, и нет в мире более ничего кроме Музыки.", "text2");
			}
			if (end_noise_state >= 2)
			{
				GUI.Label(new Rect(20f, 145f, 750f, 600f), "Я не могу более противиться.", "text2");
			}
			if (end_noise_state >= 3)
			{
				GUI.Label(new Rect(20f, 185f, 750f, 600f), "Я растворяюсь в этой музыке без остатка.", "text4");
			}
			if (end_noise_state >= 4)
			{
				GUI.Label(new Rect(20f, 360f, 750f, 600f), "Мне нужно забыться, или я сойду с ума.", "text4");
			}
			if (k_spacebar_flash == 1 && transform.Find("MainCamera/fx_camera/fx_black").renderer.material.color.a == 1f)
			{
				GUI.DrawTexture(new Rect(650f, 550f, 125f, 40f), gui_spacebar);
			}
		}
		// Single-page screens have no counter and always draw their full text.
		if (plyr_select == flag)
		{
			GUI.DrawTexture(new Rect(0f, 0f, 800f, 600f), gui_text_window);
			GUI.Label(new Rect(20f, 180f, 750f, 600f), "Используйте клавишу [Tab] для переключения между персонажами.", "text5");
			if (k_spacebar_flash == 1 && transform.Find("MainCamera/fx_camera/fx_black").renderer.material.color.a == 1f)
			{
				GUI.DrawTexture(new Rect(650f, 550f, 125f, 40f), gui_spacebar);
			}
		}
		if (phone_mov_noise == flag)
		{
			GUI.DrawTexture(new Rect(0f, 0f, 800f, 600f), gui_text_window);
			GUI.Label(new Rect(20f, 180f, 750f, 600f), "Я беру трубку и подношу к уху. Из нее доносится какой-то невнятный шум, гудки, обрывки голосов...", "text5");
			if (k_spacebar_flash == 1 && transform.Find("MainCamera/fx_camera/fx_black").renderer.material.color.a == 1f)
			{
				GUI.DrawTexture(new Rect(650f, 550f, 125f, 40f), gui_spacebar);
			}
		}
		// The end state draws only labels, with no window texture.
		if (GameEnd == flag)
		{
			GUI.Label(new Rect(0f, 250f, 800f, 600f), "Игровой сеанс завершен", "luck");
			GUI.Label(new Rect(0f, 520f, 800f, 600f), "Нажмите Esc для выхода в главное меню", "middle");
		}
		if (phone_mov_silence == flag)
		{
			GUI.DrawTexture(new Rect(0f, 0f, 800f, 600f), gui_text_window);
			GUI.Label(new Rect(20f, 180f, 750f, 600f), "Я беру трубку и подношу к уху.\nТишина. Абсолютно никаких звуков. Кажется, будто эта трубка поглощает все звуки извне...", "text5");
			if (k_spacebar_flash == 1 && transform.Find("MainCamera/fx_camera/fx_black").renderer.material.color.a == 1f)
			{
				GUI.DrawTexture(new Rect(650f, 550f, 125f, 40f), gui_spacebar);
			}
		}
		// The info HUD uses a full-screen cursor texture, the story text at (300, 300) and the
		// object name below it.
		if (g_info != string.Empty)
		{
			GUI.DrawTexture(new Rect(0f, 0f, 800f, 600f), gui_cursor);
			GUI.Label(new Rect(300f, 300f, 300f, 100f), story, "text1");
			GUI.Label(new Rect(0f, 300f, 800f, 600f), g_info, "hud_text");
		}
		// The quit prompt uses the same overlay test as the Escape toggle, so it hides during
		// fades.
		if (to_quit == flag && transform.Find("MainCamera/fx_camera/fx_black").renderer.material.color.a == 0f)
		{
			GUI.Label(new Rect(0f, 40f, 800f, 100f), "Вы уверены, что хотите выйти?" + "\nF1  - выход" + "\nEsc - возврат", "text3");
		}
	}
}
