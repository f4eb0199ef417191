/*
 * Moves a spinning pickup toward endPoint and removes it within 10 units of it or on touching a
 * player; a collider tagged player1 or player2 gets its pickupHoldingVisual turned on.
 */
using UnityEngine;

[System.Serializable]
public class Pickup : MonoBehaviour {

	public GameObject endPoint;
	public float speed = 10;
	
	public float rotateSpeed1;
	public float rotateSpeed2;
	public float rotateSpeed3;

public virtual void Start () {

	rotateSpeed1 = Random.Range(rotateSpeed1+0, rotateSpeed1+0);
	// Only the y spin gets a random 15 to 30 degrees per second added; the x and z ranges have
	// equal ends.
	rotateSpeed2 = Random.Range(rotateSpeed2+15, rotateSpeed2+30);
	rotateSpeed3 = Random.Range(rotateSpeed3+0, rotateSpeed3+0);
	
}


public virtual void  Update () {
	
		transform.Rotate(rotateSpeed1 * Time.deltaTime,rotateSpeed2 * Time.deltaTime,rotateSpeed3 * Time.deltaTime);	
	
		
		Vector3 target = endPoint.transform.position;
 
		// Get Vector3 direction from transform.position to the end point
		Vector3 direction = target - transform.position;
		 
		// Normalize direction
		direction.Normalize ();
		 
		// Calculate new position
		transform.position += direction * (speed * Time.deltaTime);
		
		float distanceFromUse = Vector3.Distance(target, transform.position);
	
	if (distanceFromUse<=10){
	
	Destroy(gameObject);
	
	}
	

}
	
	public virtual void OnTriggerEnter(Collider other) {

	if (other.tag == "player1"){
	
		// Destroy takes effect at the end of the frame, so the next line still runs.
		Destroy(gameObject);
		
		(other.GetComponent(typeof(PlayerRotate)) as PlayerRotate).pickupHoldingVisual.active = true;
		
	
	}
	
	if (other.tag == "player2"){
	
		Destroy(gameObject);
		
		(other.GetComponent(typeof(Player2Rotate)) as Player2Rotate).pickupHoldingVisual.active = true;
		
	
	}
	
	
	
	}

}
