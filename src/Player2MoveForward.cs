/*
 * Moves player two's ship along a stored direction and manages its gas. Each Up Arrow press spends
 * 10 gas to start or re-aim the thrust. Gas refills over time, faster while stopped, up to 100.
 * Player2Rotate sets contactStop on collisions, which holds the ship still until the next press
 * re-aims it along the ship model's facing.
 */
using UnityEngine;

public class Player2MoveForward : MonoBehaviour {

	public float speed = 10;
	public GameObject player2ShipShape;
	public ManageAudio audioScript;
	public Player2Control player2Control;

	public GameObject fartEffect;
	public GameObject fartEffectPoint;


	public bool contactStop;

	public bool outofGas;
	public bool stopped;
	public bool boostUsed;

	public Vector3 movementDirection = Vector3.forward;


	// Use this for initialization
	public virtual void Start () {
		player2ShipShape = GameObject.Find ("Player2Ship");
		audioScript =(ManageAudio)GameObject.Find("Main Camera").GetComponent(typeof(ManageAudio));
		player2Control = (Player2Control)GetComponent (typeof(Player2Control));

  
		stopped = true;
	}
	
	// Update is called once per frame
	public virtual void Update () {

		// Gas refills at 1 per second at all times. With the extra refill below, a stopped ship
		// gains 3 per second, so from 0 it passes 10 after about 3.3 s.
		player2Control.gasPercentage+= Time.deltaTime;


				if(!contactStop && !stopped){
					transform.Translate (movementDirection * speed * Time.deltaTime);
				}

				// With under 10 gas, an Up press halts the ship instead of thrusting.
				if(outofGas && Input.GetKeyDown(KeyCode.UpArrow)){
					stopped = true;
				}

				if(contactStop && Input.GetKeyDown(KeyCode.UpArrow)){
					movementDirection = player2ShipShape.transform.forward;
					contactStop = false;
					// This thrust starts afresh at 10, and only with gas does it move the ship.
					speed = 10;
					if (!outofGas) {
						stopped = false;
						player2Control.gasPercentage -= 10;
					}
					Instantiate (fartEffect, fartEffectPoint.transform.position, fartEffectPoint.transform.rotation);
					audioScript.AudioPlayerMove();

				}

				else if(outofGas == false && Input.GetKeyDown(KeyCode.UpArrow)){

					Instantiate (fartEffect, fartEffectPoint.transform.position, fartEffectPoint.transform.rotation);

					audioScript.AudioPlayerMove();

					// Pressing Up while already heading where the ship faces boosts speed to 20,
					// and a changed facing re-aims at 10 instead. The first branch leaves
					// movementDirection as it is, so at most one of the two runs per press.
					if (movementDirection == player2ShipShape.transform.forward) {
						
						stopped = false;
						speed = 20;
						player2Control.gasPercentage -= 10;
					
					}

					if (movementDirection != player2ShipShape.transform.forward) {
						
						stopped = false;
						speed = 10;
						player2Control.gasPercentage -= 10;
						movementDirection = player2ShipShape.transform.forward;
					}
				}



			
					// These checks run after this frame's spending, so the input code sees the new
					// out-of-gas state only on the next frame.
					if (player2Control.gasPercentage < 10) {
						outofGas = true;
					}

					if (player2Control.gasPercentage >= 10) {
						outofGas = false;
					}
			
		
					if (stopped == true && player2Control.gasPercentage < 100) {
            				player2Control.gasPercentage += Time.deltaTime;
            				player2Control.gasPercentage += Time.deltaTime;
          				}

           					if (player2Control.gasPercentage >= 100) {
                			player2Control.gasPercentage = 100;
            				}
	}

}
