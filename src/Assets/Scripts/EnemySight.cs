using UnityEngine;

public class EnemySight : MonoBehaviour {

	public bool visible;

	void Update ()
	{
		//CAN THE ACTIVE GHOST CAMERA SEE THE PLAYER
		GameObject ghostCamera = GameObject.Find("Ghost Camera");
		visible = ghostCamera != null && GetComponent<Renderer>().IsVisibleFrom(ghostCamera.GetComponent<Camera>());
	}
}
