/*
 * Spins this object on all three axes at randomized rates and moves it at a fixed speed toward the
 * endPoint object, destroying it once within 10 units.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Wreckage : MonoBehaviour
{
	public GameObject endPoint;
	public float speed = 10f;

	// Define variables for each rotation axis
	public float rotateSpeed1;
	public float rotateSpeed2;
	public float rotateSpeed3;

	/// <summary>
	/// Inspector values act as a base, so a base of 0 yields a rate between 15 and 30 degrees per
	/// second.
	/// </summary>
	virtual public void Start()
	{
		// Generate random speed for each axis separately
		rotateSpeed1 = UnityEngine.Random.Range(rotateSpeed1 + 15, rotateSpeed1 + 30);
		rotateSpeed2 = UnityEngine.Random.Range(rotateSpeed2 + 15, rotateSpeed2 + 30);
		rotateSpeed3 = UnityEngine.Random.Range(rotateSpeed3 + 15, rotateSpeed3 + 30);
	}

	virtual public void Update()
	{
		transform.Rotate(rotateSpeed1 * Time.deltaTime, rotateSpeed2 * Time.deltaTime, rotateSpeed3 * Time.deltaTime);

		Vector3 target = endPoint.transform.position;
		Vector3 moveDirection = target - transform.position;
		// Normalizing makes speed the distance covered per second, however far the target is.
		moveDirection.Normalize();
		transform.position += moveDirection * (speed * Time.deltaTime);
		float dist = Vector3.Distance(target, transform.position);
		if(dist <= 10)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}
}
