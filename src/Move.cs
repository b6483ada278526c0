/*
 * Makes the attached object follow a held touch or mouse button, placing it in screen-fraction
 * coordinates.
 */
using UnityEngine;

[System.Serializable]
public class Move : MonoBehaviour {
	
	public 	float speed=1.5f;
	public 	float rotationSpeed=90f;
	private Vector3 pos;
	private Quaternion qTo;
	public 	bool down = false;
	
	// Use this for initialization
	public virtual void Start () {
		pos = transform.position;
		qTo = transform.rotation;	
	}
	
	// Update is called once per frame
	public virtual void Update () {
				
		if(Input.GetMouseButtonDown(0) || Input.GetMouseButton(0))
		{
			
			pos = Input.mousePosition;
			down = true;
			// The depth is the object's distance from the main camera along z, so
			// ScreenToWorldPoint lands on the object's plane.
			pos.z = ((transform.position.z)-(Camera.main.transform.position.z));
			pos = Camera.main.ScreenToWorldPoint(pos);	
			
		}
		if(Input.GetMouseButtonUp(0))
			down = false;
		
		Vector3 dir = pos-transform.position;
		
		if(down){
			
			pos.x =pos.x+3;
			if( transform.position.y < 7 )
				pos.y = pos.y+1;
			else if(transform.position.y > 7)
				pos.y = 7;
			
			// Example: a touch at half the screen height gives 0.5; one at the very top is clamped
			// to 0.94.
			float axis = Mathf.Clamp(Input.mousePosition.y  / Screen.height ,0.09f,0.94f);
	   		transform.position = new Vector3(Input.mousePosition.x / Screen.width ,axis,10);
			
		}
    	
    	
	}
    public virtual void Main() {}
}
