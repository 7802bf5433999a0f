/*
 * Fades a random texture in from transparent, then loads scene_to_go one second after full
 * opacity; on scene_gaminator_logo any key jumps to scene_main_menu.
 */
using System.Collections;
using System;
using UnityEngine;

[Serializable]
public class scr_splashscreen : MonoBehaviour {
	public Texture2D[] txt_dots;
	public string scene_to_go = string.Empty;
	public virtual void Start() {
		// Integer Random.Range excludes the upper bound, so every txt_dots entry can be picked.
		renderer.material.SetTexture("_MainTex", txt_dots[UnityEngine.Random.Range(0, txt_dots.Length)]);
		Color color = renderer.material.color;
		color.a = 0;
		renderer.material.color = color;
	}
	public virtual void Update() {
		if (Application.loadedLevelName == "scene_gaminator_logo" && Input.anyKey) {
			Application.LoadLevel("scene_main_menu");
		}
		Color color = renderer.material.color;
		// At 0.15 alpha per second, the fade from zero to full takes about 6.7 seconds.
		color.a += 0.15f * Time.deltaTime;
		renderer.material.color = color;
		if (renderer.material.color.a > 1f) {
			color.a = 1f;
			renderer.material.color = color;
			StartCoroutine_Auto(EndSplashScreen());
		}
	}
	public virtual IEnumerator EndSplashScreen() {
		yield return new WaitForSeconds(1);
		Application.LoadLevel(scene_to_go);
	}
	public virtual void Main() {
	}
}
