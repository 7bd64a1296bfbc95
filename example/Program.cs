// THE EXAMPLE: DOES THE ENGINE'S PART - LOADS THE NIGHT SCENE, RUNS ITS FRAMES AND PLAYS THE PLAYER'S COMMANDS
// dotnet run --project example -- [night]      COMMANDS ON STANDARD INPUT, ONE STATUS LINE AFTER EACH
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	const float frame = 1 / 30f;
	const string usage = "commands: wait S | go NAME | key K | look X Y | click Retry|Quit";
	static bool menu;

	public static int Main (string[] args)
	{
		int night = 1;
		if (args.Length > 0 && (!int.TryParse(args[0], out night) || night < 1))
		{
			System.Console.WriteLine("usage: dotnet run --project example -- [night]");
			return 1;
		}

		//THE ENGINE'S PART: THE NIGHT, THE LEVELS AND HOW TO BUILD THEM, A SEED, THEN LOAD THE NIGHT
		PlayerPrefs.SetInt("Nights", night);
		Application.levels = new string[] { "Menu", "Night" };
		Application.sceneBuilder = name =>
		{
			if (name == "Night")
			{
				NightScene.Build();
			}
			else
			{
				System.Console.WriteLine("MAIN MENU");
				menu = true;
			}
		};
		Random.InitState(System.Environment.TickCount);
		//ONE FRAME LOADS THE NIGHT, THE NEXT WAKES IT
		Application.LoadLevel("Night");
		Engine.Step(frame);
		Engine.Step(frame);

		//PLAY THE COMMANDS UNTIL THE INPUT ENDS OR THE GAME GOES BACK TO THE MENU
		string line;
		while (!menu && (line = System.Console.ReadLine()) != null)
		{
			if (line.Trim() == "")
			{
				continue;
			}
			if (!Play(line.Trim()))
			{
				System.Console.WriteLine(usage);
				continue;
			}
			if (!menu)
			{
				System.Console.WriteLine(Status());
			}
		}
		return 0;
	}

	//ONE COMMAND; FALSE WHEN IT IS NOT ONE
	static bool Play (string line)
	{
		string[] words = line.Split((char[])null, System.StringSplitOptions.RemoveEmptyEntries);
		string rest = line.Substring(words[0].Length).Trim();
		float x, y;
		switch (words[0])
		{
			case "wait":
				if (words.Length != 2 || !Number(words[1], out x) || x < 0)
				{
					return false;
				}
				int frames = (int)System.Math.Round(x / frame);
				for (int i = 0; i < frames; i++)
				{
					Engine.Step(frame);
				}
				return true;

			case "go":
				if (rest == "")
				{
					return false;
				}
				GameObject target = GameObject.Find(rest);
				GameObject player = GameObject.Find("Player");
				if (target == null || player == null)
				{
					System.Console.WriteLine("nothing active is called " + rest);
				}
				else
				{
					player.transform.position = new Vector3(target.transform.position.x, player.transform.position.y, target.transform.position.z);
				}
				Engine.Step(frame);
				return true;

			case "key":
				if (words.Length != 2)
				{
					return false;
				}
				Input.keys.Add(words[1]);
				Engine.Step(frame);
				Input.keys.Clear();
				return true;

			case "look":
				if (words.Length != 3 || !Number(words[1], out x) || !Number(words[2], out y))
				{
					return false;
				}
				Input.axes["Mouse X"] = x;
				Input.axes["Mouse Y"] = y;
				Engine.Step(frame);
				Input.axes.Clear();
				return true;

			case "click":
				if (rest != "Retry" && rest != "Quit")
				{
					return false;
				}
				GameObject gameOver = GameObject.Find("Game Over");
				Transform button = gameOver == null ? null : gameOver.transform.Find(rest);
				if (button == null || !button.gameObject.activeInHierarchy)
				{
					System.Console.WriteLine(rest + " is not shown");
				}
				else if (rest == "Retry")
				{
					GameObject.Find("Player").GetComponent<PlayerHealth>().retryNight();
				}
				else
				{
					GameObject.Find("Player").GetComponent<PlayerHealth>().quitGame();
				}
				Engine.Step(frame);
				return true;
		}
		return false;
	}

	static bool Number (string word, out float value)
	{
		return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	//THE STATUS LINE: TIME, NIGHT, HEALTH, COUNTS, CANDLE, MAP, GHOST, NOTE, WHAT THE GUI AND GAME OVER SCREEN SHOW, END
	static string Status ()
	{
		PlayerHealth health = Night<PlayerHealth>("Player");
		List<string> over = new List<string>();
		Texts(GameObject.Find("Game Over").transform, over);

		return string.Format(CultureInfo.InvariantCulture,
			"t={0:F1} night={1} health={2} dead={3} gold={4}/{5} candles={6}/{7} pages={8}/{9} artifacts={10} inHand={11} lit={12} map={13} ghost={14} note=\"{15}\" gui=[{16}] gameOver=[{17}] end={18}",
			Time.time, PlayerPrefs.GetInt("Nights"), health.health, health.dead,
			Pickup.goldFound, Pickup.goldTotal, Pickup.candlesFound, Pickup.candlesTotal, Pickup.notesFound, Pickup.notesTotal, Pickup.artifactsFound,
			Night<Candle>("Light").candleCount, Candle.candleToggle, MapCam.theMap, SpawnTimer.ghostActive,
			OneLine(Night<TextMesh>("Notes").text), OneLine(string.Join(" | ", GUI.shown)), OneLine(string.Join(" | ", over)),
			Night<EndGame>("stepladder-fbx").EndStatus);
	}

	//A COMPONENT OF THE NIGHT SCENE, WHICH STANDS WHENEVER A STATUS IS PRINTED
	static T Night<T> (string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	//THE TEXTS OF THE ACTIVE TEXT COMPONENTS UNDER AN OBJECT
	static void Texts (Transform parent, List<string> found)
	{
		foreach (Transform child in parent)
		{
			if (child.gameObject.activeInHierarchy)
			{
				Text text = child.GetComponent<Text>();
				if (text != null)
				{
					found.Add(text.text);
				}
				Texts(child, found);
			}
		}
	}

	static string OneLine (string text)
	{
		return text.Replace("\n", " / ");
	}
}
