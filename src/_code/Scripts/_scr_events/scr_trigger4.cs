/*
 * Reacts only to an object named Player. On entry it saves the player's pose at _player_noise_pos,
 * disables CharacterMotor control and calls FadeIn(1) on scr_player. After three seconds inside,
 * it sets char_state to Silence and intro5, returns the player to the pose saved at
 * _player_silence_pos and destroys itself.
 */
using Boo.Lang.Runtime;
using System;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public class scr_trigger4 : MonoBehaviour {
	public float countdown;
	public virtual void OnTriggerEnter(Collider other) {
		if (other.name != "Player") return;
		GameObject.Find("_player_noise_pos").transform.position = other.transform.position;
		GameObject.Find("_player_noise_pos").transform.rotation = other.transform.rotation;
		RuntimeServices.SetProperty(RuntimeServices.Invoke(UnityRuntimeServices.GetProperty(other.GetComponent("scr_player"), "mov_controller"), "GetComponent", new object[] {
			"CharacterMotor"
		}), "canControl", false);
		UnityRuntimeServices.Invoke(other.GetComponent("scr_player"), "FadeIn", new object[] {
			1f
		}, typeof(MonoBehaviour));
	}
	public virtual void OnTriggerStay(Collider other) {
		if (other.name == "Player") {
			// Scaled by frame time, so the threshold is in seconds whatever the frame rate.
			countdown += 1f * Time.deltaTime;
			if (countdown >= 3) {
				RuntimeServices.SetProperty(other.GetComponent("scr_player"), "char_state", "Silence");
				RuntimeServices.SetProperty(other.GetComponent("scr_player"), "intro5", true);
				other.transform.position = GameObject.Find("_player_silence_pos").transform.position;
				other.transform.rotation = GameObject.Find("_player_silence_pos").transform.rotation;
				Destroy(gameObject);
			}
		}
	}
	public virtual void Main() {
	}
}
