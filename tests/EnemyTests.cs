// THE ENEMIES: GHOST, GIRL, STATUES, PAINTINGS, RANDOM SCARES, HELL
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests {

	static Transform P { get { return GameObject.Find("Player").transform; } }

	static void Put (Transform t, float x, float z)
	{
		t.position = new Vector3(x, t.position.y, z);
	}

	static void Look (float yaw)
	{
		P.rotation = Quaternion.Euler(0, yaw, 0);
	}

	static bool Until (System.Func<bool> done, float seconds)
	{
		for (float t = 0; t < seconds && !done(); t += Night.Frame)
		{
			Engine.Step(Night.Frame);
		}
		return done();
	}

	static bool OnA (string tag, Vector3 at)
	{
		return GameObject.FindGameObjectsWithTag(tag).Any(g => Vector3.Distance(g.transform.position, at) < 0.01f);
	}

	//THE GHOST BROUGHT OUT, SET (DX, DZ) FROM THE PLAYER FACING YAW, STANDING STILL UNTIL IT SEES THE PLAYER
	static GhostAI_old Ghost (float dx, float dz, float yaw)
	{
		SpawnTimer st = Night.Get<SpawnTimer>("Ghost Group");
		st.ghostTimer = st.ghostRandom;
		Engine.Step(Night.Frame);
		Transform g = GameObject.Find("Ghost Capsule").transform;
		Put(g, P.position.x + dx, P.position.z + dz);
		g.rotation = Quaternion.Euler(0, yaw, 0);
		g.GetComponent<AIFollow>().canMove = false;
		GhostAI_old ai = Night.Get<GhostAI_old>("Ghost");
		ai.randomMoveSelected = true;
		return ai;
	}

	//AT ITS TIME THE GHOST COMES OUT ON AN "EnemySpawn" POINT
	[Fact]
	public void TheGhostComesOnAnEnemySpawn ()
	{
		Night.Start(1);
		SpawnTimer st = Night.Get<SpawnTimer>("Ghost Group");
		Transform g = st.transform.Find("Ghost Capsule");
		st.ghostTimer = st.ghostRandom;
		Night.Wait(Night.Frame);
		Assert.True(g.gameObject.activeSelf && SpawnTimer.ghostActive);
		Assert.True(OnA("EnemySpawn", g.position));
	}

	//GHOST RULE: EACH NIGHT'S WAIT BEFORE THE GHOST COMES
	[Theory]
	[InlineData(1, 90, 120)]
	[InlineData(2, 60, 90)]
	[InlineData(5, 40, 60)]
	[InlineData(7, 30, 40)]
	public void EachNightHasItsGhostTime (int night, float min, float max)
	{
		Night.Start(night);
		Night.Wait(min - 0.5f);
		Assert.False(SpawnTimer.ghostActive);
		Night.Wait(max - min + 1);
		Assert.True(SpawnTimer.ghostActive);
	}

	//THE GHOST LEAVES WHEN CALM AND UNSEEN; NOT WHILE SEEN OR STILL LOUD
	[Theory]
	[InlineData(-30, 0, false)]
	[InlineData(30, 0, true)]
	[InlineData(-30, 0.3f, true)]
	public void TheGhostLeavesWhenCalmAndUnseen (float dz, float vol, bool stays)
	{
		Night.Start(1);
		GhostAI_old ai = Ghost(0, dz, dz > 0 ? 0 : 180);
		ai.volTimer = vol;
		SpawnTimer st = Night.Get<SpawnTimer>("Ghost Group");
		st.ghostTimer = st.ghostRandom;
		Night.Wait(Night.Frame);
		Assert.Equal(stays, SpawnTimer.ghostActive);
		Assert.Equal(stays, ai.transform.parent.gameObject.activeSelf);
	}

	//THE GHOST SEES THE PLAYER AND CHASES
	[Fact]
	public void TheGhostSeesAndChases ()
	{
		Night.Start(1);
		GhostAI_old ai = Ghost(0, 20, 180);
		Night.Wait(6);
		Assert.True(Night.Field<bool>(ai, "agro"));
		Assert.True(Vector3.Distance(ai.transform.position, P.position) < 19);
	}

	//SEEN LONG ENOUGH THE GHOST RAGES AND RUNS
	[Fact]
	public void TheGhostRages ()
	{
		Night.Start(1);
		GhostAI_old ai = Ghost(0, 15, 180);
		ai.rage = ai.rageTimer - 1;
		Assert.True(Until(() => ai.rageTrigger, 8));
		Assert.Equal(4, Night.Get<AIFollow>("Ghost Capsule").speed);
	}

	//GHOST RULE: ITS BLOW TAKES 50, 100 FROM NIGHT 7
	[Theory]
	[InlineData(1, 50)]
	[InlineData(6, 50)]
	[InlineData(7, 0)]
	public void TheGhostStrikesWithItsNightsDamage (int night, int health)
	{
		Night.Start(night);
		Ghost(0, 1.2f, 180);
		Assert.True(Until(() => Night.Player.health < 100, 6));
		Assert.Equal(health, Night.Player.health);
	}

	//AT A SHUT DOOR THE CALM GHOST OPENS IT, THE CHASING GHOST KNOCKS
	[Theory]
	[InlineData(false, "OpenDoor")]
	[InlineData(true, "DoorKnock")]
	public void TheGhostOpensOrKnocksAtTheDoor (bool chasing, string play)
	{
		Night.Start(1);
		DoorSound door = Night.Get<DoorSound>("Door");
		if (chasing)
		{
			Put(P, 59.5f, 50);
			GhostAI_old ai = Ghost(0, 7.5f, 180);
			Assert.True(Until(() => Night.Field<bool>(ai, "agro"), 6));
			Put(P, 50, 57.5f);
		}
		else
		{
			Put(P, 50, 57.5f);
			Ghost(9.5f, 0, 270);
		}
		Night.Wait(0.1f);
		Assert.True(door.GetComponent<Animation>().IsPlaying(play));
		Assert.True(door.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(!chasing, door.doorOpen);
	}

	//THE GIRL BROUGHT OUT, THEN SET DZ AHEAD OF THE PLAYER
	static void Girl (float dz)
	{
		GirlSpawn gs = Night.Get<GirlSpawn>("Girl Spawner");
		gs.timer = gs.maxTimer;
		Engine.Step(Night.Frame);
		Put(GameObject.Find("Girl(Clone)").transform, P.position.x, P.position.z + dz);
	}

	//THE GIRL COMES AFTER 30 TO 60 S ON A "GirlSpawn" POINT
	[Fact]
	public void TheGirlComesOnAGirlSpawn ()
	{
		Night.Start(1);
		Night.Wait(29.5f);
		Assert.Null(GameObject.Find("Girl(Clone)"));
		Assert.True(Until(() => GameObject.Find("Girl(Clone)") != null, 31));
		Assert.True(OnA("GirlSpawn", GameObject.Find("Girl(Clone)").transform.position));
	}

	//SEEN NEAR, THE GIRL FLASHES, SHAKES AND STRIKES; FAR, ONLY CRIES; THEN SHE FADES AWAY
	[Theory]
	[InlineData(4, true)]
	[InlineData(15, false)]
	public void TheGirlShocksThenFades (float dz, bool near)
	{
		Night.Start(1);
		Girl(dz);
		Night.Wait(0.1f);
		Assert.Equal(near, Night.Field<float>(Night.Get<Shock>("Main Camera"), "alpha") > 0);
		Assert.Equal(near, Night.Get<Shake>("Main Camera").shake > 0);
		Assert.Equal(near, Night.Player.healthTimer > 0);
		Assert.True(Night.Get<GirlSpawn>("Girl Spawner").coolDown > 0);
		Assert.NotNull(GameObject.Find("Girl(Clone)"));
		Night.Wait(1.1f);
		Assert.Null(GameObject.Find("Girl(Clone)"));
	}

	//UNSHOCKED, THE GIRL IS REMOVED 20 M AWAY
	[Fact]
	public void TheGirlIsRemovedWhenFar ()
	{
		Night.Start(1);
		Girl(-25);
		Night.Wait(Night.Frame);
		Assert.Null(GameObject.Find("Girl(Clone)"));
		Assert.False(Night.Get<GirlSpawn>("Girl Spawner").spawned);
		Assert.True(Night.Get<GirlSpawn>("Girl Spawner").coolDown < 0);
	}

	//GUARD: A LIT CANDLE KEEPS THE GHOST AND THE GIRL AWAY
	[Fact]
	public void ALitCandleKeepsTheGhostAndTheGirlAway ()
	{
		Night.Start(1);
		Night.Get<Candle>("Light").candleCount = 1;
		Night.Key("c");
		SpawnTimer st = Night.Get<SpawnTimer>("Ghost Group");
		st.ghostTimer = st.ghostRandom;
		Night.Get<GirlSpawn>("Girl Spawner").timer = 60;
		Night.Wait(1);
		Assert.False(SpawnTimer.ghostActive);
		Assert.Null(GameObject.Find("Girl(Clone)"));
	}

	//THE PLAYER WATCHES A STATUE FROM ITS SPOT, THEN TURNS AWAY UNTIL IT MOVES
	static Transform Stir (string name, string spot)
	{
		Transform s = GameObject.Find(name).transform;
		StatueAI ai = s.GetComponent<StatueAI>();
		if (ai)
		{
			ai.dummy = false;
		}
		Vector3 home = s.position;
		Night.Go(spot);
		Night.Wait(0.5f);
		Assert.Equal(home, s.position);
		Look(180);
		Assert.True(Until(() => !s.position.Equals(home), 5));
		return s;
	}

	//A STATUE MOVES ONLY WHILE UNSEEN AND STRIKES NEAR
	[Theory]
	[InlineData("Statue", "Statue Spot")]
	[InlineData("Old Statue", "Old Statue Spot")]
	public void AStatueMovesOnlyUnseenAndStrikes (string name, string spot)
	{
		Night.Start(1);
		Transform s = Stir(name, spot);
		Night.Wait(0.5f);
		Look(0);
		Night.Wait(0.2f);
		Vector3 seen = s.position;
		Night.Wait(1);
		Assert.Equal(seen, s.position);
		Look(180);
		Assert.True(Until(() => Night.Player.health < 100, 15));
		Assert.Equal(50, Night.Player.health);
	}

	//A DUMMY STATUE COLLAPSES WHEN WATCHED CLOSE
	[Fact]
	public void ADummyStatueCollapses ()
	{
		Night.Start(1);
		StatueAI s = Night.Get<StatueAI>("Statue");
		s.dummy = true;
		Put(P, 40, -79);
		Assert.True(Until(() => !s.GetComponent<CharacterController>().enabled, 20));
		Assert.True(s.transform.Find("skeletonFresh").GetComponent<Animation>().IsPlaying("die"));
		Assert.False(s.transform.Find("Border").GetComponent<Collider>().enabled);
	}

	//A STATUE LOSES SIGHT OF THE PLAYER 20 M AWAY AND GOES HOME ONCE THE PLAYER IS 30 M AWAY
	[Fact]
	public void AStatueGoesHomeWhenFar ()
	{
		Night.Start(1);
		Vector3 home = GameObject.Find("Statue").transform.position;
		Transform s = Stir("Statue", "Statue Spot");
		Put(P, s.position.x + 25, s.position.z);
		Look(90);
		Night.Wait(10);
		Assert.True(Vector3.Distance(s.position, P.position) > 20);
		Night.Go("Respawn Point");
		Assert.Equal(home, s.position);
	}

	//FROM NIGHT 3 THE PAINTING WATCHED 5 S WITHIN 4 M OPENS ITS EYE AND STRIKES
	[Theory]
	[InlineData(3, 0, true)]
	[InlineData(2, 0, false)]
	[InlineData(3, 2, false)]
	public void ThePaintingsEyeOpens (int night, float back, bool opens)
	{
		Night.Start(night);
		Night.Go("Painting Spot");
		Put(P, P.position.x, P.position.z - back);
		Night.Wait(4.8f);
		Texture image = Night.Get<Renderer>("Image").material.mainTexture;
		Assert.StartsWith("closed", image.name);
		Night.Wait(0.5f);
		image = Night.Get<Renderer>("Image").material.mainTexture;
		Assert.Equal(opens, image.name.StartsWith("open"));
		Assert.Equal(opens ? 0 : 100, Night.Player.health);
	}

	//THE MOVING PAINTING SLIDES AWAY WHILE UNSEEN AND SCREAMS WHEN SEEN AGAIN
	[Fact]
	public void ThePaintingSlidesAwayUnseen ()
	{
		Night.Start(1);
		Transform painting = GameObject.Find("The Painting").transform;
		Put(P, 80, 30);
		Night.Wait(0.2f);
		Assert.Equal(1.6f, painting.position.y);
		Look(180);
		Night.Wait(Night.Frame);
		float y = painting.position.y;
		Assert.True(y > 1.6f);
		Look(0);
		Night.Wait(Night.Frame);
		Assert.Equal(y, painting.position.y);
		Assert.True(painting.GetComponent<AudioSource>().isPlaying);
	}

	//THE ROOMS', PILLAR'S AND FLOOR'S HELL MATERIALS, -1 FOR NONE
	static string Mats ()
	{
		Material[] hell = Night.Get<Hell>("Level").materials;
		return string.Join(" ", new[] { "Map", "Pillar", "CeilingFloor" }.Select(t => System.Array.IndexOf(hell, GameObject.FindGameObjectWithTag(t).GetComponent<Renderer>().sharedMaterial)));
	}

	//A CANDLE LIT THAT BURNS FOR THAT LONG
	static void Burn (float burnTime)
	{
		Candle candle = Night.Get<Candle>("Light");
		candle.burnTime = burnTime;
		candle.candleCount = 1;
		Night.Key("c");
	}

	//AT 60 S A SCARE BLACKS OUT THE VIEW, ONLY WHILE A CANDLE BURNS NOT ENDING
	[Theory]
	[InlineData(0, false)]
	[InlineData(65, false)]
	[InlineData(200, true)]
	public void AScareComesAt60sWhileACandleBurns (float burnTime, bool scares)
	{
		Night.Start(1);
		if (burnTime > 0)
		{
			Burn(burnTime);
		}
		Night.Wait(59.5f);
		Assert.Equal(1000, Camera.main.farClipPlane);
		Night.Wait(1);
		Assert.Equal(scares ? 0.02f : 1000, Camera.main.farClipPlane);
		Assert.Equal(scares, RandomScare.inProgress);
	}

	//SCARE RULE: EACH NIGHT'S SCARES
	[Theory]
	[InlineData(1, 1, 1)]
	[InlineData(2, 1, 4)]
	[InlineData(3, 1, 5)]
	[InlineData(4, 1, 6)]
	[InlineData(5, 4, 14)]
	[InlineData(7, 1, 4)]
	public void EachNightHasItsScares (int night, int first, int last)
	{
		Night.Start(night);
		Assert.Equal(Enumerable.Range(first, last - first + 1), Night.Get<RandomScare>("Scares").scareList);
	}

	//NIGHT 2 WITH ONLY THE GIVEN SCARES LEFT, A LONG CANDLE LIT, 60 S ON: ONE OF THEM BEGINS
	static void Scare (params int[] scares)
	{
		Night.Start(2);
		Night.Get<RandomScare>("Scares").scareList = new System.Collections.Generic.List<int>(scares);
		Burn(200);
		Night.Wait(60.1f);
		Assert.Equal(0.02f, Camera.main.farClipPlane);
	}

	//THE BLOWN CANDLE, CREEPY SOUND AND FOOTSTEPS SCARES BLACK OUT, THEN LIGHT COMES BACK
	[Theory]
	[InlineData(1, 5)]
	[InlineData(2, 8)]
	[InlineData(3, 10.8f)]
	public void ABlackoutLastsItsTime (int scare, float dark)
	{
		Scare(scare);
		Night.Wait(dark - 0.3f);
		Assert.Equal(0.02f, Camera.main.farClipPlane);
		Night.Wait(0.4f);
		Assert.Equal(30, Camera.main.farClipPlane);
		Assert.False(RandomScare.inProgress);
	}

	//A NIGHT LEFT BY THE EXIT DURING A BLACKOUT LEAVES NO SCARE RUNNING, SO THE NEXT NIGHT SHOWS ITS MAP BUTTON
	[Fact]
	public void ANightLeftInABlackoutLeavesNoScareRunning ()
	{
		Scare(1);
		Night.Get<EndGame>("stepladder-fbx").locked = false;
		Night.Go("stepladder-fbx");
		Night.Wait(2);
		Assert.Equal(3, PlayerPrefs.GetInt("Nights"));
		Assert.False(RandomScare.inProgress);
		Assert.Contains("VIEW MAP", GUI.shown);
	}

	//THE JUMP SCARE SHOWS ITS BODY AND STRIKES 25
	[Fact]
	public void TheJumpScareStrikes ()
	{
		Scare(4);
		SkinnedMeshRenderer body = Night.Get<SkinnedMeshRenderer>("Scare Body");
		Night.Wait(5);
		Assert.Equal(30, Camera.main.farClipPlane);
		Assert.True(body.enabled);
		Assert.Equal(75, Night.Player.health);
		Night.Wait(0.5f);
		Assert.False(body.enabled);
	}

	//THE TELEPORT SCARE TAKES THE PLAYER AWAY AND BACK ONCE WITHIN 6 M OF THE GIRL'S CRY
	[Fact]
	public void TheTeleportScareTakesThePlayerAndBack ()
	{
		Scare(5);
		Vector3 home = P.position;
		Night.Wait(2.1f);
		Assert.Equal(GameObject.Find("Teleport Point").transform.position, P.position);
		Assert.True(Night.Get<AudioSource>("Girl Shock").isPlaying);
		Night.Wait(1);
		Assert.True(RandomScare.inProgress);
		Put(P, 80, 28);
		Night.Wait(2.1f);
		Assert.Equal(home, P.position);
		Assert.False(RandomScare.inProgress);
		Put(P, 80, 28);
		Night.Wait(2.1f);
		Assert.Equal(28, P.position.z);
	}

	//THE HELL SCARE TURNS THE LEVEL TO HELL, THEN BACK, AND TAKES ALL ITS CHOICES OFF THE LIST
	[Fact]
	public void TheHellScareTurnsToHellAndBack ()
	{
		Scare(6, 9);
		Night.Wait(5);
		Assert.Equal("1 5 3", Mats());
		Night.Wait(4.4f);
		Assert.Equal("0 4 2", Mats());
		Assert.Empty(Night.Get<RandomScare>("Scares").scareList);
	}

	//EACH NIGHT'S HELL: NONE, SEMI FROM NIGHT 3, FULL FROM NIGHT 6
	[Theory]
	[InlineData(2, "-1 -1 -1")]
	[InlineData(3, "6 4 2")]
	[InlineData(5, "6 4 2")]
	[InlineData(6, "1 5 3")]
	public void EachNightHasItsHell (int night, string materials)
	{
		Night.Start(night);
		Assert.Equal(materials, Mats());
	}

	//HELL RULE: HELL MODE OFF GOES BACK TO EACH NIGHT'S OWN MATERIALS
	[Theory]
	[InlineData(2, "0 4 2")]
	[InlineData(3, "6 4 2")]
	[InlineData(7, "1 5 3")]
	public void HellModeOffGoesBackToTheNights (int night, string materials)
	{
		Night.Start(night);
		Night.Get<Hell>("Level").hellModeOn();
		Night.Get<Hell>("Level").hellModeOff();
		Assert.Equal(materials, Mats());
	}
}
