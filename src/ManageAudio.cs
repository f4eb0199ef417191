/*
 * Plays sound effects for game events through the AudioSource on the Main Camera. Each event
 * method picks a random clip from its own list and hands it to PlayClip with pitch 1 and volume 1;
 * PlayClip stops whatever that source is playing first, so a new effect cuts off the previous one
 * and one effect sounds at a time.
 */
using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public class ManageAudio : MonoBehaviour {


	public List<AudioClip> playerMove = new List<AudioClip>();
	public List<AudioClip> poopPickup = new List<AudioClip>();
	public List<AudioClip> poopDeposit = new List<AudioClip>();
	public List<AudioClip> catchCoin = new List<AudioClip>();
	public List<AudioClip> depositCoin = new List<AudioClip>();
	public List<AudioClip> impactLaser = new List<AudioClip>();
	public List<AudioClip> impactShip = new List<AudioClip>();

	public AudioSource aSource;

	// Use this for initialization
	public virtual void Start () {
	
	
    	
	}
	
	public virtual AudioSource PlayClip(AudioClip sound, float pitch, float vol, int priority) {  // doesn't currently have a priority system *****
print ("3");
		// Looked up on every call; the object must be named Main Camera and carry an AudioSource.
		aSource = GameObject.Find("Main Camera").GetComponent(typeof(AudioSource)) as AudioSource;
		aSource.Stop();
		aSource.clip = sound;
		aSource.volume = vol;
		aSource.pitch = pitch;
		aSource.Play();
		return aSource;  // returns the audio source so you can change more parameters to it.
	}


	public virtual void AudioPlayerMove () {
		print ("2");
		int priority = 50;
		// The int pitch of 1 is widened to float 1.0 when passed to PlayClip.
		int pitch = 1;
		float volume = 1;
		
		// The integer Random.Range excludes its upper bound, so the index runs from 0 to Count-1;
		// an empty list gives 0 and the lookup throws.
		int chooseSound = Random.Range(0,playerMove.Count);
		PlayClip(playerMove[chooseSound],pitch,volume,priority);
	}
	
	public virtual void CollectPoop () {
		print ("4");
		int priority = 50;
		int pitch = 1;
		float volume = 1;
		
		int chooseSound = Random.Range(0,poopPickup.Count);
		PlayClip(poopPickup[chooseSound],pitch,volume,priority);
	}
	
	public virtual void DepositPoop () {
		print ("5");
		int priority = 50;
		int pitch = 1;
		float volume = 1;
		
		int chooseSound = Random.Range(0,poopDeposit.Count);
		PlayClip(poopDeposit[chooseSound],pitch,volume,priority);
	}
	
	public virtual void CatchCoin () {
		print ("5");
		int priority = 50;
		int pitch = 1;
		float volume = 1;
		
		int chooseSound = Random.Range(0,catchCoin.Count);
		PlayClip(catchCoin[chooseSound],pitch,volume,priority);
	}
	
	public virtual void DepositCoin () {
		print ("5");
		int priority = 50;
		int pitch = 1;
		float volume = 1;
		
		int chooseSound = Random.Range(0,depositCoin.Count);
		PlayClip(depositCoin[chooseSound],pitch,volume,priority);
	}
	
	public virtual void LaserImpact () {
		print ("5");
		int priority = 50;
		int pitch = 1;
		float volume = 1;
		
		int chooseSound = Random.Range(0,impactLaser.Count);
		PlayClip(impactLaser[chooseSound],pitch,volume,priority);
	}
	
	public virtual void ShipImpact () {
		print ("5");
		int priority = 50;
		int pitch = 1;
		float volume = 1;
		
		int chooseSound = Random.Range(0,impactShip.Count);
		PlayClip(impactShip[chooseSound],pitch,volume,priority);
	}






}
