/*
 * Handles player one's ship: A and D turn it, and trigger contacts halt its motion or grab
 * pickups. While overlapping, the space key collects and delivers poop and artifacts at the
 * poopDepositPlayer1 zone or spends a pickup at the mothership. Results go into PlayerControl and
 * PlayerMoveForward. Spending a pickup runs a coroutine that stops player two and aims the
 * mothership laser at it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerRotate : MonoBehaviour {

	public float rotateSpeed = 100;

	public GameObject playerHolder;
	public GameObject mothership;
	public GameObject player2Holder;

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

	public PlayerMoveForward playerMoveForward;
	public PlayerControl playerControl;


	// Use this for initialization
	public virtual void Start () {
		playerHolder = GameObject.Find ("PlayerHolder");
		player2Holder = GameObject.Find ("Player2Holder");
		mothership = GameObject.Find ("MothershipVisual");

		playerMoveForward = (PlayerMoveForward)GameObject.Find ("PlayerHolder").GetComponent (typeof(PlayerMoveForward));
		playerControl = (PlayerControl)GameObject.Find ("PlayerHolder").GetComponent (typeof(PlayerControl));
		audioScript = (ManageAudio)GameObject.Find ("Main Camera").GetComponent (typeof(ManageAudio));
	}
	
	public virtual void Update () {

		if (Input.GetKey (KeyCode.A)) {
			transform.Rotate (-Vector3.up * rotateSpeed * Time.deltaTime);
		}

		if (Input.GetKey (KeyCode.D)) {
			transform.Rotate (Vector3.up * rotateSpeed * Time.deltaTime);
		}    

		// While the coroutine holds this flag, the attack point is moved onto player two every
		// frame, so the laser tracks that ship as it moves.
		if (laserActive) {
			print ("on");
			((LaserDirected)mothership.GetComponent (typeof(LaserDirected))).attackPoint.transform.position = player2Holder.transform.position;
			print ("2222");
		}

			
	}

	public virtual void OnTriggerEnter(Collider other){

		if (other.tag == "poop" || 
			other.tag == "poopDepositPlayer1" || 
			other.tag == "poopDeposit" ||
			other.tag =="artifact" ||
			other.tag == "asteroid" ||
			other.tag == "mothership"
			) {
			playerMoveForward.contactStop = true;
		}

		if (other.tag == "asteroid") {
			audioScript.ShipImpact ();
		}

		if (other.tag == "pickup") {
			Destroy (other.gameObject);
			pickupHoldingVisual.active = true;
			playerControl.hasPickup = true;
			audioScript.CatchCoin ();
		}
	}

	public virtual void OnTriggerStay(Collider other){
		// A held artifact blocks picking up another. A name other than Carrot or Corn still sets
		// hasArtifact, with no visual.
		if (other.tag == "artifact" && playerControl.hasArtifact == false && Input.GetKeyDown ("space")) {

			Destroy (other.gameObject);

			if (other.name == "Carrot") {
				carrotHoldingVisual.active = true;
				playerControl.hasCarrot = true;
			}

			if (other.name == "Corn") {
				cornHoldingVisual.active = true;
				playerControl.hasCorn = true;
			}

			playerControl.hasArtifact = true;

		}	
				
		if (other.tag == "poop") {
			PoopHealth poopHealth = (PoopHealth)other.GetComponent (typeof(PoopHealth));

				if (playerControl.hasPoop == false) {

					if (Input.GetKeyDown ("space")) {
						poopHealth.health -= 5;
						poopHoldingVisual.active = true;
						playerControl.hasPoop = true;
						audioScript.CollectPoop ();


					}
				}
			
			}

		if (other.tag == "poopDepositPlayer1") {
			// Inside the zone, gas is held at 100 every physics step, even with nothing to
			// deliver.
			playerControl.gasPercentage = 100;

			if (playerControl.hasPoop) {

				if (Input.GetKeyDown ("space")) {
					poopHoldingVisual.active = false;
					playerControl.hasPoop = false;
					// Ten deliveries of 10 each take the meter to 100. Because the index starts at
					// 0 and rises once per delivery, the tenth shows depositSizes entry 9.
					playerControl.poopPercentage = playerControl.poopPercentage + 10;
					print ("0101010101");
					depositSizes [currentDepositLevel].active = true;
					currentDepositLevel++;
					playerControl.gasPercentage = 100;
					audioScript.DepositPoop ();

				}
			}

			// This is checked apart from the poop delivery, so one space press delivers both when
			// both are carried.
			if (playerControl.hasArtifact) {

				
					if (Input.GetKeyDown ("space")) {
						playerControl.hasArtifact = false;
						playerControl.artifactCount++;

						if (playerControl.hasCorn) {
							cornHoldingVisual.active = false;
							cornDepositVisual.active = true;
							print ("7777");
							playerControl.hasCorn = false;

						}
						if (playerControl.hasCarrot) {

							carrotHoldingVisual.active = false;
							carrotDepositVisual.active = true;
							playerControl.hasCarrot = false;
						}
					}

				
			}
		}


		// hasPickup is cleared before the coroutine starts, so each held pickup starts one laser
		// run.
		if (other.tag == "mothership" && playerControl.hasPickup == true) {
			print ("00000");
			if (Input.GetKeyDown ("space")) {
				print ("----------");
				pickupHoldingVisual.active = false;
				playerControl.hasPickup = false;
				StartCoroutine (ActivateLaser ());
				print ("1111");
				audioScript.DepositCoin ();

			}

			
		}
			


	}

	/// <summary>
	/// The run lasts about 2.5 s of scaled time. UseLaser is called at 0.5 s, along with the impact
	/// sound and an effect 10 units above player two. Aiming ends and the aim point returns to the
	/// launcher at 1.75 s, and UseLaser is called again at 2.5 s.
	/// </summary>
	public virtual IEnumerator ActivateLaser(){

		print ("3333");
		((Player2MoveForward)player2Holder.GetComponent (typeof(Player2MoveForward))).stopped = true;
		laserActive = true;
		((Player2Control)player2Holder.GetComponent (typeof(Player2Control))).gasPercentage = 0;
		     yield return new WaitForSeconds (.5f);
		     ((LaserDirected)mothership.GetComponent (typeof(LaserDirected))).UseLaser ();
		audioScript.LaserImpact ();
		Instantiate (laserContactEffect, new Vector3 (player2Holder.transform.position.x, player2Holder.transform.position.y+10, player2Holder.transform.position.z), Quaternion.identity);
			yield return new WaitForSeconds (.5f);
		yield return new WaitForSeconds (.75f);
		laserActive = false;
		((LaserDirected)mothership.GetComponent (typeof(LaserDirected))).attackPoint.transform.position = ((LaserDirected)mothership.GetComponent (typeof(LaserDirected))).launcher.transform.position;
		yield return new WaitForSeconds (.75f);
		((LaserDirected)mothership.GetComponent (typeof(LaserDirected))).UseLaser ();

	}
		



}
