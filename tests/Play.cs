using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Plays the game as the example host joins it: its scenes on the stand-in, typed input, frames.
public abstract class Play : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;
	readonly string prefs = Path.GetTempFileName();

	protected Play()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		foreach (FieldInfo f in typeof(GameConstants).GetFields())
			f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		GameConstants.totalLevels = 12;
		GameConstants.CurrentGameMode = GameMode.CareerMode;
		Time.timeScale = 1;
		Console.SetOut(output);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefs);
	}

	protected string Log { get { return output.ToString(); } }

	protected static void Start(string scene, RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
	{
		Host.Start(scene, platform);
	}

	protected static void Do(params string[] lines)
	{
		foreach (string line in lines)
			Host.Execute(line);
	}

	protected static GameObject Get(string name)
	{
		return Player.Objects.First(o => o.name == name);
	}

	protected static T Get<T>(string name) where T : class
	{
		return Get(name).GetComponent<T>();
	}

	protected static bool Shown(string name)
	{
		return Get(name).activeInHierarchy;
	}

	protected static string Text(string name)
	{
		return Get<TextMesh>(name).text;
	}

	protected static AirCraftHandler Handler { get { return Get<AirCraftHandler>("AircraftModel"); } }

	// Level 1 flown from the fly button to its game-over dialog, and 5 s more so the parkings open.
	protected static void CompleteFirstLevel()
	{
		Do("click FlyButton", "fly Ring1", "fly PickPassengerParking", "frames 600", "fly DropPassengerParking", "frames 1700");
	}

	// A crash into the obstacle, to the failed dialog.
	protected static void Crash()
	{
		Do("fly Obstacle", "frames 140");
	}
}
