/*
 * Runs an elephant fight with music and a repeating strike window. Start plays track 13. Each
 * attackNail frame from Source while canBeStruck is set costs 25 health, so four hits kill it, and
 * DeathTrue then makes InitializeDeath run once. OnTriggerStay re-arms canBeStruck every 3 seconds
 * while the Player overlaps, so a held overlap can take repeated hits. Within 8 units the tusk
 * combo lowers StaticVariables.mHealth by 20 at most once per 5 seconds.
 */
using UnityEngine;
using System.Collections;

public class ElephantBehavior1 : MonoBehaviour
{ 
		public GameObject Source;
		public GameObject SideCamera;
		public GameObject MainCamera;
		public GameObject Controls;
		public GameObject AttackButton;
		public GameObject Bars;


		private bool canBeStruck;
		private bool DeathTrue;
		private AudioListenerScript mAudioScript;

		bool waitingHealth = true;
		bool oneTimeAttack=true;
		int Health=100;

		// Use this for initialization
		void Start ()
		{
	

			// Needs an object named HudCamera with an AudioListenerScript to exist when Start
			// runs.
			mAudioScript = GameObject.Find ("HudCamera").GetComponent<AudioListenerScript> ();
			mAudioScript.playMusic (13);
		}
		
		// Update is called once per frame
		void Update ()
		{
			
				
				float distance =  Vector3.Distance (Source.transform.position, gameObject.transform.position);
				if (Source.animation.IsPlaying ("attackNail") && canBeStruck && !DeathTrue) {
					canBeStruck=false;
					Health=Health-25;
					
					// Once set, DeathTrue blocks further strikes and combo playback and keeps
					// OnTriggerExit from switching back to idle.
					if(Health<=0){
					DeathTrue=true;   
                                        gameObject.animation.Play("death");
                                        InitializeDeath ();				
					}
				}
				
				if(distance <8f){
				iTween.LookTo(gameObject,Source.transform.position,2);
				if(!DeathTrue)
				gameObject.animation.Play("TuskComboAttack");
				}
				
				if (gameObject.animation.IsPlaying ("TuskComboAttack") && waitingHealth) {
					
					// WaitForTrue restores waitingHealth 5 seconds later, so the 20-point damage
					// applies once per window however long the combo plays.
					Invoke ("WaitForTrue",5f);
					waitingHealth=false;
				
					StaticVariables.mHealth -= 20;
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
		void OnTriggerStay(Collider other){
			if (other.collider.tag == "Player" && oneTimeAttack) {
				oneTimeAttack=false;
				canBeStruck=true;
				Invoke("AgainAttack",3f);	
			}
		}
		void AgainAttack(){		
			oneTimeAttack = true;
				
		}
		void OnTriggerExit (Collider other)
		{
  
				if (other.collider.tag == "Player" && !DeathTrue){
                               	  gameObject.animation.Play("idle");
				   canBeStruck=false;
				}
	}
		
	void InitializeDeath ()
	{
    Handheld.Vibrate();
	

					StaticVariables.NoofAnimalsDied ++;
										mAudioScript.playMusic (12);

        
					gameObject.animation.Play ("death");
						// Writes to the console whether the death clip is playing right after
						// Play.
						print(gameObject.animation.IsPlaying("death"));
					StartCoroutine (Normalizing () );
					Destroy(gameObject,5);
	}
		IEnumerator Normalizing ()
		{
			// Waits for the length of Source's "attack" clip, not attackNail.
			yield return new WaitForSeconds (Source.animation ["attack"].length);
			Time.timeScale = 1;
			SideCamera.SetActive (false);
			MainCamera.SetActive (true);
			Bars.SetActive (true);
			Controls.SetActive (true);
			Source.animation.Play ("idle");
		}
}
