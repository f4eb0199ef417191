using UnityEngine;

/// <summary>
/// Scrolls a scenery tile left at 20 units per second and recycles it on contact.
/// </summary>
public class ScrollTexture : MonoBehaviour {
	
	 public GameObject theTexture;
	 public GameObject begin;

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame 
	public virtual void Update () {
		
		transform.Translate (Vector3.left * (20*Time.deltaTime));
	
	}

	public virtual void OnTriggerEnter(Collider other){
		print ("asdfasdf");
		// On any trigger contact a new tile spawns at the start marker and this one is destroyed,
		// so the scroll loops.
		Instantiate (theTexture, begin.transform.position, Quaternion.identity);
		Destroy (gameObject);

	}
}
