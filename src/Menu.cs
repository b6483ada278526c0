/*
 * Button that plays the click sound and shows its pressed image on touch down; on release it
 * restores the image, unfreezes time and loads MainMenu.
 */
using UnityEngine;

[System.Serializable]
public class Menu : MonoBehaviour {
	public GUITexture menu;
	public Texture2D[] menu_tex;
			
	public AudioClip click;
	
	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	public virtual void OnMouseUp () {
  		
  		menu.texture = menu_tex[0];
  		Time.timeScale=1;
		Application.LoadLevel("MainMenu");
  	}
	
	public virtual void OnMouseDown () {
  		audio.PlayOneShot(click);
  		menu.texture = menu_tex[1];
  	}
	
	public virtual void Main() {}
}
