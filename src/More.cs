/*
 * Button that plays the click sound and shows its pressed image on touch down, then restores the
 * image and opens Chartboost's more-apps page at the default location on release.
 */
using UnityEngine;

[System.Serializable]
public class More : MonoBehaviour {
	public GUITexture more;
	public Texture2D[] more_tex;
			
	public AudioClip click;
	
	public GameObject revLink;
	
	ChartboostSDK.Chartboost csScript;
	ChartboostSDK.CBLocation lScript;
	
	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	public virtual void OnMouseUp () {
  		
  		more.texture = more_tex[0];
  		ChartboostSDK.Chartboost.showMoreApps(ChartboostSDK.CBLocation.Default);
  	}
	
	public virtual void OnMouseDown () {
  		
  		audio.PlayOneShot(click);
  		more.texture = more_tex[1];
  	}
    public virtual void Main() {}
}
