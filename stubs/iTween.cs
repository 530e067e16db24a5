// Stand-in for the iTween tweening library: LookTo turns the object to face the point at once.
using UnityEngine;

public class iTween {
	public static void LookTo(GameObject target, Vector3 looktarget, float time) {
		target.transform.LookAt(looktarget);
	}
}
