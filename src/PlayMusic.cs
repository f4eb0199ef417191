using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlayMusic : MonoBehaviour {

public AudioClip menuClip;
public AudioClip inGameClip;


public AudioClip[] track;
public int currentTrack;
public bool dead;
public GameObject player;
public bool followPlayer;
public float audio1Volume = .5f;
public float audio2Volume;
public float audio3Volume;
public bool track2Playing;
public bool fadeOutReady;

/// <summary>
/// Kept across scene loads so the music carries from the menu into the game.
/// </summary>
public virtual void  Awake () {
	DontDestroyOnLoad(gameObject);
}

// Use this for initialization
public virtual void  Start () {

	// Needs at least five entries in track, since index 4 is used when dead.
	audio.clip = track[0];
	audio.Play();
	StartCoroutine(songWait());

}

// Update is called once per frame
public virtual void  Update () {


// Set by MainMenu when Start is pressed; fades track 0 down from .5f while the volume is above .1f.
if (fadeOutReady){fadeOut();}

	// Once audio1Volume is at or below .1f, track 1 starts once and then fades in.
	if (audio1Volume > .1f){}else{
	
	
	if (!track2Playing){
	track2Playing = true;
	audio.clip = track[1];
	audio.Play();
	currentTrack = 1;
	// Ends track 0's wait chain, so only track 1's runs.
	StopAllCoroutines();
	StartCoroutine(songWait());
	}
	
	fadeIn();}
	
	
	if (dead){
	fadeOut2();
	// Once audio2Volume is at or below .1f, track 4 starts once and then fades in.
	if (audio2Volume > .1f){}else{
	if (currentTrack != 4){
	audio.clip = track[4];
	audio.Play();
	currentTrack = 4;
	}
	fadeIn2();	
	}
	}

}

/// <summary>
/// Waits 44 s on track 0 or 80 s on track 1, then plays the current track again and waits anew; any
/// other track has no wait, and the chain ends there.
/// </summary>
public virtual IEnumerator songWait () {
	
	if (currentTrack == 0){yield return new WaitForSeconds(44);}
	if (currentTrack == 1){yield return new WaitForSeconds(80);}
	if (currentTrack > 1){yield break;}
	
	autoSwitchSongs();
	
}


public virtual void autoSwitchSongs(){
print("asfasf");
audio.clip = track[currentTrack];
audio.Play();
StartCoroutine(songWait());
}




	public virtual void  fadeIn () {
	// Rises .2 per second, so reaching .05 from 0 takes about a quarter second.
	if (audio2Volume < .05f){
	audio2Volume = audio2Volume + .2f * Time.deltaTime;
	audio.volume = audio2Volume;	
	}
	}
	public virtual void  fadeOut () {
	if (audio1Volume > .1f){
	audio1Volume = audio1Volume - .2f * Time.deltaTime;
	audio.volume = audio1Volume;	
	}
	}
	public virtual void  fadeIn2 () {
	if (audio3Volume < .05f){
	audio3Volume = audio3Volume + .2f * Time.deltaTime;
	audio.volume = audio3Volume;	
	}
	}
	public virtual void  fadeOut2 () {
	if (audio2Volume > .1f){
	audio2Volume = audio2Volume - .2f * Time.deltaTime;
	audio.volume = audio2Volume;	
	}
	}
}
