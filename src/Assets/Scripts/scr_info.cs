/*
 * Stores a name, info text and range on a component; Update and Main do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class scr_info : MonoBehaviour
{
    public string obj_name  = String.Empty;
    public string obj_info  = String.Empty;    //  information
    public float  obj_range;

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
