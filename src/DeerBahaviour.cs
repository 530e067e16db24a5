/*
 * Moves a deer that flees from Source and dies when struck. When Source comes within 5 to 20
 * units, the deer picks one of DeerPos[0..8] at random, turns toward it with iTween and paths
 * there on its NavMeshAgent. Once the agent stops, oneIndex allows the next flight and idle plays.
 * A Source attack clip while canBeStruck is set snaps the deer to DeerHunt, disables the agent and
 * runs InitializeDeath, which counts the kill once and destroys the deer after 5 seconds.
 * Normalizing then restores cameras, bars, controls and Source's idle pose.
 */
using UnityEngine;
using System.Collections;

public class DeerBahaviour : MonoBehaviour
{
		public Transform[] DeerPos;
		public Transform DeerHunt;

		public GameObject Source;
		int i;
		public GameObject SideCamera;
		public GameObject MainCamera;
		public GameObject Controls;
		public GameObject AttackButton;
		public GameObject Bars;	
		int Score;

		public NavMeshAgent mNavMeshAgent;
		
		private bool canBeStruck;
		/// <summary>
		/// Starts false, so the first flight waits until the arrival check in Update sets it.
		/// </summary>
		private bool oneIndex;
		private bool isNavMesh;
		public bool isDeerRun;	
		private AudioListenerScript mAudioScript;

		bool onecounter = true;
		// Use this for initialization
		void Start ()
		{
		mAudioScript = GameObject.Find ("HudCamera").GetComponent<AudioListenerScript> ();
		}
		
		// Update is called once per frame
		void Update ()
		{
				      
				float distance = Vector3.Distance (Source.transform.position, gameObject.transform.position);
			   
			
				// Within 2 units while StaticVariables.TigerAttack is set, the agent is stopped
				// and disabled, and isNavMesh then keeps the arrival check away from the disabled
				// agent.
				if (distance <= 2 && StaticVariables.TigerAttack)
				{
				    gameObject.GetComponent<NavMeshAgent>().acceleration = 0;
				    gameObject.GetComponent<NavMeshAgent>().speed = 0;
				
					isNavMesh = true;
				
						
						gameObject.GetComponent<NavMeshAgent>().enabled = false;	
				} 

				if (distance < 20f && distance >= 5f) {
						isDeerRun = true;
				}

				if (isDeerRun && oneIndex) {
						oneIndex = false;
						// The integer Random.Range excludes its upper bound, so i runs 0 to 8 and
						// DeerPos needs at least 9 entries.
						i = Random.Range (0, 9);
						gameObject.animation.Play ("run");
						iTween.LookTo(gameObject,DeerPos [i].position,2f);
				 		GetComponent<NavMeshAgent> ().destination = DeerPos [i].position;
						isDeerRun = false;
				}

				if (Source.animation.IsPlaying ("attack") && canBeStruck) {
						print ("Come here");
						canBeStruck = false;
						gameObject.transform.position = DeerHunt.transform.position;
						gameObject.GetComponent<NavMeshAgent>().acceleration = 0;
					    gameObject.GetComponent<NavMeshAgent>().speed = 0;
					
					    isNavMesh=true;
					
					
					    gameObject.GetComponent<NavMeshAgent>().enabled = false;	
                                   	InitializeDeath ();
				}
			
			
				if (!isNavMesh && !mNavMeshAgent.pathPending) {
				    if (mNavMeshAgent.remainingDistance <= mNavMeshAgent.stoppingDistance) {
				        // Counts as arrived when no path is pending, the agent is within stopping
				        // distance, and it has either no path or zero velocity.
				        if (!mNavMeshAgent.hasPath || mNavMeshAgent.velocity.sqrMagnitude == 0f) {
						                        
							oneIndex=true;
					
						gameObject.animation.Play("idle");
						           
				    }
				}
				}
		}

		void OnTriggerEnter (Collider other)
		{
	  
			if (other.collider.tag == "Player") {

				
                canBeStruck = true;
			}
		}
		void OnTriggerExit (Collider other)
		{
	  
				if (other.collider.tag == "Player") {
                       canBeStruck = false;
				}
		}

		
void InitializeDeath ()
{
  Handheld.Vibrate();
	
	mAudioScript.playMusic (12);

					
	// onecounter keeps NoofAnimalsDied from counting this deer twice.
	if(onecounter )
                        {
			onecounter=false;
			StaticVariables.NoofAnimalsDied ++;
			}

					
		gameObject.animation.Play ("death");

		StartCoroutine (Normalizing () );
		Destroy(gameObject,5);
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
