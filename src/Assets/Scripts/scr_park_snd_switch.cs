using System;
using UnityEngine;

[Serializable]
public class scr_park_snd_switch : MonoBehaviour
{
    public bool sound_off;                                                    //  switch
    public bool sound_on;                                                     //  switch

    public virtual void Update()
    {
        bool truth = true;

        //  switch down sound fade
        if (sound_off == truth) audio.volume -= 0.2f * Time.deltaTime;
        //  switch up sound ramp
        if (sound_on == truth) audio.volume += 0.2f * Time.deltaTime;
    }

    public virtual void Main()
    {
    }
}
