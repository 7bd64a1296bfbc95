using UnityEngine;

public class Candle : MonoBehaviour {

	public int candleCount;
	public static bool candleToggle;
	public static bool candleEnding;
	public float burnTime = 60;
	protected float timer;

	public GUIStyle candleButton;

	void Awake ()
	{
		//NO CANDLE LIT AT THE START OF THE LEVEL
		candleToggle = false;
		candleEnding = false;
		GetComponent<Light>().enabled = false;
	}

	void Update ()
	{
		//COUNT DOWN THE BURNING CANDLE
		if (candleToggle)
		{
			timer -= Time.deltaTime;
			candleEnding = timer <= 10;

			//PUT THE CANDLE OUT WHEN BURNT DOWN
			if (timer <= 0)
			{
				candleToggle = false;
				candleEnding = false;
				GetComponent<Light>().enabled = false;
			}
		}
	}

	void OnGUI ()
	{
		//LIGHT A CANDLE IF ONE IS IN HAND AND NONE IS LIT - DRAWN AS THE MAP BUTTON IS
		if (!RandomScare.inProgress && !GameObject.Find("Player").GetComponent<PlayerHealth>().dead && candleCount > 0 && !candleToggle)
		{
			if (GUI.Button(new Rect(Screen.width - 100, 100, 100, 100), "LIGHT CANDLE", candleButton) || Input.GetKey("c"))
			{
				candleCount --;
				candleToggle = true;
				GetComponent<Light>().enabled = true;
				timer = burnTime;
			}
		}
	}
}
