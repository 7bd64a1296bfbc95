/*
 * At start, moves this object onto one randomly picked Exit-tagged object, copying its x and y
 * rotation but fixing z at 180.
 */
using UnityEngine;

public class RandomExit : MonoBehaviour {
	
	protected GameObject[] listExit;
	protected int ranExit;

	void Start () 
	{
		listExit = GameObject.FindGameObjectsWithTag("Exit");
		// Integer Random.Range excludes the upper bound, so with three exits ranExit is 0, 1 or 2.
		ranExit = Random.Range(0, listExit.Length);

		transform.position = listExit[ranExit].transform.position;
		transform.localEulerAngles = new Vector3(listExit[ranExit].transform.localEulerAngles.x,listExit[ranExit].transform.localEulerAngles.y, 180);
	}
}
