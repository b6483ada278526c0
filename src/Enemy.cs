/*
 * Enemy fire costs the player health, and enemy deaths are signalled through static state that
 * EnemyController polls each frame.
 */
using UnityEngine;

[System.Serializable]
public class Enemy : MonoBehaviour {
	
	public AudioClip fire;
	public AudioClip death;
	/// <summary>
	/// Set by DestroyObject and cleared by EnemyController after it respawns an enemy.
	/// </summary>
	[System.NonSerialized]
	public static bool die = false;
	public GUITexture gameOver;
	public GameObject gun;
	/// <summary>
	/// Static player health shared by every enemy; each ShootSound takes 5, so from 100 the
	/// twentieth shot ends the game.
	/// </summary>
	[System.NonSerialized]
	public static int health = 100;
	public GUIText healthText;
	public GameObject cursor;
	public AudioClip gameOverSound;
	public float eneymThreshold;
	
	// Use this for initialization
	public virtual void Start () {
		
	}
	
	
	
	public virtual void ShootSound () {
	
		audio.PlayOneShot(fire);
		health = health-5;	
		if(health <= 0)
		{
			audio.PlayOneShot(gameOverSound);
			gameOver.active = true;
			gun.active = false;
			cursor.active = false;
			// Freezing time stops the game; Menu restores timeScale to 1 before leaving.
			Time.timeScale= 0;	
			print("gameOver");
			AppLovin.ShowInterstitial();
			
		}
		healthText.text = health.ToString("f0");
		print("health" + health );
	}
	
	//for sound instantiation
	public virtual void DeathSound() {
		
		audio.PlayOneShot(death);
	}
	
	public virtual void DestroyObject () {
		
		die = true;
	}
	
	//revive the enemy at different position		
	public virtual void SetXYPos () {
		
		Vector3 newPos = transform.position;
        newPos.x = transform.gameObject.transform.position.x + eneymThreshold;
		newPos.y = transform.gameObject.transform.position.y;
		transform.position = newPos;
        DeathSound();

	}

	
	// Update is called once per frame
	public virtual void Update () {
		
	}
    public virtual void Main() {}
}
