using Boo.Lang;
using System.Runtime.CompilerServices;
using System;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public class scr_ring_rotate : MonoBehaviour {
	public float rot_speed;
	public scr_ring_rotate() {
		rot_speed = 5f;
	}
	public virtual void Update() {
		((Component)this).transform.Rotate((float)0, (float)0, rot_speed * Time.deltaTime);
	}
	public virtual void Main() {
	}
}
