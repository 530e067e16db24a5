using UnityEngine;

/// <summary>
/// On HudCamera, whose AudioSource plays the music. playMusic(-1) starts it, -2 and -100 stop it,
/// and 0 and up play that sound effect (1 bite, 4 fail, 5 die, 12 animal death, 13 elephant).
/// Nothing plays while sounds are switched off.
/// </summary>
public class AudioListenerScript : MonoBehaviour {

	public AudioClip[] Sounds;
	public AudioClip ButtonClick;

	public void playMusic(int index){
		if(index == -2 || index == -100){
			audio.Stop();
		}
		else if(StaticVariables.soundsEnabled){
			if(index == -1){
				audio.Play();
			}else{
				audio.PlayOneShot(Sounds[index]);
			}
		}
	}

	public void playButtonClickSound(){
		if(StaticVariables.soundsEnabled){
			audio.PlayOneShot(ButtonClick);
		}
	}
}
