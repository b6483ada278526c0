/*
 * Title-screen play button. On start it initializes the AppLovin SDK and shows a Chartboost
 * interstitial, and Escape quits the app. A press and release swap between the pressed and normal
 * textures before loading the scene selection.
 */
using ChartboostSDK;
using System;
using UnityEngine;

[Serializable]
public class Play : MonoBehaviour
{
    public GUITexture play;

    public Texture2D[] play_tex;

    public AudioClip click;

    private Chartboost csScript;

    private CBLocation lScript;

    public virtual void Start()
    {
        AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");
        AppLovin.InitializeSdk();
        Debug.Log("Calling CB");
        Chartboost.showInterstitial(CBLocation.Default);
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            UnityEngine.Application.Quit();
        }
    }

    public virtual void OnMouseUp()
    {
        // play_tex index 1 is the pressed look set on press, and index 0 restores the normal look
        // on release.
        this.play.texture = this.play_tex[0];
        UnityEngine.Application.LoadLevel("SceneSelection");
    }

    public virtual void OnMouseDown()
    {
        this.audio.PlayOneShot(this.click);
        this.play.texture = this.play_tex[1];
    }

    public virtual void Main()
    {
    }
}
