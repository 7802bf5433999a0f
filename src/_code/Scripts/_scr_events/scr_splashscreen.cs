using Boo.Lang;
using System.Collections;
using System.Runtime.CompilerServices;
using System;
using System.Collections.Generic;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public class scr_splashscreen : MonoBehaviour {
	public Texture2D[] txt_dots;
	public string scene_to_go;
	public scr_splashscreen() {
		scene_to_go = string.Empty;
	}
	public virtual void Start() {
		Texture2D text1 = txt_dots[UnityEngine.Random.Range(0, txt_dots.Length)];
		((Component)this).renderer.material.SetTexture("_MainTex", text1);
		Color color0 = ((Component)this).renderer.material.color;
		color0.a = 0;
		((Component)this).renderer.material.color = color0;
	}
	public virtual void Update() {
		if (Application.loadedLevelName == "scene_gaminator_logo" && Input.anyKey) {
			Application.LoadLevel("scene_main_menu");
		}
		float a0 = ((Component)this).renderer.material.color.a + 0.15f * Time.deltaTime;
		Color color11 = ((Component)this).renderer.material.color;
		color11.a = a0;
		((Component)this).renderer.material.color = color11;
		if (!(((Component)this).renderer.material.color.a <= 1f)) {
			float a1 = 1f;
			Color color1 = ((Component)this).renderer.material.color;
			color1.a = a1;
			((Component)this).renderer.material.color = color1;
			StartCoroutine_Auto(EndSplashScreen());
		}
	}
	public virtual IEnumerator EndSplashScreen() {
		yield return new WaitForSeconds((float)1);
		Application.LoadLevel(scene_to_go);
	}
	public virtual void Main() {
	}
}
