/*
 * Respawns one enemy whenever Enemy.die is set: hides every enemy, then the next pattern entry
 * picks which one reappears at its stored position.
 */
using UnityEngine;

[System.Serializable]
public class EnemyController : MonoBehaviour {
	
	public GameObject[] enemy;
	public float[] range;
	/// <summary>
	/// Entries range from 0 to 3, so enemy, xPos and yPos need at least four elements.
	/// </summary>
	private int[] pattern = new int[]{1,3,1,1,0,1,2,3,0,3,0,2,1,2,3,0,1,2,3,0,3,2,1,3,2,1,0,3,2,1,0,2,3,1,2,3,0,1,0,3};
	public float[] xPos;
	public float[] yPos;
	private int index = 0;
	public System.Type firstSprite = typeof(Sprite);
	
		// Use this for initialization
	public virtual void Start () {
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
		//hide all the object first
		//instantiate next enemy
		if(Enemy.die){
			Enemy.die = false;
			for( var i= 0; i < enemy.Length; i++){
				enemy[i].active = false;
			}
			if(index >= pattern.Length)
				index = 0;
			// Example: the first respawn reads pattern[0] = 1, so enemy[1] moves to xPos[1],
			// yPos[1] and is shown.
			int next = pattern[index++];
			Vector3 position = enemy[next].transform.position;
			position.x = xPos[next];
			enemy[next].transform.position = position;
			position = enemy[next].transform.position;
			position.y= yPos[next];
			enemy[next].transform.position = position;
			enemy[next].active = true;
			
		}
	}
    public virtual void Main() {}
}
