/*
 * Spins the object every frame, swaps big for small once health is 5 or less, and destroys it at 0
 * or less.
 */
using System;
using UnityEngine;

[Serializable]
public class PoopHealth : MonoBehaviour {

	public GameObject big;
    public GameObject small;

    public int health = 10;
    public float rotateSpeed;

    public void Start() {
    }
    
    public void Update() {
        // Scaled by deltaTime so the spin is in degrees per second.
        transform.Rotate(0, -rotateSpeed * Time.deltaTime, 0, Space.Self);

        if (health <= 5) {
            big.active = false;
            small.active = true;
        }
        if (health <= 0) Destroy(gameObject);
    }
}
