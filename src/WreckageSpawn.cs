/*
 * Every 30 seconds, starting 2 seconds after Start, spawns a wreckage or a pickup at this object's
 * position with equal chance and aims it at target.
 */
using UnityEngine;

[System.Serializable]
public class WreckageSpawn : MonoBehaviour
{
	public GameObject wreckage;
	public GameObject pickup;
	public GameObject target;

	virtual public void Start()
	{
		InvokeRepeating("SpawnWreckage", 2, 30);
	}

	virtual public void Update()
	{

	}

	virtual public void SpawnWreckage()
	{
		// The int overload excludes the upper bound, so only 0 or 1 comes back.
		int whatWreckage = UnityEngine.Random.Range(0, 2);
		if(whatWreckage == 0)
		{
			GameObject wreck = (GameObject)Instantiate(wreckage, transform.position, Quaternion.identity);
			wreck.GetComponent<Wreckage>().endPoint = target;
		}
		if(whatWreckage == 1)
		{
			GameObject pick = (GameObject)Instantiate(pickup, transform.position, Quaternion.identity);
			pick.GetComponent<Pickup>().endPoint = target;
		}
	}
}
