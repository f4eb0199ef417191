/*
 * Moves player 1 and manages its gas. Each W press with gas is a thrust opposite the ship shape's
 * forward at speed 10, or 20 if already heading that way, costing 10 gas with an effect and sound;
 * after a contact stop the next W restarts, and W while out of gas stops the ship.
 */
using UnityEngine;

[System.Serializable]
public class PlayerMoveForward : MonoBehaviour {

	public float speed = 10;
	
	public GameObject playerShipShape;

	public ManageAudio audioScript;

public PlayerControl playerControl;

public GameObject fartEffect;

public GameObject fartEffectPoint;

public bool contactStop;

public bool outofGas;

public bool stopped;

public bool boostUsed;

public Vector3 movementDirection = Vector3.forward;
	
public virtual void Start () {

playerShipShape = GameObject.Find("PlayerShip");
audioScript = GameObject.Find("Main Camera").GetComponent(typeof(ManageAudio)) as ManageAudio;
playerControl = GetComponent(typeof(PlayerControl)) as PlayerControl;
stopped = true;

}

public virtual void  Update () {

	// Gas grows by one per second always, and two more while stopped below 100, so 3 per second
	// when parked; the check at the end caps it at 100.
	playerControl.gasPercentage = playerControl.gasPercentage + Time.deltaTime;
	

if (!contactStop && !stopped){	
// Translate defaults to local space, so movementDirection is taken relative to this holder's
// rotation.
transform.Translate(movementDirection*speed*Time.deltaTime);
}

if (outofGas&&Input.GetKeyDown(KeyCode.W)) { 
stopped = true;

}

if (contactStop&&Input.GetKeyDown(KeyCode.W)) {

movementDirection = -playerShipShape.transform.forward;


contactStop = false;

// This W is the thrust out of the stop: it starts afresh at 10, and only with gas does it move the ship.
speed = 10;
if (!outofGas){stopped = false; playerControl.gasPercentage = playerControl.gasPercentage - 10;}

Object.Instantiate(fartEffect, fartEffectPoint.transform.position, fartEffectPoint.transform.rotation);
		
		audioScript.AudioPlayerMove(); // *Player 1

print("2222");
}




else if (!outofGas&&Input.GetKeyDown(KeyCode.W)){

		Object.Instantiate(fartEffect, fartEffectPoint.transform.position, fartEffectPoint.transform.rotation);
		audioScript.AudioPlayerMove(); // *Player 1

	if (movementDirection == -playerShipShape.transform.forward){
	
	stopped = false;
	speed = 20;
	playerControl.gasPercentage = playerControl.gasPercentage - 10;
	
	}	
	
	if (movementDirection != -playerShipShape.transform.forward){
		
stopped = false;
speed = 10;
playerControl.gasPercentage = playerControl.gasPercentage - 10;
movementDirection = -playerShipShape.transform.forward;
	}



}

// Evaluated after the input, so a thrust taking gas from 15 to 5 sets outofGas this frame and the
// next W stops the ship.
if (playerControl.gasPercentage < 10){outofGas = true;}
if (playerControl.gasPercentage >= 10){outofGas = false;}

if (stopped && playerControl.gasPercentage < 100) {
playerControl.gasPercentage = playerControl.gasPercentage + Time.deltaTime;
playerControl.gasPercentage = playerControl.gasPercentage + Time.deltaTime;

}


if (playerControl.gasPercentage >= 100){playerControl.gasPercentage = 100;}

}


}
