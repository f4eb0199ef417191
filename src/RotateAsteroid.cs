/*
 * Spins an object about all three axes at rates fixed in Start. Each inspector speed is replaced
 * by a random value one to two above it, so 5 becomes something between 6 and 7 degrees per
 * second.
 */
using UnityEngine;

public class RotateAsteroid : MonoBehaviour {

	public float rotateSpeed1;
	public float rotateSpeed2;
	public float rotateSpeed3;

	// Use this for initialization
	public virtual void Start () {

		rotateSpeed1 = Random.Range (rotateSpeed1 + 1, rotateSpeed1 + 2);
		rotateSpeed2 = Random.Range (rotateSpeed2 + 1, rotateSpeed2 + 2);
		rotateSpeed3 = Random.Range (rotateSpeed3 + 1, rotateSpeed3 + 2);
	}
	
	// Update is called once per frame
	public virtual void Update () {
		transform.Rotate (rotateSpeed1 * Time.deltaTime, rotateSpeed2 * Time.deltaTime, rotateSpeed3 * Time.deltaTime);
	}
}
