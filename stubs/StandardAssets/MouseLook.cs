//  Stand-in for Unity Standard Assets' MouseLook: a script the game switches off.
using UnityEngine;

public class MouseLook : MonoBehaviour
{
}
