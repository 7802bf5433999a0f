/*
 * Jitters the material texture each frame, offsetting both axes by elapsed time times a new random
 * speed.
 */
using System;
using UnityEngine;

[Serializable]
public class scr_noise : MonoBehaviour
{
    /// <summary>
    /// Overwritten every Update, so any value set beforehand is lost.
    /// </summary>
    public float scrollSpeed;

    public virtual void Update()
    {
        //  get speed
        scrollSpeed = UnityEngine.Random.Range(-0.5f, 0.5f);
        //  calculate new position
        var offset = Time.time * scrollSpeed;
        //  move the material
        renderer.material.mainTextureOffset = new Vector2(offset, offset);
    }

    public virtual void Main()
    {
    }
}
