using UnityEngine;

/// <summary>
/// Moves the parent upward at 50 units per second while allowed and unseen, then plays the parent's
/// sound once when the parent is seen after moving.
/// </summary>
public class PaintingMove : MonoBehaviour {

	protected bool movable;
	protected bool moved;
	protected bool playedOnce;
	
	void Update () 
	{
		//IF THE PAINTING IS MOVABLE AND NOT VISIBLE FROM PLAYERS POINT OF VIEW - MOVE IT
		if (movable && !transform.GetComponent<Renderer>().IsVisibleFrom(Camera.main))
		{
			moved = true;
			transform.parent.transform.Translate(Vector3.up * (50 * Time.deltaTime));
		}
		else
		{
			transform.parent.transform.Translate(Vector3.up * 0);
		}
		if(moved && transform.parent.transform.GetComponent<Renderer>().IsVisibleFrom(Camera.main) && !playedOnce)
		{
			playedOnce = true;
			transform.parent.GetComponent<AudioSource>().Play();
		}
	}

	//IF THE PLAYER IS INSIDE THE TRIGGER - SET IT NOT MOVABLE
	void OnTriggerStay (Collider other)
	{
		// Any other collider staying in the trigger sets movable to true. With several colliders
		// inside, the last call in the frame decides.
		if(other.GetComponent<Collider>().name == "Player")
		{
			movable = false;
		}
		else
		{
			movable = true;
		}
	}
}
