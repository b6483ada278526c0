/*
 * Level-select swipe: currentValue runs from 0 (level1) to 4. A release more than a tenth of the
 * screen's width left of its press moves to the next value, one as far right to the previous;
 * never past 0 or 4. A tap, with little movement, changes nothing.
 */
using UnityEngine;

[System.Serializable]
public class SwipeControl : MonoBehaviour {
	
	public int currentValue = 0;
	private float startX;
	
	// Update is called once per frame
	public virtual void Update () {
		
		if(Input.GetMouseButtonDown(0))
			startX = Input.mousePosition.x;
		if(Input.GetMouseButtonUp(0))
		{
			float distance = Input.mousePosition.x - startX;
			if(distance < -Screen.width / 10f && currentValue < 4)
				currentValue++;
			else if(distance > Screen.width / 10f && currentValue > 0)
				currentValue--;
		}
	}
}
