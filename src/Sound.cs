/*
 * Mute toggle that pauses or resumes all audio through AudioListener.pause and shows the matching
 * texture. Because that flag is global, Start shows the mute texture when audio is already paused.
 */
using System;
using UnityEngine;

[Serializable]
public class Sound : MonoBehaviour
{
    public GUITexture sound;

    public Texture2D[] sound_tex;

    public virtual void Start()
    {
        if (AudioListener.pause)
        {
            this.sound.texture = this.sound_tex[1];
        }
    }

    public virtual void Update()
    {
    }

    public virtual void OnMouseDown()
    {
        // The state is read from the current texture's name, so sound_tex[0] must be named SPEAKER
        // and sound_tex[1] MUTE; with any other name, a press does nothing.
        if (sound.texture.name == "SPEAKER")
        {
            AudioListener.pause = true;
            sound.texture = sound_tex[1];
        }
        else if (sound.texture.name == "MUTE")
        {
            AudioListener.pause = false;
            sound.texture = sound_tex[0];
        }
    }

    public virtual void Main()
    {
    }
}
