/*
 * Ping-pongs the material colour between color1 and color2; t sweeps 0 to 1 over duration seconds,
 * then back.
 */
using System;
using UnityEngine;

[Serializable]
public class scr_vignette : MonoBehaviour {
	public Color color1 = Color.red;
	public Color color2 = Color.blue;
	public float duration = 3f;
	public virtual void Update() {
		float t = Mathf.PingPong(Time.time, duration) / duration;
		renderer.material.color = Color.Lerp(color1, color2, t);
	}
	public virtual void Main() {
	}
}
