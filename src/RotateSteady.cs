/*
 * Spins the object each frame in a pattern chosen by its GameObject name. An object whose name
 * matches none of the six checked names does not rotate.
 */
using UnityEngine;

public class RotateSteady : MonoBehaviour {

	public float rotateSpeed;

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// This value is drawn every frame between 0.5 and 2, so the Carrot's x and z spin gets a
		// jitter that is not scaled by deltaTime.
		float dRotaterPeturb = Random.Range (.5f, 2);

		if (gameObject.name == "RotateArtifactsP1") {

			transform.Rotate (0, rotateSpeed * Time.deltaTime, 0);

		}

		if (gameObject.name == "RotateArtifactsP2") {

			transform.Rotate (0, -rotateSpeed * Time.deltaTime, 0);

		}

		if (gameObject.name == "Rotater") {

			transform.Rotate (0, rotateSpeed * Time.deltaTime, 0);

		}

		if (gameObject.name == "Carrot") {

			transform.Rotate (rotateSpeed * Time.deltaTime + dRotaterPeturb, rotateSpeed * Time.deltaTime, rotateSpeed * Time.deltaTime + dRotaterPeturb);

		}

		if (gameObject.name == "Corn") {
			transform.Rotate (rotateSpeed * Time.deltaTime, 0, 0);
		}

		if(gameObject.name == "MothershipVisual"){
			transform.Rotate(-rotateSpeed*Time.deltaTime, -rotateSpeed*Time.deltaTime, -rotateSpeed*Time.deltaTime);

		}


	}
}
