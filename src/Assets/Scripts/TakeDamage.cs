using UnityEngine;

public class TakeDamage : MonoBehaviour {

	public Texture2D flashTexture;
	protected float alpha;

	public void fadeIn ()
	{
		//SHOW THE FLASH AT FULL ALPHA
		alpha = 1;
	}

	protected void Update ()
	{
		//FADE THE FLASH AWAY IN A SECOND
		if (alpha > 0)
		{
			alpha = Mathf.Max(alpha - Time.deltaTime, 0);
		}
	}

	protected void OnGUI ()
	{
		//DRAW THE FLASH OVER THE SCREEN
		if (alpha > 0)
		{
			Color temp = GUI.color;
			temp.a = alpha;
			GUI.color = temp;
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), flashTexture);
		}
	}
}
