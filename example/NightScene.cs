// THE EXAMPLE'S NIGHT SCENE, BUILT IN CODE AS UNITY WOULD LOAD IT FROM THE SCENE FILE (THE ENGINE'S PART)
// CLIPS, TEXTURES AND MATERIALS ARE BLANK PLACEHOLDERS; EVERY NAME AND TAG IS ONE THE SCRIPTS LOOK UP
// LAYOUT ON THE GROUND PLANE (Y = 0), THE PLAYER FACING +Z FROM THE RESPAWN POINTS NEAR (0, 0):
// PICKUPS ON A RING 25-40 M OUT, EXITS TO THE SOUTH, GHOST SPAWNS IN THE FAR CORNERS, STATUES ON THE SOUTH EDGE
// LOOKING OUT, PAINTINGS WEST AND EAST; THE "... Spot" POINTS ARE WHERE A PLAYER STANDS TO WATCH THEM
using UnityEngine;
using UnityEngine.UI;

public static class NightScene {

	public static void Build ()
	{
		//THE LEVEL: TWO MAPS, PILLAR, FLOOR AND CEILING, THE POINTS THE SCRIPTS PICK FROM
		GameObject level = Make("Level", null, Vector3.zero, "Level");
		Hell hell = level.AddComponent<Hell>();
		hell.materials = new Material[7];
		for (int i = 0; i < 7; i++)
		{
			hell.materials[i] = new Material { name = "Hell " + i };
		}
		GameObject map1 = Box("Map 1", level.transform, new Vector3(0, 2, 0), new Vector3(120, 4, 120), "Map");
		GameObject map2 = Box("Map 2", level.transform, new Vector3(0, 2, 0), new Vector3(110, 4, 130), "Map");
		Box("Pillar", level.transform, new Vector3(10, 1.5f, 10), new Vector3(1, 3, 1), "Pillar");
		Box("Floor", level.transform, new Vector3(0, -0.05f, 0), new Vector3(200, 0.1f, 200), "CeilingFloor");
		Box("Ceiling", level.transform, new Vector3(0, 4, 0), new Vector3(200, 0.1f, 200), "CeilingFloor");
		//THE WALL THE MOVING PAINTING HANGS ON (BUILT BEFORE THE PLAYER SO THE PLAYER'S TRIGGER STAY COMES LAST)
		Make("Wall", level.transform, new Vector3(80, 2, 36.1f), null).AddComponent<Collider>().transform.localScale = new Vector3(6, 4, 0.4f);

		Make("Respawn Point", level.transform, new Vector3(-3, 1, 0), "Respawn");
		Make("Respawn Point", level.transform, new Vector3(3, 1, 0), "Respawn");
		Make("Exit Point", level.transform, new Vector3(20, 1, -50), "Exit");
		Make("Exit Point", level.transform, new Vector3(-20, 1, -50), "Exit");
		Make("Enemy Spawn", level.transform, new Vector3(60, 1, 60), "EnemySpawn").transform.localEulerAngles = new Vector3(0, 225, 0);
		Make("Enemy Spawn", level.transform, new Vector3(-60, 1, 60), "EnemySpawn").transform.localEulerAngles = new Vector3(0, 135, 0);
		Make("Enemy Spawn", level.transform, new Vector3(60, 1, -60), "EnemySpawn").transform.localEulerAngles = new Vector3(0, 315, 0);
		Make("Girl Spawn", level.transform, new Vector3(0, 1, 15), "GirlSpawn").transform.localEulerAngles = new Vector3(0, 180, 0);
		Make("Girl Spawn", level.transform, new Vector3(50, 1, -10), "GirlSpawn");
		Make("Girl Spawn", level.transform, new Vector3(-50, 1, 50), "GirlSpawn");
		Make("Teleport Point", level.transform, new Vector3(80, 1, 20), null);
		Make("Statue Spot", level.transform, new Vector3(40, 0, -85), null);
		Make("Old Statue Spot", level.transform, new Vector3(-40, 0, -85), null);
		Make("Painting Spot", level.transform, new Vector3(-70, 0, 27), null);

		//ITEM SPAWNS ON TABLES AND BIG BOXES, MORE THAN 20 M APART
		string[] furniture = { "Table_Prefab", "Table_Prefab", "Table_Prefab", "Big_box_Prefab", "Table_Prefab", "Big_box_Prefab", "Table_Prefab" };
		Vector3[] places = { new Vector3(25, 0, 25), new Vector3(-25, 0, 25), new Vector3(25, 0, -25), new Vector3(-25, 0, -25), new Vector3(0, 0, 40), new Vector3(40, 0, 0), new Vector3(-40, 0, 0) };
		GameObject[] itemSpawns = new GameObject[places.Length];
		for (int i = 0; i < places.Length; i++)
		{
			GameObject table = Box(furniture[i], level.transform, places[i], new Vector3(2, 1, 2), null);
			GameObject spawns = Make("Spawns", table.transform, Vector3.zero, null);
			itemSpawns[i] = Make("Item Spawn", spawns.transform, new Vector3(0, 0.5f, 0), "ItemSpawn");
		}

		//THE PLAYER: BODY, CAMERA, CANDLE LIGHT, SCARES AND NOTES
		GameObject player = Make("Player", null, new Vector3(0, 1, 0), null);
		player.transform.localScale = new Vector3(1, 2, 1);
		PlayerHealth health = player.AddComponent<PlayerHealth>();
		health.pain = Clip("pain");
		health.death = Clip("death");
		health.danger = new Texture2D(1, 1);
		health.goldBar = new GUIStyle();
		player.AddComponent<CharacterController>();
		player.AddComponent<Respawn>().respawnSound = Clip("respawn");
		player.AddComponent<AudioSource>();

		GameObject capsule = Box("Capsule", player.transform, Vector3.zero, new Vector3(1, 2, 1), null);
		capsule.AddComponent<EnemySight>();
		Make("Arrow", capsule.transform, Vector3.zero, null).AddComponent<TrailRenderer>();

		GameObject cam = Make("Main Camera", player.transform, new Vector3(0, 0.6f, 0), "MainCamera");
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>();
		cam.AddComponent<Animation>();
		cam.AddComponent<Shake>();
		cam.AddComponent<MouseLook>();
		//TAKEDAMAGE FIRST: DEATH AND SHOCK ARE TAKEDAMAGES TOO AND GetComponent<TakeDamage>() GIVES THE FIRST
		cam.AddComponent<TakeDamage>().flashTexture = new Texture2D(1, 1);
		cam.AddComponent<Death>().flashTexture = new Texture2D(1, 1);
		cam.AddComponent<Shock>().flashTexture = new Texture2D(1, 1);

		GameObject scares = Make("Scares", cam.transform, Vector3.zero, null);
		RandomScare scare = scares.AddComponent<RandomScare>();
		scare.scare = Clip("scare");
		scare.breathing = Clip("breathing");
		scare.blow = Clip("blow");
		scare.creepy = Clip("creepy");
		scare.doorOpen = Clip("door open");
		scare.scaryFootsteps = Clip("scary footsteps");
		scare.burning = Clip("burning");
		scares.AddComponent<AudioSource>();

		GameObject light = Make("Light", cam.transform, new Vector3(0.3f, -0.3f, 0.5f), null);
		light.AddComponent<Light>().enabled = false;
		light.AddComponent<Candle>().candleButton = new GUIStyle();

		GameObject notes = Box("Notes", cam.transform, new Vector3(0, 0, 2), new Vector3(1, 0.5f, 0.01f), null);
		Notes notesjs = notes.AddComponent<Notes>();
		notesjs.droneSounds = new AudioClip[] { Clip("drone 1"), Clip("drone 2"), Clip("drone 3") };
		notesjs.pickupSound = Clip("page");
		notes.AddComponent<TextMesh>();
		notes.AddComponent<AudioSource>();

		//THE JUMP SCARE IN FRONT OF THE FACE, ITS BODY HIDDEN UNTIL IT JUMPS
		GameObject spawnScare = Box("spawnScare", cam.transform, new Vector3(0, -0.3f, 0.8f), new Vector3(0.1f, 0.1f, 0.1f), null);
		spawnScare.AddComponent<Animation>();
		spawnScare.AddComponent<ParticleSystem>();
		Make("Scare Body", spawnScare.transform, Vector3.zero, null).AddComponent<SkinnedMeshRenderer>().enabled = false;

		//PICKUPS, TWO OF EACH, AND A GOLD BAR THAT MAY NOT BE THERE
		string[] items = { "Candle", "Candle", "Goldbar", "Goldbar", "Paper", "Paper", "Goldbar" };
		for (int i = 0; i < items.Length; i++)
		{
			GameObject item = Pickup(items[i], null, Vector3.zero);
			item.transform.position = itemSpawns[i].transform.position;
			if (i == items.Length - 1)
			{
				item.AddComponent<Randomizer>();
			}
		}

		//THE ARTIFACT GOES TO A RANDOM ITEM SPAWN
		GameObject artifact = Make("Artifact", null, Vector3.zero, null);
		artifact.AddComponent<Artifact>();
		artifact.AddComponent<AudioSource>().clip = Clip("artifact");
		Pickup("lavendar diamond", artifact.transform, Vector3.zero);

		//THE EXIT GOES TO A RANDOM EXIT POINT
		GameObject exit = Box("stepladder-fbx", null, Vector3.zero, new Vector3(1, 3, 1), null);
		exit.AddComponent<EndGame>();
		exit.AddComponent<RandomExit>();
		exit.AddComponent<Collider>().isTrigger = true;

		//A DOOR BY THE NORTH EAST GHOST SPAWN
		GameObject door = Make("Door", null, new Vector3(57.5f, 0, 57.5f), null);
		DoorSound doorSound = door.AddComponent<DoorSound>();
		doorSound.openSound = Clip("door open");
		doorSound.knockSound = Clip("door knock");
		door.AddComponent<Animation>();
		door.AddComponent<AudioSource>();
		GameObject mainDoor = Make("Main Door", door.transform, new Vector3(0, 1.5f, 0), null);
		mainDoor.transform.localScale = new Vector3(2, 3, 2);
		mainDoor.AddComponent<Collider>();

		//THE GHOST: ITS GROUP HIDES IT UNTIL ITS TIME (SPAWNTIMER ADDED LAST SO THE GHOST STARTS WHILE STILL ACTIVE)
		GameObject ghostGroup = Make("Ghost Group", null, new Vector3(70, 0, 70), null);
		GameObject ghostCapsule = Box("Ghost Capsule", ghostGroup.transform, new Vector3(0, 1, 0), new Vector3(1, 2, 1), null);
		AIFollow ghostFollow = ghostCapsule.AddComponent<AIFollow>();
		ghostFollow.target = player.transform;
		ghostCapsule.AddComponent<EnemySpawn>();
		ghostCapsule.AddComponent<CharacterController>();
		ghostCapsule.AddComponent<AudioSource>().clip = Clip("ghost breath");
		Make("Ghost Camera", ghostCapsule.transform, new Vector3(0, 0.6f, 0), null).AddComponent<Camera>();
		GameObject ghost = Make("Ghost", ghostCapsule.transform, Vector3.zero, null);
		GhostAI_old ghostAI = ghost.AddComponent<GhostAI_old>();
		ghostAI.sightSound = new AudioClip[] { Clip("sight 1"), Clip("sight 2") };
		ghostAI.rageSound = Clip("rage");
		ghost.AddComponent<AudioSource>().clip = Clip("chase");
		GameObject zombie = Make("ZombieLOD1", ghostCapsule.transform, Vector3.zero, null);
		zombie.AddComponent<Animation>();
		zombie.AddComponent<AudioSource>().clip = Clip("zombie");
		Make("skeletonNormal", ghostCapsule.transform, Vector3.zero, null);
		ghostGroup.AddComponent<SpawnTimer>();

		//THE GIRL: THE SPAWNER AND ITS INACTIVE PREFAB
		GameObject girlPrefab = Make("Girl", null, new Vector3(0, 1, -100), null);
		girlPrefab.transform.localScale = new Vector3(1, 2, 1);
		girlPrefab.AddComponent<Girl>().myLayerMask = -1;
		girlPrefab.AddComponent<Animation>();
		girlPrefab.AddComponent<AIFollow>();
		girlPrefab.AddComponent<CharacterController>();
		Make("Directional light", girlPrefab.transform, new Vector3(0, 2, 0), null).AddComponent<Light>();
		Box("Border", girlPrefab.transform, Vector3.zero, new Vector3(1.5f, 2.5f, 1.5f), null);
		Box("GirlNordetroMesh", girlPrefab.transform, Vector3.zero, new Vector3(0.8f, 1.6f, 0.5f), null);
		Box("GirlShortDressMesh", girlPrefab.transform, Vector3.zero, new Vector3(0.8f, 1.6f, 0.5f), null);
		girlPrefab.SetActive(false);

		GameObject girlSpawner = Make("Girl Spawner", null, new Vector3(0, 0, -30), null);
		GirlSpawn girlSpawn = girlSpawner.AddComponent<GirlSpawn>();
		girlSpawn.theGirl = girlPrefab;
		girlSpawn.minTimer = 30;
		girlSpawn.maxTimer = 60;
		girlSpawn.shock = Clip("girl shock");
		girlSpawn.shock2 = Clip("girl shock 2");
		girlSpawn.nervousbreathe = Clip("nervous breathe");
		girlSpawn.breathe = Clip("breathe");
		girlSpawner.AddComponent<AudioSource>();

		//THE STATUES ON THE SOUTH EDGE, LOOKING OUT OVER THEIR SPOTS
		StatueAI statue = Statue("Statue", new Vector3(40, 1, -75)).AddComponent<StatueAI>();
		statue.shock1 = Clip("statue shock");
		statue.myLayerMask = -1;
		StatueAI_old oldStatue = Statue("Old Statue", new Vector3(-40, 1, -75)).AddComponent<StatueAI_old>();
		oldStatue.shock1 = Clip("statue shock");
		oldStatue.myLayerMask = -1;

		//THE PAINTING WITH AN EYE (NIGHT 3+), ON A WALL FACING ITS SPOT
		GameObject painting = Box("Painting", null, new Vector3(-70, 1.6f, 30), new Vector3(1.2f, 1, 0.1f), null);
		Painting paintingjs = painting.AddComponent<Painting>();
		paintingjs.open = new Texture2D(1, 1) { name = "open" };
		paintingjs.closed = new Texture2D(1, 1) { name = "closed" };
		paintingjs.open2 = new Texture2D(1, 1) { name = "open2" };
		paintingjs.closed2 = new Texture2D(1, 1) { name = "closed2" };
		paintingjs.shock = Clip("painting shock");
		painting.AddComponent<AudioSource>().clip = Clip("painting ambient");
		GameObject image = Box("Image", painting.transform, new Vector3(0, 0, -0.06f), new Vector3(1, 0.8f, 0.02f), null);
		image.AddComponent<AudioSource>().clip = Clip("painting whisper");
		Make("Painting2", painting.transform, Vector3.zero, null).AddComponent<AudioSource>().clip = Clip("painting ambient 2");

		//THE TELEPORT ROOM: THE PAINTING THAT MOVES AND THE GIRL'S CRY THE PLAYER WALKS TO
		GameObject thePainting = Box("The Painting", null, new Vector3(80, 1.6f, 36), new Vector3(1.2f, 1, 0.1f), null);
		thePainting.AddComponent<AudioSource>().clip = Clip("painting scream");
		GameObject frame = Box("Frame", thePainting.transform, new Vector3(0, 0, -0.15f), new Vector3(1.4f, 1.2f, 0.2f), null);
		frame.AddComponent<PaintingMove>();
		frame.AddComponent<Collider>().isTrigger = true;
		frame.AddComponent<Rigidbody>();
		Make("Girl Shock", null, new Vector3(80, 1, 33), null).AddComponent<AudioSource>().clip = Clip("girl cry");

		//A MERGED MESH OVER TWO CHILD MESHES, AND A SCROLLING FOG
		GameObject merged = Make("Merged", null, new Vector3(-60, 0, -30), null);
		merged.AddComponent<MeshMerger>();
		Quad("Mesh A", merged.transform, new Vector3(0, 0.5f, 0));
		Quad("Mesh B", merged.transform, new Vector3(1, 0.5f, 0));
		Box("Fog", null, new Vector3(0, 0.3f, 0), new Vector3(200, 0.6f, 200), null).AddComponent<MaterialAlpha>().alpha = 40;

		//THE MAP CAMERA HIGH OVER THE LEVEL, OFF
		GameObject mapCamera = Make("Map Camera", null, new Vector3(0, 100, 0), null);
		mapCamera.transform.localEulerAngles = new Vector3(90, 0, 0);
		mapCamera.AddComponent<Camera>().enabled = false;
		MapCam mapCam = mapCamera.AddComponent<MapCam>();
		mapCam.mapSound = Clip("map");
		mapCam.mapOff = new GUIStyle();
		mapCam.mapOn = new GUIStyle();

		//THE GAME OVER SCREEN, ITS PARTS HIDDEN UNTIL DEATH
		GameObject gameOver = Make("Game Over", null, Vector3.zero, null);
		Label("Text", gameOver.transform, "").SetActive(false);
		GameObject retry = Make("Retry", gameOver.transform, Vector3.zero, null);
		GameObject quit = Make("Quit", gameOver.transform, Vector3.zero, null);
		Label("Text", retry.transform, "Retry Night");
		Label("Text", quit.transform, "Quit");
		retry.SetActive(false);
		quit.SetActive(false);

		//THE GAME MANAGER LAST: ITEMSTOTAL COUNTS THE PICKUPS LEFT AFTER THE RANDOMIZER HAS DECIDED
		GameObject manager = Make("Game Manager", null, Vector3.zero, null);
		manager.AddComponent<ItemsTotal>();
		manager.AddComponent<Fade>();
		RandomMap randomMap = manager.AddComponent<RandomMap>();
		randomMap.maps = new GameObject[] { map1, map2 };
		randomMap.randomMapToggle = true;
		manager.AddComponent<HeartRate>();
		manager.AddComponent<RandomSteamTimer>();
	}

	//AN EMPTY OBJECT: PARENT FIRST, THEN ITS LOCAL POSITION
	static GameObject Make (string name, Transform parent, Vector3 localPosition, string tag)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = localPosition;
		if (tag != null)
		{
			go.tag = tag;
		}
		return go;
	}

	//A SEEN OBJECT: A UNIT CUBE MESH OF THAT SIZE
	static GameObject Box (string name, Transform parent, Vector3 localPosition, Vector3 scale, string tag)
	{
		GameObject go = Make(name, parent, localPosition, tag);
		go.transform.localScale = scale;
		go.AddComponent<MeshRenderer>();
		return go;
	}

	//A PICKUP: ITS TRIGGER, AND A BIGGER BORDER THAT TELLS WHEN IT IS IN VIEW
	static GameObject Pickup (string name, Transform parent, Vector3 localPosition)
	{
		GameObject item = Box(name, parent, localPosition, new Vector3(0.5f, 0.5f, 0.5f), null);
		item.AddComponent<Pickup>().pickupSound = Clip("pickup");
		item.AddComponent<Collider>().isTrigger = true;
		item.AddComponent<AudioSource>();
		Box("Border", item.transform, Vector3.zero, new Vector3(3, 3, 3), null).AddComponent<Collider>();
		return item;
	}

	//A STATUE: BODY WITH ITS OWN CAMERA, BORDERS AND SKELETON; IT WAITS UNTIL ITS SCRIPT MOVES IT
	static GameObject Statue (string name, Vector3 position)
	{
		GameObject statue = Box(name, null, position, new Vector3(1, 2, 1), null);
		statue.transform.localEulerAngles = new Vector3(0, 180, 0);
		statue.AddComponent<Camera>();
		AIFollow follow = statue.AddComponent<AIFollow>();
		follow.canMove = false;
		follow.canSearch = false;
		statue.AddComponent<CharacterController>();
		statue.AddComponent<AudioSource>().clip = Clip("statue scream");
		Box("Border", statue.transform, Vector3.zero, new Vector3(1.5f, 2.5f, 1.5f), null).AddComponent<Collider>();
		Box("Border2", statue.transform, Vector3.zero, new Vector3(1.5f, 2.5f, 1.5f), null);
		GameObject skeleton = Make("skeletonFresh", statue.transform, Vector3.zero, null);
		skeleton.AddComponent<Animation>();
		Box("skeleton", skeleton.transform, Vector3.zero, new Vector3(0.8f, 1.8f, 0.5f), null);
		return statue;
	}

	//A ONE-QUAD MESH FOR THE MERGER
	static void Quad (string name, Transform parent, Vector3 localPosition)
	{
		GameObject go = Box(name, parent, localPosition, Vector3.one, null);
		Mesh mesh = go.AddComponent<MeshFilter>().mesh;
		mesh.vertices = new Vector3[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 1, 0), new Vector3(1, 1, 0) };
		mesh.normals = new Vector3[] { -Vector3.forward, -Vector3.forward, -Vector3.forward, -Vector3.forward };
		mesh.uv = new Vector2[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(0, 1), new Vector2(1, 1) };
		mesh.triangles = new int[] { 0, 2, 1, 2, 3, 1 };
	}

	//A UI TEXT
	static GameObject Label (string name, Transform parent, string text)
	{
		GameObject go = Make(name, parent, Vector3.zero, null);
		go.AddComponent<Text>().text = text;
		return go;
	}

	static AudioClip Clip (string name)
	{
		return new AudioClip { name = name };
	}
}
