/*
 * Pressing F1 moves this object to pl_pos's position and rotation, and F2 stores this object's
 * pose back into pl_pos, like a save-and-restore slot.
 */
using System;
using UnityEngine;

[Serializable]
public class scr_player_pos : MonoBehaviour
{
	/// <summary>
	/// Must be assigned, since Update reads its transform when F1 or F2 is pressed.
	/// </summary>
	public GameObject pl_pos;

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.F1))
		{
			transform.position = pl_pos.transform.position;
			transform.rotation = pl_pos.transform.rotation;
		}
		if (Input.GetKeyDown(KeyCode.F2))
		{
			pl_pos.transform.position = transform.position;
			pl_pos.transform.rotation = transform.rotation;
		}
	}

	public virtual void Main()
	{
	}
}
