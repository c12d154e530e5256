/*
 * Plays one of two clips when another script raises the static playBlue or playRed flag, and
 * lowers that flag after the clip's length has passed. Update starts the playSounds coroutine
 * each frame that no clip is playing, so these flags act as shared requests that any script can set.
 */
using UnityEngine;
using System.Collections;

public class audioPlay : MonoBehaviour{

	public AudioClip blueClip;
	public AudioClip redClip;
	static public bool playBlue;
	static public bool playRed;
	private bool playing;


	//Always run script
	public virtual void Update(){
		if (playing==false){StartCoroutine(playSounds());}
	}

	//Play audio
	public virtual IEnumerator playSounds ()  {
		bool x=true;
		playing=true;
		//Check and play each frame that no clip plays if the booleans for kitty minions are set to true
		if (audioPlay.playBlue==x){
			GetComponent<AudioSource>().clip=blueClip;
			GetComponent<AudioSource>().Play();
			// The flag stays raised until the whole clip has played, and only then is it cleared.
			yield return new WaitForSeconds(GetComponent<AudioSource>().clip.length);
			audioPlay.playBlue=false;
		}
		if (audioPlay.playRed==x){
			GetComponent<AudioSource>().clip=redClip;
			GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds(GetComponent<AudioSource>().clip.length);
			audioPlay.playRed=false;
		}
		playing=false;

	}





}
