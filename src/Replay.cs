/*
 * Restart button. On start it resets the static enemy health and the static score; on release it
 * reloads the current level.
 */
using System;
using UnityEngine;

[Serializable]
public class Replay : MonoBehaviour
{
    public GUITexture replay;

    public Texture2D[] replay_tex;

    public AudioClip click;

    public virtual void Start()
    {
        Enemy.health = 100;
        Move1.score = 0;
    }

    public virtual void Update()
    {
    }

    public virtual void OnMouseUp()
    {
        this.replay.texture = this.replay_tex[0];
        // Time scale is set back to 1 so the reloaded scene runs at normal speed even if time had
        // been stopped.
        Time.timeScale = 1f;
        Application.LoadLevel(UnityEngine.Application.loadedLevel);
    }

    public virtual void OnMouseDown()
    {
        this.audio.PlayOneShot(this.click);
        this.replay.texture = this.replay_tex[1];
    }

    public virtual void Main()
    {
    }
}
