/*
 * Button that plays a click and shows its pressed texture on press, then restores the normal
 * texture and opens a developer page in the browser on release.
 */
using System;
using UnityEngine;

[Serializable]
public class Rate : MonoBehaviour
{
    public GUITexture rate;

    public Texture2D[] rate_tex;

    public AudioClip click;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnMouseUp()
    {
        this.rate.texture = this.rate_tex[0];
        UnityEngine.Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Developer");
    }

    public virtual void OnMouseDown()
    {
        this.audio.PlayOneShot(this.click);
        this.rate.texture = this.rate_tex[1];
    }

    public virtual void Main()
    {
    }
}
