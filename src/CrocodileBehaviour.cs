/*
 * Drives a crocodile enemy each frame from its distance to Source: within 50 units it paths toward
 * EnemyHuntPos, within 10 units it bites every 4 seconds, and beyond 50 units it swims. When
 * Source's attack clip plays while a Player trigger has set canBeStruck, each hit removes 50
 * health and shrinks the Red bar, so two hits kill it. Death runs InitializeDeath once, which sets
 * StaticVariables.isDeathAppear, counts the kill and destroys the object after 2 seconds.
 * Normalizing then restores the cameras, bars and controls after Source's attack clip length.
 * Bites lower StaticVariables.mHealth by 10 at most once per 5 seconds.
 */
using UnityEngine;
using System.Collections;

public class CrocodileBehaviour : MonoBehaviour
{
		public Transform DeerHunt;
		public Transform EnemyHuntPos;
		public GameObject Source;
		public GameObject Red;
		public GameObject Black;
		public GameObject SideCamera;
		public GameObject MainCamera;
		public GameObject Controls;
		public GameObject AttackButton;
		public GameObject Bars;
		/// <summary>
		/// Set by the trigger callbacks and cleared in Update by the first hit it allows.
		/// </summary>
		private bool canBeStruck;
		private bool isChasing;
		private bool DeathTrue;
		private AudioListenerScript mAudioScript;
		/// <summary>
		/// Lets OnTriggerStay re-arm canBeStruck at most once per 5 seconds.
		/// </summary>
		private bool oneTimeAttack=true;
	

		/// <summary>
		/// Cleared when a bite starts and on every hit; only BiteAgain sets it back, 4 seconds
		/// after a bite.
		/// </summary>
		bool isBite = true;
		bool oneDeath = true;
		bool waitingHealth = true;
		float Health=100f;
		
		// Use this for initialization
		void Start () {	
		mAudioScript = GameObject.Find ("HudCamera").GetComponent<AudioListenerScript> ();
				
		}
		void BiteAgain(){
				isBite=true;
		}
		void Update ()
		{
				float distance =  Vector3.Distance (Source.transform.position, gameObject.transform.position);
				// isChasing is recomputed every frame, so the chase stops once Source is 50 or
				// more units away, or once the crocodile dies.
				if (distance < 50f) {
						isChasing = true;

				} else {
						isChasing = false;
				}
				if(distance <= 10f && isBite){
						isBite=false;
						mAudioScript.playMusic(1);
						if(!DeathTrue)
                                                gameObject.animation.Play("biteHigh");
						Invoke ("BiteAgain",4);
						
				}
				
				
				// Both tests together hold only beyond 50 units, the same range where isChasing is
				// false.
				if (distance > 10f && distance > 50f) {
				
						
						gameObject.animation.Play ("swim");	
						
				}
			
		if (isChasing && !DeathTrue) {
						GetComponent<NavMeshAgent> ().destination = EnemyHuntPos.position;
				}
				// canBeStruck is cleared at once, so one attack clip costs health only once until
				// a trigger event sets it again.
				if (Source.animation.IsPlaying ("attack") && canBeStruck) {
					canBeStruck=false;
	                                   Health=Health-50f;
					
						// Worked: the first hit takes 100 to 50 and scales Red to 0.5; the second
						// gives 0 and enters the death branch.
						float HealthAddapt= Health/100.0f;
				if(HealthAddapt<0){
					Red.SetActive(false);
				
				}
                        	Red.transform.localScale= new Vector3(HealthAddapt, 1,1);
                                  
                                   isBite=false;
							
							if(Health<=0){
							isBite=false;
							DeathTrue=true;
							   Health=0f;
							
						// oneDeath keeps InitializeDeath to a single run.
						if (oneDeath) {
						
								oneDeath = false;
                                                     gameObject.animation.Play("death");
                                    InitializeDeath ();
						} 
						
					
				}
				}
		// waitingHealth limits the 10-point player damage and the bar refresh to once per 5
		// seconds while biteHigh plays.
		if (gameObject.animation.IsPlaying ("biteHigh") && waitingHealth) {
			Invoke ("WaitForTrue",5f);
			waitingHealth=false;
			
			StaticVariables.mHealth -= 10f;
		
			// Finds the object named "red" on every bite and sends HealthManager to its
			// HealthBarManager.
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
		/// While the Player stays inside the trigger, canBeStruck is re-armed every 5 seconds, so a
		/// long overlap can take more than the one hit OnTriggerEnter allows.
		/// </summary>
		void OnTriggerStay(Collider other){
			if (other.collider.tag == "Player" && oneTimeAttack) {
				oneTimeAttack=false;
				canBeStruck=true;
				Invoke("AgainAttack",5f);
			}
		}
		void AgainAttack(){		
			oneTimeAttack = true;
				
		}
		void OnTriggerExit(Collider other){
		
				if (other.collider.tag == "Player") {
                                   canBeStruck=false;
					
                                       	gameObject.animation.Play ("swim");	
				
				}
				}

		/// <summary>
		/// Forces Source into its attack clip so that Normalizing, which waits that clip's length,
		/// ends the death sequence.
		/// </summary>
		void InitializeDeath ()
		{  
		  Handheld.Vibrate();
		
			gameObject.animation.Stop ("biteHigh");
			mAudioScript.playMusic (12);

                       StaticVariables.isDeathAppear = true;
						
						Source.animation.Play("attack");

						StaticVariables.NoofAnimalsDied++;						
				gameObject.animation.Play("death");
				StartCoroutine (Normalizing () );
				Destroy(gameObject,2);

			StaticVariables.CrocodileHealth=false;
				
		
		}
	
	/// <summary>
	/// isDeathAppear stays true while Source's attack clip plays.
	/// </summary>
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
