using UnityEngine;

/// <summary>
/// The player's health bar: HealthManager scales it to the health left, 100 giving a scale of 1.
/// </summary>
public class HealthBarManager : MonoBehaviour {

	void HealthManager(){
		transform.localScale = new Vector3(StaticVariables.mHealth / 100.0f, 1, 1);
	}
}
