/*
 * Button that plays the click sound and swaps to its pressed image on touch down, then restores
 * the normal image and loads the Credits scene on release.
 */
using UnityEngine;

[System.Serializable]
public class Credits : MonoBehaviour {
	
	public GUITexture credits;
	public Texture2D[] credits_tex;
		
	public AudioClip click;
		
	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	public virtual void OnMouseUp () {
  		credits.texture = credits_tex[0];
  		Application.LoadLevel("Credits");
  	}
	
	public virtual void OnMouseDown () {
  		audio.PlayOneShot(click);
  		credits.texture = credits_tex[1];
  	}
    public virtual void Main() {}
}
