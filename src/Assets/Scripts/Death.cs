using UnityEngine;

//THE SAME SCREEN TEXTURE AS TAKE DAMAGE (ITS OWN BLACK ONE), FADING IN AND KEPT THERE WHILE ENABLED
public class Death : TakeDamage {

	protected bool fading;

	public void fadeOut ()
	{
		//START FADING TO BLACK
		fading = true;
	}

	new protected void Update ()
	{
		//FADE THE BLACK SCREEN IN
		if (fading && alpha < 1)
		{
			alpha = Mathf.Min(alpha + Time.deltaTime, 1);
		}
	}
}
