/*
 * Menu button that plays the click sound and shows its pressed image on touch down, then restores
 * the normal image and loads the MainMenu scene on release.
 */
using UnityEngine;

[System.Serializable]
public class Back : MonoBehaviour {
	
	public GUITexture back;
	public Texture2D[] back_tex;
		
	public AudioClip click;
		
	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	public virtual void OnMouseUp () {
  		
  		back.texture = back_tex[0];
  		Application.LoadLevel("MainMenu");
  	}
	
	public virtual void OnMouseDown () {
  		
  		audio.PlayOneShot(click);
  		back.texture = back_tex[1];
  	}
    public virtual void Main() {}
}
