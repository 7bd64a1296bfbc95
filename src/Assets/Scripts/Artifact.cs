using UnityEngine;

public class Artifact : MonoBehaviour {

	public static GameObject selectedItemSpawn;

	void Awake ()
	{
		//PICK A RANDOM ITEM SPAWN AND MOVE THE ARTIFACT ONTO IT
		GameObject[] itemSpawns = GameObject.FindGameObjectsWithTag("ItemSpawn");
		selectedItemSpawn = itemSpawns[Random.Range(0, itemSpawns.Length)];
		transform.position = selectedItemSpawn.transform.position;
	}
}
