// THE PLAYER'S NIGHT: NOTES, PICKUPS, ARTIFACT AND EXIT, HEALTH, CANDLE, MAP, LEVEL RANDOMISING, CAMERA, MESHES
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class NightTests {

	static int Count (string name)
	{
		return Object.FindObjectsOfType(typeof(Pickup)).Count(p => p.name == name);
	}

	//THE NIGHT TITLE FIRST, THEN A PAGE ADDS ONE OF THAT NIGHT'S NOTES
	[Fact]
	public void NotesShowTheNightThenAPagesNote ()
	{
		Night.Start(2);
		Notes notes = Night.Get<Notes>("Notes");
		Night.Wait(0.5f);
		Assert.Equal("NIGHT 2", Night.Get<TextMesh>("Notes").text);
		string[] nightNotes = notes.noteList.ToArray();
		Night.Go("Paper");
		Night.Wait(8);
		string note = Night.Get<TextMesh>("Notes").text;
		Assert.Equal(1, Pickup.notesFound);
		Assert.Equal(34, notes.noteList.Count);
		Assert.Contains(note, nightNotes);
		Assert.DoesNotContain(note, notes.noteList);
	}

	//NOTES RULE: EACH NIGHT'S SEVEN DIARY PAGES, NIGHT 4 ON THE LAST ONES, WITH THE 28 CREEPY NOTES
	[Theory]
	[InlineData(1, "Day 1...")]
	[InlineData(3, "Day 15...")]
	[InlineData(6, "Day 22...")]
	public void EachNightHasItsDiary (int night, string first)
	{
		Night.Start(night);
		Notes notes = Night.Get<Notes>("Notes");
		Assert.StartsWith(first, notes.noteList[0]);
		Assert.Equal(35, notes.noteList.Count);
	}

	//NOTES RULE: ONCE EVERY NOTE IS FOUND A PAGE IS BLANK
	[Fact]
	public void APageIsBlankOnceNoNoteIsLeft ()
	{
		Night.Start(1);
		Notes notes = Night.Get<Notes>("Notes");
		Night.Wait(0.5f);
		for (int i = 0; i <= 35; i++)
		{
			notes.GenerateNote();
		}
		Assert.Equal("just a blank page", Night.Get<TextMesh>("Notes").text);
		Assert.Equal(35, notes.foundNotes.Count);
	}

	//WALKING ONTO GOLD, A CANDLE AND A PAGE TAKES EACH
	[Fact]
	public void PickupsAreTaken ()
	{
		Night.Start(1);
		foreach (string item in new string[] { "Goldbar", "Candle", "Paper" })
		{
			Night.Go(item);
			Night.Wait(1);
		}
		Assert.Equal(new int[] { 1, 1, 1 }, new int[] { Pickup.goldFound, Pickup.candlesFound, Pickup.notesFound });
		Assert.Equal(1, Night.Get<Candle>("Light").candleCount);
		Assert.Equal(Pickup.candlesTotal - 1, Count("Candle"));
	}

	//PICKUP RULE: AN ITEM SHOWS ONLY WITHIN 20 M AND IN VIEW, AND IS TAKEN ONLY WITHIN 3 M
	[Fact]
	public void AnItemShowsWithin20MetresInView ()
	{
		Night.Start(1);
		GameObject paper = GameObject.Find("Paper");
		Transform player = GameObject.Find("Player").transform;
		player.position = paper.transform.position + new Vector3(0, 0.5f, 10);
		Night.Wait(0.1f);
		Assert.False(paper.GetComponent<Renderer>().enabled);
		player.position = paper.transform.position + new Vector3(0, 0.5f, -25);
		Night.Wait(0.1f);
		Assert.False(paper.GetComponent<Renderer>().enabled);
		player.position = paper.transform.position + new Vector3(0, 0.5f, -10);
		Night.Wait(0.1f);
		Assert.True(paper.GetComponent<Renderer>().enabled);
		Assert.Equal(0, Pickup.notesFound);
	}

	//PICKUP RULE: AN ITEM ON THE ARTIFACT'S SPAWN IS REMOVED AND ITS TOTAL LOWERED, UNLESS ON A BIG BOX
	[Theory]
	[InlineData(4, 1)]
	[InlineData(5, 0)]
	public void AnItemUnderTheArtifactIsRemoved (int spawn, int removed)
	{
		Night.Start(1, 1, () =>
		{
			GameObject[] spawns = GameObject.FindGameObjectsWithTag("ItemSpawn");
			for (int i = 0; i < spawns.Length; i++)
			{
				if (i != spawn) spawns[i].tag = "Untagged";
			}
		});
		Night.Wait(0.1f);
		Assert.Equal(2 - removed, Count("Paper"));
		Assert.Equal(2 - removed, Pickup.notesTotal);
	}

	//THE ARTIFACT UNLOCKS THE EXIT AND BRINGS THE GHOST SOONER; THE EXIT THEN STARTS THE NEXT NIGHT
	[Fact]
	public void TheArtifactOpensTheExitToTheNextNight ()
	{
		Night.Start(1);
		SpawnTimer spawnTimer = Night.Get<SpawnTimer>("Ghost Group");
		Assert.Equal(Artifact.selectedItemSpawn.transform.position, GameObject.Find("lavendar diamond").transform.position);
		Night.Go("lavendar diamond");
		Night.Wait(1);
		Assert.Equal(1, Pickup.artifactsFound);
		Assert.False(Night.Get<EndGame>("stepladder-fbx").locked);
		Assert.InRange(spawnTimer.ghostTimer, spawnTimer.ghostRandom - 10, spawnTimer.ghostRandom - 8.5f);
		Assert.Contains("Artifact Found\nFind The Exit", GUI.shown);
		Night.Go("stepladder-fbx");
		Night.Wait(2);
		Assert.Equal(2, PlayerPrefs.GetInt("Nights"));
		Assert.Equal(0, Pickup.artifactsFound);
		Assert.Equal(35, Night.Get<Notes>("Notes").noteList.Count);
		Assert.True(Night.Get<EndGame>("stepladder-fbx").locked);
	}

	//EXIT RULE: LOCKED, THE EXIT DOES NOTHING
	[Fact]
	public void ALockedExitDoesNothing ()
	{
		Night.Start(1);
		Night.Go("stepladder-fbx");
		Night.Wait(2);
		Assert.False(Night.Get<EndGame>("stepladder-fbx").EndStatus);
		Assert.Equal(1, PlayerPrefs.GetInt("Nights"));
		Assert.Equal(1, AudioListener.volume);
	}

	//AN ATTACK HURTS, SHAKES AND FLASHES, THEN NONE FOR 3 SECONDS; HEALING ONLY AFTER 10
	[Fact]
	public void AttacksAreGuardedAndHealthRegenerates ()
	{
		Night.Start(1);
		PlayerHealth health = Night.Player;
		health.Attack(25);
		Assert.Equal(75, health.health);
		Assert.Equal(0.5f, Night.Get<Shake>("Main Camera").shake);
		Assert.Equal(1f, Night.Field<float>(Night.Get<TakeDamage>("Main Camera"), "alpha"));
		Night.Wait(2.9f);
		health.Attack(25);
		Assert.Equal(75, health.health);
		Night.Wait(0.2f);
		health.Attack(25);
		Assert.Equal(50, health.health);
		Night.Wait(9.8f);
		Assert.Equal(50, health.health);
		Night.Wait(3);
		Assert.Equal(100, health.health);
	}

	//HEALTH RULE: DEATH SENDS THE NIGHTS BACK TO 1, COUNTS IT, FADES TO BLACK, THEN GAME OVER WITHOUT RETRY; QUIT GOES TO THE MENU
	[Fact]
	public void DeathShowsGameOverAndQuitLoadsTheMenu ()
	{
		Night.Start(3);
		Night.Player.Attack(100);
		Assert.True(Night.Player.dead);
		Assert.Equal(1, PlayerPrefs.GetInt("Nights"));
		Assert.Equal(1, PlayerPrefs.GetInt("deaths"));
		Night.Wait(5);
		Assert.Equal(1f, Night.Field<float>(Night.Get<Death>("Main Camera"), "alpha"));
		Assert.False(GameObject.Find("Game Over").transform.Find("Quit").gameObject.activeSelf);
		Night.Wait(6);
		Transform gameOver = GameObject.Find("Game Over").transform;
		Assert.Equal("You Have Died", gameOver.Find("Text").GetComponent<UnityEngine.UI.Text>().text);
		Assert.False(gameOver.Find("Retry").gameObject.activeSelf);
		Assert.True(gameOver.Find("Quit").gameObject.activeSelf);
		Assert.False(Night.Get<Death>("Main Camera").enabled);
		Night.Player.quitGame();
		Night.Wait(0.1f);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	//HEALTH RULE: RETRY REPLAYS THE NIGHT ONLY AFTER A WATCHED AD, OFFERED ONLY WHILE ONE IS READY
	[Theory]
	[InlineData(false, 1, 0)]
	[InlineData(true, 4, 100)]
	public void RetryNeedsAWatchedAd (bool adReady, int nightAfter, int healthAfter)
	{
		Night.Start(4);
		Advertisement.adReady = true;
		Night.Wait(0.1f);
		Advertisement.adReady = adReady;
		Night.Player.Attack(100);
		Night.Wait(11);
		Assert.Equal(adReady, GameObject.Find("Game Over").transform.Find("Retry").gameObject.activeSelf);
		Assert.Equal(adReady, GameObject.Find("Game Over").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text.EndsWith("Night 4?"));
		Night.Player.retryNight();
		Night.Wait(0.1f);
		Assert.Equal(nightAfter, PlayerPrefs.GetInt("Nights"));
		Assert.Equal(healthAfter, Night.Player.health);
	}

	//A CANDLE IN HAND IS LIT WITH "c", BURNS 60 SECONDS, ENDS IN ITS LAST 10, THEN GOES OUT
	[Fact]
	public void ACandleLightsBurnsAndEnds ()
	{
		Night.Start(1);
		Candle candle = Night.Get<Candle>("Light");
		Night.Key("c");
		Assert.False(Candle.candleToggle);
		candle.candleCount = 2;
		Night.Key("c");
		Night.Key("c");
		Assert.Equal(1, candle.candleCount);
		Assert.True(Candle.candleToggle && candle.GetComponent<Light>().enabled);
		Night.Wait(49);
		Assert.False(Candle.candleEnding);
		Night.Wait(2);
		Assert.True(Candle.candleEnding && Candle.candleToggle);
		Night.Wait(9.5f);
		Assert.False(Candle.candleToggle || Candle.candleEnding || candle.GetComponent<Light>().enabled);
	}

	//"m" OPENS THE MAP AND PAUSES TIME; "space" CLOSES IT
	[Fact]
	public void TheMapPausesTime ()
	{
		Night.Start(1);
		Night.Key("m");
		Assert.True(MapCam.theMap && Night.Get<Camera>("Map Camera").enabled);
		float time = Time.time;
		Night.Wait(2);
		Assert.Equal(time, Time.time);
		Night.Key("space");
		Assert.False(MapCam.theMap || Night.Get<Camera>("Map Camera").enabled);
		Assert.Equal(1, Time.timeScale);
	}

	//THE EXIT, THE PLAYER AND THE RANDOM GOLD BAR ARE PLACED AT RANDOM
	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	public void TheLevelIsRandomised (int seed)
	{
		Randomizer randomizer = null;
		Night.Start(1, seed, () => randomizer = (Randomizer)Object.FindObjectsOfType(typeof(Randomizer))[0]);
		Transform exit = GameObject.Find("stepladder-fbx").transform;
		Assert.Contains(GameObject.FindGameObjectsWithTag("Exit"), e => e.transform.position.x == exit.position.x && e.transform.position.z == exit.position.z);
		Assert.Equal(180, exit.localEulerAngles.z, 1);
		Vector3 player = GameObject.Find("Player").transform.position;
		Assert.Contains(GameObject.FindGameObjectsWithTag("Respawn"), r => r.transform.position.x == player.x);
		Assert.Equal(randomizer.random == 0, randomizer.gameObject.activeSelf);
	}

	//LEVEL RULE: RANDOMMAP NEVER GIVES THE LAST MAP TWICE IN A ROW UNLESS THE SECOND DRAW REPEATS IT
	[Fact]
	public void TheLastMapIsDrawnAgain ()
	{
		for (int seed = 1; seed <= 6; seed++)
		{
			Random.InitState(seed);
			int first = Random.Range(0, 2), second = Random.Range(0, 2);
			Engine.Clear();
			PlayerPrefs.SetInt("Last Map", 0);
			RandomMap randomMap = new GameObject("Game Manager").AddComponent<RandomMap>();
			randomMap.maps = new GameObject[] { new GameObject("Map 1"), new GameObject("Map 2") };
			randomMap.randomMapToggle = true;
			Random.InitState(seed);
			Engine.Step(Night.Frame);
			int chosen = first != 0 ? first : second;
			Assert.True(randomMap.maps[chosen].activeSelf && !randomMap.maps[1 - chosen].activeSelf);
			Assert.Equal(chosen, PlayerPrefs.GetInt("Last Map"));
		}
	}

	//THE MOUSE TURNS THE CAMERA, LOOKING UP AND DOWN NO FURTHER THAN 60 DEGREES
	[Fact]
	public void MouseLookTurnsWithinLimits ()
	{
		Night.Start(1);
		Transform camera = GameObject.Find("Main Camera").transform;
		Input.axes["Mouse X"] = 2;
		Input.axes["Mouse Y"] = 10;
		Engine.Step(Night.Frame);
		Input.axes.Clear();
		Assert.Equal(30, camera.localEulerAngles.y, 1);
		Assert.Equal(300, camera.localEulerAngles.x, 1);
	}

	//A SHAKE MOVES THE CAMERA, THEN IT SETTLES BACK
	[Fact]
	public void ShakeSettles ()
	{
		Night.Start(1);
		Transform camera = GameObject.Find("Main Camera").transform;
		Vector3 rest = camera.localPosition;
		Night.Get<Shake>("Main Camera").shake = 0.5f;
		Night.Wait(0.1f);
		Assert.NotEqual(rest, camera.localPosition);
		Assert.False(camera.GetComponent<Animation>().enabled);
		Night.Wait(0.5f);
		Assert.Equal(rest, camera.localPosition);
		Assert.True(camera.GetComponent<Animation>().enabled);
	}

	//THE CHILD MESHES MERGE INTO ONE SKINNED MESH; THE FOG'S ALPHA IS SET AND ITS TEXTURE SCROLLS
	[Fact]
	public void MeshesMergeAndFogScrolls ()
	{
		Night.Start(1);
		SkinnedMeshRenderer merged = Night.Get<SkinnedMeshRenderer>("Merged");
		Assert.Equal(8, merged.sharedMesh.vertices.Length);
		Assert.Equal(new int[] { 0, 2, 1, 2, 3, 1, 4, 6, 5, 6, 7, 5 }, merged.sharedMesh.triangles);
		Assert.Equal(1, merged.sharedMesh.boneWeights[5].boneIndex0);
		Assert.False(Night.Get<MeshRenderer>("Mesh A").enabled);
		Material fog = Night.Get<Renderer>("Fog").material;
		Assert.Equal(40 / 255f, fog.color.a, 4);
		Night.Wait(1);
		Assert.Equal(Time.time * 0.05f, fog.GetTextureOffset("_MainTex").x, 4);
	}
}
