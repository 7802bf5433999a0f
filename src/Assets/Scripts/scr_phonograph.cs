/*
 * Flags set from outside drive per-frame effects on the attached audio: noise lowers the pitch
 * toward 0.8 and silence fades the volume out.
 */
using System;
using UnityEngine;

[Serializable]
public class scr_phonograph : MonoBehaviour
{
    public bool is_noise;                                                     //  state
    public bool is_silence;                                                   //  state

    public virtual void Update()
    {
        //  run functions
        if (is_noise) EdNoise();
        if (is_silence) EdSilence();
    }

    public virtual void EdNoise()
    {
        //  drop pitch to creepy
        if (audio.pitch > 0.8f) audio.pitch -= 0.2f * Time.deltaTime;
    }

    public virtual void EdSilence()
    {
        //  drop audio to silence
        if (audio.volume > 0) audio.volume -= 1.5f * Time.deltaTime;
    }

    public virtual void Main()
    {
    }
}
