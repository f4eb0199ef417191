/*
 * Holds player 1's gas, poop and item state; each frame it checks for poop at 100 or more, then
 * flags player 1's win on the Main Camera's HUD and freezes time.
 */
using UnityEngine;

[System.Serializable]
public class PlayerControl : MonoBehaviour {

	public bool hasPoop;
	public bool hasArtifact;
	public bool hasCorn;
	public bool hasCarrot;
	public bool hasPickup;
	public float gasPercentage = 100;
	public float poopPercentage;
	public int artifactCount;

	public PlayerMoveForward playerMoveForward;
	
	public GameObject theCamera;

public virtual void Start () {


playerMoveForward = GameObject.Find("PlayerHolder").GetComponent(typeof(PlayerMoveForward)) as PlayerMoveForward;

theCamera = GameObject.Find("Main Camera");

}

public virtual void  Update () {
		if (poopPercentage >= 100){EndgameWin();}

}

public virtual void  EndgameWin () {

(theCamera.GetComponent(typeof(HUD)) as HUD).player1Win = true;

Time.timeScale = 0;

}
}
