using Boo.Lang;
using System.Runtime.CompilerServices;
using System;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public class scr_vignette : MonoBehaviour {
	public Color color1;
	public Color color2;
	public float duration;
	public scr_vignette() {
		color1 = Color.red;
		color2 = Color.blue;
		duration = 3f;
	}
	public virtual void Update() {
		float t = Mathf.PingPong(Time.time, duration) / duration;
		((Component)this).renderer.material.color = Color.Lerp(color1, color2, t);
	}
	public virtual void Main() {
	}
}
