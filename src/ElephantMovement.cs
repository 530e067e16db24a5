/*
 * Fights the player as a charging elephant. Within 10 units it faces Source and plays its attack
 * every 4 seconds, and while that clip plays StaticVariables.mHealth drops by 10 at most once per
 * 5 seconds and the health bar refreshes. Each time Source's attack clip plays while canBeStruck
 * is set, the elephant loses 30 health and the Red bar shrinks. At zero health InitializeDeath
 * runs once: it sets isDeathAppear, counts the kill and destroys the object after 5 seconds.
 * Normalizing clears isDeathAppear once Source's attack clip has run its length.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Elephant that chases EnemyHuntPos once Source comes within 20 units. isChasing is never cleared,
/// so the chase then continues until the elephant dies.
/// </summary>
public class ElephantMovement : MonoBehaviour
{
		public Transform EnemyHuntPos;
			public GameObject Source;
		public GameObject Red;
		public GameObject Black;
		public GameObject SideCamera;
		public GameObject MainCamera;
		public GameObject Controls;
		public GameObject AttackButton;
		public GameObject Bars;
		private bool canBeStruck;
		private bool isChasing;
		private bool DeathTrue;
		private AudioListenerScript mAudioScript;

		private bool oneTimeAttack = true;
		bool isBite = true;


		bool oneDeath = true;
		bool waitingHealth = true;
		/// <summary>
		/// Set by the first close attack and never cleared, so from then on the chase moves the
		/// agent without playing run.
		/// </summary>
		bool nowalk=false;
		/// <summary>
		/// Lets idle play once beyond 20 units, before any chase; the chase clears it.
		/// </summary>
		bool noidle=true;
		float Health=100f;
		
		// Use this for initialization
		void Start () {	
	
			mAudioScript = GameObject.Find ("HudCamera").GetComponent<AudioListenerScript> ();
			mAudioScript.playMusic (13);
		}
		void BiteAgain(){
				isBite=true;
		}
		void Update ()
		{
				float distance =  Vector3.Distance (Source.transform.position, gameObject.transform.position);
				if (distance < 20f) {
						isChasing = true;

				}
				if(distance <=10f && isBite){
						isBite=false;
						nowalk=true;
						mAudioScript.playMusic(1);
   if(!DeathTrue){
							transform.LookAt(Source.transform);
							gameObject.animation.Play("attack");
					}
						Invoke ("BiteAgain",4);
						
				}
				
				
				// Both tests together hold only beyond 20 units.
				if (distance > 10f && distance > 20f && noidle ) {
						
						gameObject.animation.Play ("idle");	
						noidle=false;
				}
			
		if (isChasing && !DeathTrue) {
						GetComponent<NavMeshAgent> ().destination = EnemyHuntPos.position;
						if(!nowalk)
						gameObject.animation.Play("run");
						noidle=false;
				}
				if (Source.animation.IsPlaying ("attack") && canBeStruck) {
					canBeStruck=false;
	                                   Health=Health-30f;
					
						// Worked: hits take Health from 100 to 70, 40, 10 and then -20; that last
						// scale of -0.2 is below zero, so Red is hidden before Health is clamped
						// to 0.
						float HealthAddapt= Health/100.0f;
				if(HealthAddapt<0){
					Red.SetActive(false);
				
				}
                        	Red.transform.localScale= new Vector3(HealthAddapt, 1,1);
                              
						
                                   // Every hit clears isBite, and only a pending BiteAgain sets it
                                   // back.
                                   isBite=false;
							
							if(Health<=0){
							isBite=false;
							DeathTrue=true;
							   Health=0f;
							
						if (oneDeath) {
						
								oneDeath = false;
                                    InitializeDeath ();
						} 
						
					
				}
				}
		if (gameObject.animation.IsPlaying ("attack") && waitingHealth) {
			
			Invoke ("WaitForTrue",5f);
			waitingHealth=false;
			
			StaticVariables.mHealth -= 10f;
		
			GameObject.Find ("red").GetComponent<HealthBarManager> ().SendMessage ("HealthManager");
		}
	
	
		}
	void WaitForTrue(){
		waitingHealth = true;
	}
		void OnTriggerEnter(Collider other){
		
				if (other.collider.tag == "Player") {

                                   canBeStruck=true;
				
				
				}
				}
		/// <summary>
		/// While the Player stays inside the trigger, canBeStruck is re-armed every 3 seconds.
		/// </summary>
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
		void OnTriggerExit(Collider other){
		
				// After death, DeathTrue leaves canBeStruck unchanged.
				if (other.collider.tag == "Player" && !DeathTrue) {
                                   canBeStruck=false;
				}
		}

		void InitializeDeath ()
		{
	  Handheld.Vibrate();
		gameObject.animation.Stop ("attack");
			mAudioScript.playMusic (12);

                       StaticVariables.isDeathAppear = true;
						
						Source.animation.Play("attack");

						StaticVariables.NoofAnimalsDied++;					
					gameObject.animation.Play("death");
				StartCoroutine (Normalizing () );
			Destroy(gameObject,5);
			StaticVariables.CrocodileHealth=false;
				
		
		}
	
	IEnumerator Normalizing() {
		yield return new WaitForSeconds(Source.animation["attack"].length);
		StaticVariables.isDeathAppear = false;
		Time.timeScale = 1;
		SideCamera.SetActive (false);
		MainCamera.SetActive (true);
		Bars.SetActive (true);
		Controls.SetActive (true);
		Source.animation.Play("idle");
	}
				
				}
