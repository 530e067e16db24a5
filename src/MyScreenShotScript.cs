using UnityEngine;

public class MyScreenShotScript : MonoBehaviour {
	int A;

	void Start () 
	{}
	
	
	void Update () 
	{
		// F saves image0.png, image1.png and so on at 4× resolution. The counter restarts with
		// each scene load.
		if (Input.GetKeyDown ("f")) {
						
				Application.CaptureScreenshot("image"+A+".png",4);
			A++;
			}
		
	}

	void OnMouseDown(){
	}
	
}
