using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is global: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the program clean at the lobby, as the example does, and ends with no script error.
public abstract class Play : IDisposable
{
	protected Play()
	{
		Debug.unityLogger.logEnabled = false;
		File.Delete("PlayerPrefs.txt");
		Host.Start();
	}

	public void Dispose()
	{
		Assert.Empty(Engine.Errors);
	}

	protected static string Do(string command) { return Host.Do(command); }
	protected static string Screen() { return Host.Do("screen"); }
	protected static GameObject Find(string name) { return Host.Find(name); }
	protected static int Count(string name) { return Engine.Live().Count(o => o.name == name); }
	protected static T Live<T>() { return Engine.Live().Select(o => o.GetComponent<T>()).First(c => c != null); }

	// Restarts the program with this saved data.
	protected static void Saved(int bolz, int highScore = 0, string name = "")
	{
		PlayerPrefs.SetInt("NUMCURRENTBLZ", bolz);
		PlayerPrefs.SetInt("HIGHSCORE", highScore);
		PlayerPrefs.SetString("HIGHSCORENAME", name);
		Host.Start();
	}

	protected static GameController StartGame(int ship = 0)
	{
		Do("click ShipButton" + ship + " UpdatePlayer");
		Do("click GameControllerLobby StartGame");
		Do("wait 0.1");
		return Live<GameController>();
	}

	protected static GameObject Prefab(string name)
	{
		Transform prefabs = Live<GameController>().hazards[0].transform.parent;
		return Enumerable.Range(0, prefabs.childCount).Select(prefabs.GetChild).First(t => t.name == name).gameObject;
	}

	protected static GameObject Spawn(string prefab, Vector3 position)
	{
		return UnityEngine.Object.Instantiate(Prefab(prefab), position, Quaternion.identity);
	}

	// Enemy shots straight onto the player, one a frame.
	protected static void ShootPlayer(int shots)
	{
		for (int i = 0; i < shots; i++)
		{
			Spawn("EnemyBolt", Find("Player").transform.position);
			Engine.Frame();
			Engine.Frame();
		}
	}

	protected static bool Until(Func<bool> done, float seconds)
	{
		for (float t = 0f; t < seconds && !done(); t += Engine.FrameTime) Engine.Frame();
		return done();
	}

	protected static string Shown(string command)
	{
		TextWriter console = Console.Out;
		var shown = new StringWriter();
		Console.SetOut(shown);
		try { Do(command); }
		finally { Console.SetOut(console); }
		return shown.ToString();
	}
}
