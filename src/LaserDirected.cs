/*
 * Fires a particle laser: UseLaser moves the emitter to the launcher, pushes the target point
 * targetDistance further along its local y on each call, aims the emitter at it and sets particle
 * lifetime from the distance.
 */
using UnityEngine;

[System.Serializable]
public class LaserDirected : MonoBehaviour {

	// Use this for initialization
	
	public float targetDistance;
	public int direction;
	public GameObject attackPoint;
	public GameObject particleLaunch;
	public GameObject launcher;
	
	public virtual void  Start () {
	
	}
	
	public virtual void  UseLaser () {
	
	print ("USELASERNOW");
	
	
		particleLaunch.transform.position = launcher.transform.position;
		
		Vector3 attackPosition = attackPoint.transform.localPosition;
		  attackPosition.y = attackPosition.y + targetDistance;
		  attackPoint.transform.localPosition = attackPosition;
		float attackDistance = Vector3.Distance (transform.position, attackPoint.transform.position)	;
		  
		particleLaunch.transform.LookAt(attackPoint.transform);
		
		// Distance over 600: a target 300 units from this object gives 0.5 s.
		particleLaunch.particleSystem.startLifetime = attackDistance / 600;
		
}
	
	public virtual void  Update () {
	
		float targetDistance1 = Random.Range(.1f,1.5f);
		
		float targetDistance2 = Random.Range(.1f,1.5f);
	}
}
