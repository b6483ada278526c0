/*
 * Level start button that loads the level chosen by a SwipeControl component, taking the control
 * from the same GameObject when none is assigned in the inspector.
 */
using System;
using UnityEngine;

[Serializable]
public class ScenePlay : MonoBehaviour
{
    public SwipeControl swipeCtrl;

    public GUITexture play;

    public Texture2D[] play_tex;

    public AudioClip click;

    public virtual void Awake()
    {
        // Awake runs before Start, so the control is found before any click can arrive.
        if (!swipeCtrl)
        {
            swipeCtrl = (SwipeControl) this.GetComponent("SwipeControl");
        }
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnMouseUp()
    {
        this.play.texture = this.play_tex[0];
        // A currentValue of 0 to 3 loads level1 to level4. A value of 4 only prints a message, and
        // any other value does nothing, so the scene stays as it is.
        if (this.swipeCtrl.currentValue == 0)
        {
            UnityEngine.Application.LoadLevel("level1");
            MonoBehaviour.print("level1");
        }
        else if (this.swipeCtrl.currentValue == 1)
        {
            UnityEngine.Application.LoadLevel("level2");
        }
        else if (this.swipeCtrl.currentValue == 2)
        {
            UnityEngine.Application.LoadLevel("level3");
        }
        else if (this.swipeCtrl.currentValue == 3)
        {
            UnityEngine.Application.LoadLevel("level4");
        }
        else if (this.swipeCtrl.currentValue == 4)
        {
            MonoBehaviour.print("level5");
        }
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
