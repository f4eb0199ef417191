/*
 * Turns player two's ship with the arrow keys and reacts to its trigger contacts. On contact,
 * solid tagged objects halt its motion and a pickup is taken. While overlapping, a Ctrl press
 * collects poop or an artifact, delivers it at player two's deposit zone, or spends a held pickup
 * at the mothership. Results go into Player2Control and Player2MoveForward. Spending a pickup
 * starts a coroutine that stops player one's ship and empties its gas, while Update keeps the
 * mothership's laser aim on player one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Player2Rotate : MonoBehaviour {


	public float rotateSpeed = 100;

	public GameObject player2Holder;
	public GameObject mothership;
	public GameObject player1Holder;

	public GameObject laserContactEffect;
	public ManageAudio audioScript;

	public int currentDepositLevel;
	public List<GameObject> depositSizes = new List<GameObject>();

	public bool laserActive;

	public GameObject poopHoldingVisual;
	public GameObject cornHoldingVisual;
	public GameObject cornDepositVisual;
	public GameObject carrotHoldingVisual;
	public GameObject carrotDepositVisual;
	public GameObject pickupHoldingVisual;
	public GameObject poopDepositVisual;

	public Player2MoveForward player2MoveForward;
	public Player2Control player2Control;

	// Use this for initialization
	public virtual void Start () {
		player2Holder = GameObject.Find ("Player2Holder");
		player1Holder = GameObject.Find ("PlayerHolder");
		mothership = GameObject.Find ("MothershipVisual");

		player2MoveForward = (Player2MoveForward)GameObject.Find ("Player2Holder").GetComponent (typeof(Player2MoveForward));
		player2Control = (Player2Control)GameObject.Find ("Player2Holder").GetComponent (typeof(Player2Control));
		audioScript = (ManageAudio)GameObject.Find ("Main Camera").GetComponent (typeof(ManageAudio));
	}
	
	// Update is called once per frame
	public virtual void Update () {

		if (Input.GetKey (KeyCode.LeftArrow)) {
			transform.Rotate (-Vector3.up * rotateSpeed * Time.deltaTime);

		}

		if (Input.GetKey (KeyCode.RightArrow)) {
			transform.Rotate (Vector3.up * rotateSpeed * Time.deltaTime);
		}    

		if (laserActive) {
			print ("on");
			((LaserDirected)mothership.GetComponent (typeof(LaserDirected))).attackPoint.transform.position = player1Holder.transform.position;
			print ("2222");
		}
	}

	public virtual void OnTriggerEnter(Collider other){

		// Any of these tags halts travel until the next Up Arrow press re-aims the ship along its
		// facing. Pickups are not listed, so flying through one does not stop the ship.
		if (other.tag == "poop" || 
			other.tag == "poopDepositPlayer1" || 
			other.tag == "poopDepositPlayer2" ||
			other.tag =="artifact" ||
			other.tag == "asteroid" ||
			other.tag == "mothership"
		) {
			player2MoveForward.contactStop = true;
		}

		if (other.tag == "asteroid") {
			audioScript.ShipImpact ();
		}

		if (other.tag == "pickup") {
			print ("1111");
			Destroy (other.gameObject);
			pickupHoldingVisual.active = true;
			player2Control.hasPickup = true;
			audioScript.CatchCoin ();
		}
	}

	/// <summary>
	/// This runs each physics step during overlap, but every action also needs GetKeyDown, so it
	/// fires only in the frame Ctrl goes down and a held key does not repeat it.
	/// </summary>
	public virtual void OnTriggerStay(Collider other){
		if (other.tag == "artifact" && player2Control.hasArtifact == false) {

			// Right and left Ctrl are handled in separate blocks; pressing both in one frame runs
			// only the first.
			if (Input.GetKeyDown (KeyCode.RightControl)) {

				Destroy (other.gameObject);

				// The name picks the visual and kind flag. An artifact named neither Carrot nor
				// Corn is still destroyed and marked as held, with no visual shown.
				if (other.name == "Carrot") {
					carrotHoldingVisual.active = true;
					player2Control.hasCarrot = true;
				}

				if (other.name == "Corn") {
					cornHoldingVisual.active = true;
					player2Control.hasCorn = true;
				}

				player2Control.hasArtifact = true;
			}

			else if (Input.GetKeyDown (KeyCode.LeftControl)) {
				Destroy (other.gameObject);

				if (other.name == "Carrot") {
					carrotHoldingVisual.active = true;
					player2Control.hasCarrot = true;
				}

				if (other.name == "Corn") {
					cornHoldingVisual.active = true;
					player2Control.hasCorn = true;
				}

				player2Control.hasArtifact = true;
			}
		}	
				
		// The poop object is not destroyed: each collection lowers its PoopHealth health by 5. The
		// ship carries at most one load, since the block needs hasPoop to be false.
		if (other.tag == "poop") {
			PoopHealth poopHealth = (PoopHealth)other.GetComponent (typeof(PoopHealth));
				if (player2Control.hasPoop == false) {
					if (Input.GetKeyDown (KeyCode.RightControl)) {
						poopHealth.health -= 5;
						poopHoldingVisual.active = true;
						player2Control.hasPoop = true;
						audioScript.CollectPoop ();
					}


					else if (Input.GetKeyDown (KeyCode.LeftControl)) {
						poopHealth.health -= 5;
						poopHoldingVisual.active = true;
						player2Control.hasPoop = true;
						audioScript.CollectPoop ();
					}


				}
			
			}




		// Inside this zone, gas is reset to 100 every physics step, whether or not anything is
		// delivered.
		if (other.tag == "poopDepositPlayer2") {
			player2Control.gasPercentage = 100;
			if (player2Control.hasPoop) {

				if (Input.GetKeyDown (KeyCode.RightControl)) {
					poopHoldingVisual.active = false;
					player2Control.hasPoop = false;
					// Each delivery adds 10, so the tenth brings the meter from 90 to 100, which
					// Player2Control treats as a win. That delivery shows depositSizes entry 9.
					player2Control.poopPercentage = player2Control.poopPercentage + 10;
					// depositSizes needs an entry for every delivery.
					depositSizes [currentDepositLevel].active = true;
					currentDepositLevel++;
					player2Control.gasPercentage = 100;
					audioScript.DepositPoop ();
				}

				else if (Input.GetKeyDown (KeyCode.LeftControl)) {
					poopHoldingVisual.active = false;
					player2Control.hasPoop = false;
					player2Control.poopPercentage = player2Control.poopPercentage + 10;
					depositSizes [currentDepositLevel].active = true;
					currentDepositLevel++;
					player2Control.gasPercentage = 100;
					audioScript.DepositPoop ();
				}

			}

			// This is separate from the poop block, so a ship carrying both poop and an artifact
			// delivers both with one Ctrl press.
			if (player2Control.hasArtifact) {

				if (Input.GetKeyDown (KeyCode.RightControl)) {
					player2Control.hasArtifact = false;
					player2Control.artifactCount++;

					if (player2Control.hasCorn) {
						print ("99999");
						cornHoldingVisual.active = false;
						cornDepositVisual.active = true;
						player2Control.hasCorn = false;

					}
					if (player2Control.hasCarrot) {

						carrotHoldingVisual.active = false;
						carrotDepositVisual.active = true;
						player2Control.hasCarrot = false;
					}
				}

				else if (Input.GetKeyDown (KeyCode.LeftControl)) {
					player2Control.hasArtifact = false;
					player2Control.artifactCount++;

					if (player2Control.hasCorn) {
						print ("99999");
						cornHoldingVisual.active = false;
						cornDepositVisual.active = true;
						player2Control.hasCorn = false;

					}
					if (player2Control.hasCarrot) {

						carrotHoldingVisual.active = false;
						carrotDepositVisual.active = true;
						player2Control.hasCarrot = false;
					}
				}
			}
		}


		if (other.tag == "mothership" && player2Control.hasPickup == true) {
			print ("00000");
			if (Input.GetKeyDown (KeyCode.RightControl)){
				pickupHoldingVisual.active = false;
				player2Control.hasPickup = false;
				StartCoroutine (ActivateLaser ());
				print ("1111");
				audioScript.DepositCoin ();
			}

			else if (Input.GetKeyDown (KeyCode.LeftControl)){
				pickupHoldingVisual.active = false;
				player2Control.hasPickup = false;
				StartCoroutine (ActivateLaser ());
				print ("1111");
				audioScript.DepositCoin ();
			}
		}
		
	}

	/// <summary>
	/// Timeline: at once, player one is stopped, its gas is set to 0 and aiming begins. At 0.5 s
	/// UseLaser runs, the impact sound plays and an effect spawns 10 units above player one. At
	/// 1.75 s aiming ends and the attack point returns to the launcher. At 2.5 s UseLaser is called
	/// again.
	/// </summary>
	public virtual IEnumerator ActivateLaser(){

		print ("3333");
		((PlayerMoveForward)player1Holder.GetComponent (typeof(PlayerMoveForward))).stopped = true;
		laserActive = true;
		((PlayerControl)player1Holder.GetComponent (typeof(PlayerControl))).gasPercentage = 0;
		// WaitForSeconds counts scaled time, so if a win sets timeScale to 0 mid-run, the
		// coroutine pauses here.
		yield return new WaitForSeconds (.5f);
		((LaserDirected)mothership.GetComponent (typeof(LaserDirected))).UseLaser ();
		audioScript.LaserImpact ();
		Instantiate (laserContactEffect, new Vector3 (player1Holder.transform.position.x, player1Holder.transform.position.y+10, player1Holder.transform.position.z), Quaternion.identity);
		yield return new WaitForSeconds (.5f);
		yield return new WaitForSeconds (.75f);
		// The flag is cleared before the attack point is moved back, so Update no longer pulls it
		// onto player one and the reset is not overwritten next frame.
		laserActive = false;
		((LaserDirected)mothership.GetComponent (typeof(LaserDirected))).attackPoint.transform.position = ((LaserDirected)mothership.GetComponent (typeof(LaserDirected))).launcher.transform.position;
		yield return new WaitForSeconds (.75f);
		((LaserDirected)mothership.GetComponent (typeof(LaserDirected))).UseLaser ();

	}







}
