/*
 * Saves a screenshot at four times screen resolution each time F is pressed, numbering files from
 * image0.png upward.
 */
using UnityEngine;

public class MyScreenShotScript : MonoBehaviour {
	int imageNumber;

	void Start () 
	{}
	
	
	void Update () 
	{
		if (Input.GetKeyDown ("f")) {
						
				Application.CaptureScreenshot("image"+imageNumber+".png",4);
			imageNumber++;
			}
		
	}

	void OnMouseDown(){
	}
	
}
