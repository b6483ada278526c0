/*
 * On release, opens a store page in the browser, hides this button's texture and activates the
 * admob object; on press, plays the click sound.
 */
using System;
using UnityEngine;

[Serializable]
public class OurAd : MonoBehaviour
{
    public GUITexture ad;

    public Texture2D[] ad_tex;

    public AudioClip click;

    public GameObject admob;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnMouseUp()
    {
        UnityEngine.Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.football&hl=en");
        this.ad.active = false;
        this.admob.active = true;
    }

    public virtual void OnMouseDown()
    {
        this.audio.PlayOneShot(this.click);
    }

    public virtual void Main()
    {
    }
}
