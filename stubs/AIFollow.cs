// STAND-IN FOR THE PATHFINDING PACKAGE'S AIFollow: NO NAVIGATION MESH HERE, SO IT WALKS STRAIGHT ON THE GROUND
// TOWARD WHERE ITS TARGET STOOD AT THE LAST Repath, TURNED TO FACE IT, AND STOPS THERE
using UnityEngine;

public class AIFollow : MonoBehaviour {

	public Transform target;
	public float speed = 3;
	public bool canMove = true;
	public bool canSearch = true;
	protected Vector3 destination;
	protected bool hasDestination;

	public void Repath()
	{
		if (canSearch && target != null)
		{
			destination = target.position;
			hasDestination = true;
		}
	}

	public void Resume()
	{
		canMove = true;
	}

	void Update()
	{
		if (canMove && hasDestination)
		{
			Vector3 goal = new Vector3(destination.x, transform.position.y, destination.z);
			Vector3 way = goal - transform.position;
			if (way.magnitude > 0.001f)
			{
				transform.rotation = Quaternion.Euler(0, Mathf.Atan2(way.x, way.z) * Mathf.Rad2Deg, 0);
			}
			transform.position = Vector3.MoveTowards(transform.position, goal, speed * Time.deltaTime);
		}
	}
}
