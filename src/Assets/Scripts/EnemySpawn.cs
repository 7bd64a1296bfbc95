using UnityEngine;

public class EnemySpawn : MonoBehaviour {

	public void RespawnIt ()
	{
		//MOVE THE GHOST TO A RANDOM ENEMY SPAWN POINT
		GameObject[] spawnPoints = GameObject.FindGameObjectsWithTag("EnemySpawn");
		GameObject selectedSpawn = spawnPoints[Random.Range(0, spawnPoints.Length)];
		transform.position = selectedSpawn.transform.position;
		transform.rotation = selectedSpawn.transform.rotation;
	}
}
