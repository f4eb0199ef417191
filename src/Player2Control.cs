/*
 * Holds player two's carried-item flags, gas and poop meters and artifact count, which the
 * movement and rotation components read and write; once the poop meter reaches 100 or more, the
 * game ends as a player-two win.
 */
using UnityEngine;

public class Player2Control : MonoBehaviour {
	public bool hasPoop;
	public bool hasArtifact;
	public bool hasCorn;
	public bool hasCarrot;
	public bool hasPickup;

	public float gasPercentage = 100;
	public float poopPercentage;
	public int artifactCount;

	public Player2MoveForward player2MoveForward;
	public GameObject theCamera;

	// Use this for initialization
	public virtual void Start () {

		player2MoveForward = (Player2MoveForward)GameObject.Find ("Player2Holder").GetComponent (typeof(Player2MoveForward));
	theCamera = GameObject.Find ("Main Camera");
	}
	
	// Update is called once per frame
	public virtual void Update () {
if (poopPercentage >= 100) {
			EndgameWin ();
			}
	}

	public virtual void EndgameWin(){
        	((HUD)theCamera.GetComponent (typeof(HUD))).player2Win = true;
		// Freezing scaled time also halts all movement driven by deltaTime.
		Time.timeScale = 0;
    	}	


}
