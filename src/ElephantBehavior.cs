/*
 * Runs an elephant fight driven by Source's attackNail clip. While a Player trigger has set
 * canBeStruck and health is above zero, each attackNail frame costs 25 health and clears
 * canBeStruck, so four hits kill it: 100, 75, 50, 25, 0. Within 8 units it turns toward Source and
 * plays its tusk combo, which lowers StaticVariables.mHealth by 10 at most once per 5 seconds. On
 * death it spawns a Blood effect, counts the kill and destroys itself after 4 seconds, while
 * Normalizing restores the cameras and controls.
 */
using UnityEngine;
using System.Collections;

public class ElephantBehavior : MonoBehaviour
{ 
		public GameObject Source;
		public GameObject SideCamera;
		public GameObject MainCamera;
		public GameObject Controls;
		public GameObject AttackButton;
		public GameObject Bars;

		private bool canBeStruck;
		int Health=100;

		bool waitingHealth=true;


		// Use this for initialization
		void Start ()
		{
		
				
		}
		
		// Update is called once per frame
		void Update ()
		{
			
				
				float distance =  Vector3.Distance (Source.transform.position, gameObject.transform.position);
				// Health>0 stops a dead elephant from being hit again and rerunning
				// InitializeDeath.
				if (Source.animation.IsPlaying ("attackNail") && canBeStruck && Health>0) {
					canBeStruck=false;
					Health=Health-25;
					
						if(Health<=0){
						Health=0;   
						
                                                gameObject.animation.Play("death");
                                                        InitializeDeath ();
					
						}
						
					
				}
				
				// TuskComboAttack is replayed every frame within 8 units until death, and LookTo turns
				// toward Source over 2 seconds.
				if(distance <8f){
				iTween.LookTo(gameObject,Source.transform.position,2);
				if(Health>0)
				gameObject.animation.Play("TuskComboAttack");
				
				}
				
				if (gameObject.animation.IsPlaying ("TuskComboAttack") && waitingHealth) {
					Invoke ("WaitForTrue",5f);
					
					waitingHealth=false;
					StaticVariables.mHealth -= 10;
				}
				
		}
		void WaitForTrue(){
		waitingHealth = true;
		}

		void OnTriggerEnter (Collider other)
		{
				if (other.collider.tag == "Player") {

                                   canBeStruck=true;
				}
		}
		void OnTriggerExit (Collider other)
		{
  
				if (other.collider.tag == "Player"){
                               	  gameObject.animation.Play("idle");
				   canBeStruck=false;
				}
		}
		
	void InitializeDeath ()
	{
    Handheld.Vibrate();
	

					StaticVariables.NoofAnimalsDied ++;
					// Loads the Blood prefab from Resources by name; the spawned copy is removed
					// after 2 seconds.
					GameObject sparkEffect = (GameObject)Instantiate (Resources.Load ("Blood"), gameObject.transform.position, gameObject.transform.rotation);
					Destroy (sparkEffect, 2F);	
        
					gameObject.animation.Play ("death");

					StartCoroutine (Normalizing () );
					Destroy(gameObject,4);
	}
		IEnumerator Normalizing ()
		{
			yield return new WaitForSeconds (Source.animation ["attack"].length);
			Time.timeScale = 1;
			SideCamera.SetActive (false);
			MainCamera.SetActive (true);
			Bars.SetActive (true);
			Controls.SetActive (true);
			Source.animation.Play ("idle");
		}
}
