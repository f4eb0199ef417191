using UnityEngine;

/// <summary>
/// Empty template with no behaviour; it only does something if attached and filled in.
/// </summary>
[System.Serializable]
public class NewBehaviourScript : MonoBehaviour {

	// Use this for initialization
	
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	
	public virtual void Update () {
	
	}
}
