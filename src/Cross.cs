/*
 * On touch down, plays the click sound, deactivates adObject and activates admob; releasing the
 * touch does nothing.
 */
using UnityEngine;

[System.Serializable]
public class Cross : MonoBehaviour {
	
	public GUITexture cross;
		
	public AudioClip click;
	
	public GameObject adObject;
	
	public GameObject admob;
		
	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	public virtual void OnMouseUp () {
	}
	
	public virtual void OnMouseDown () {
  		
  		audio.PlayOneShot(click);
  		// Both objects must be assigned, or the press fails before admob is shown.
  		adObject.active = false;
  		admob.active = true;
  	}
    public virtual void Main() {}
}
