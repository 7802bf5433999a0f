//  Stand-in for Unity Standard Assets' CharacterMotor: the switch the game turns control
//  with, and the ground flag it reads. Walking itself is the host's part.
using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
	public bool canControl = true;
	public bool grounded = true;
}
