// TEST HELPERS: EACH TEST STARTS CLEAN ON ITS OWN NIGHT, IN THE SCENE THE EXAMPLE BUILDS, DRIVEN BY Engine.Step
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Night {

	public const float Frame = 1 / 30f;

	//A NEW NIGHT: EMPTY SCENE, ITS OWN "Nights", THE SCRIPTS' STATICS RESET, A FIXED SEED; THEN ITS FIRST FRAME
	//(arrange, IF GIVEN, CHANGES THE BUILT SCENE BEFORE IT WAKES)
	public static void Start (int night, int seed = 1, System.Action arrange = null)
	{
		Engine.Clear();
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("Nights", night);
		Random.InitState(seed);
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Advertisement.adReady = false;
		Input.keys.Clear();
		Input.axes.Clear();
		Pickup.goldFound = Pickup.candlesFound = Pickup.notesFound = Pickup.artifactsFound = 0;
		MapCam.theMap = false;
		SpawnTimer.ghostActive = false;
		Application.levels = new string[] { "Menu", "Night" };
		Application.sceneBuilder = name => { if (name == "Night") NightScene.Build(); };
		Application.loadedLevelName = "Night";
		NightScene.Build();
		if (arrange != null) arrange();
		Engine.Step(Frame);
	}

	public static void Wait (float seconds)
	{
		for (float t = 0; t < seconds; t += Frame)
		{
			Engine.Step(Frame);
		}
	}

	//THE PLAYER ONTO AN OBJECT (X, Z), THEN A FRAME, AS THE EXAMPLE'S "go"
	public static void Go (string name)
	{
		Vector3 at = GameObject.Find(name).transform.position;
		Transform player = GameObject.Find("Player").transform;
		player.position = new Vector3(at.x, player.position.y, at.z);
		Engine.Step(Frame);
	}

	public static void Key (string key)
	{
		Input.keys.Add(key);
		Engine.Step(Frame);
		Input.keys.Clear();
	}

	public static T Get<T> (string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	public static PlayerHealth Player { get { return Get<PlayerHealth>("Player"); } }

	//A SCRIPT'S PROTECTED FIELD
	public static T Field<T> (object script, string field)
	{
		for (System.Type t = script.GetType(); t != null; t = t.BaseType)
		{
			FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
			if (f != null) return (T)f.GetValue(script);
		}
		throw new System.MissingFieldException(field);
	}
}
