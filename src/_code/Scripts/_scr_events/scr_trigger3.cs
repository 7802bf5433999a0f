using Boo.Lang;
using Boo.Lang.Runtime;
using System.Runtime.CompilerServices;
using System;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public class scr_trigger3 : MonoBehaviour {
	public float countdown;
	public scr_trigger3() {
	}
	public virtual void OnTriggerEnter(Collider other) {
		if (((UnityEngine.Object)other).name != "Player") return;
		GameObject.Find("_player_silence_pos").transform.position = ((Component)other).transform.position;
		GameObject.Find("_player_silence_pos").transform.rotation = ((Component)other).transform.rotation;
		RuntimeServices.SetProperty(RuntimeServices.Invoke(UnityRuntimeServices.GetProperty(((Component)other).GetComponent("scr_player"), "mov_controller"), "GetComponent", new object[] {
			"CharacterMotor"
		}), "canControl", false);
		UnityRuntimeServices.Invoke(((Component)other).GetComponent("scr_player"), "FadeIn", new object[] {
			1f
		}, typeof(MonoBehaviour));
	}
	public virtual void OnTriggerStay(Collider other) {
		if (((UnityEngine.Object)other).name == "Player") {
			countdown += 1f * Time.deltaTime;
			if (countdown >= 3) {
				RuntimeServices.SetProperty(((Component)other).GetComponent("scr_player"), "char_state", "Noise");
				RuntimeServices.SetProperty(RuntimeServices.Invoke(UnityRuntimeServices.GetProperty(((Component)other).GetComponent("scr_player"), "mov_controller"), "GetComponent", new object[] {
					"CharacterMotor"
				}), "canControl", true);
				RuntimeServices.SetProperty(((Component)other).GetComponent("scr_player"), "intro4", true);
				((Component)other).transform.position = GameObject.Find("_player_noise_pos").transform.position;
				((Component)other).transform.rotation = GameObject.Find("_player_noise_pos").transform.rotation;
				UnityRuntimeServices.Invoke(((Component)other).GetComponent("scr_player"), "FadeOut", new object[] {
					1f
				}, typeof(MonoBehaviour));
				UnityEngine.Object.Destroy(((Component)this).gameObject);
			}
		}
	}
	public virtual void Main() {
	}
}
