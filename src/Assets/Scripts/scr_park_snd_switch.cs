/*
 * Fades the attached audio volume down or up at 0.2 per second while the matching flag is set;
 * with both flags set the changes cancel.
 */
using System;
using UnityEngine;

[Serializable]
public class scr_park_snd_switch : MonoBehaviour
{
    public bool sound_off;                                                    //  switch
    public bool sound_on;                                                     //  switch

    public virtual void Update()
    {
        //  switch down sound fade
        if (sound_off) audio.volume -= 0.2f * Time.deltaTime;
        //  switch up sound ramp
        if (sound_on) audio.volume += 0.2f * Time.deltaTime;
    }

    public virtual void Main()
    {
    }
}
