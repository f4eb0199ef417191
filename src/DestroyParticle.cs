/*
 * Removes its own game object three seconds after it starts, through the overridable Kill method.
 */
using UnityEngine;
using System.Collections;



[System.Serializable]
public class DestroyParticle : MonoBehaviour {

	// Use this for initialization
	public virtual IEnumerator  Start () {
		yield return new WaitForSeconds(3);
		Kill();
	}
	
	
	public virtual void  Kill () {
		Destroy(gameObject);
	}
}
