using UnityEngine;

/// <summary>
/// Touch button. A finger down raises TouchDown_Click_Event and a finger up TouchUp_Click_Event,
/// each with the button's GameObject. Tagging numbers the level buttons from 0.
/// </summary>
public class DialogButton : MonoBehaviour {

	public delegate void ClickEvent(GameObject sender);
	public event ClickEvent TouchDown_Click_Event;
	public event ClickEvent TouchUp_Click_Event;

	public int Tagging;

	void OnMouseDown(){
		if(TouchDown_Click_Event != null){
			TouchDown_Click_Event(gameObject);
		}
	}

	void OnMouseUp(){
		if(TouchUp_Click_Event != null){
			TouchUp_Click_Event(gameObject);
		}
	}
}
