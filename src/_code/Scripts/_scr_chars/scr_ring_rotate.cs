/*
 * Spins the object about its z axis, rot_speed degrees per second.
 */
using System;
using UnityEngine;

[Serializable]
public class scr_ring_rotate : MonoBehaviour {
	public float rot_speed = 5f;
	public virtual void Update() {
		transform.Rotate(0, 0, rot_speed * Time.deltaTime);
	}
	public virtual void Main() {
	}
}
