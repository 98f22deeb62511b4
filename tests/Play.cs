using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example's game in a clean world with preferences of its own, optionally
/// saved by an earlier run of the game.
/// </summary>
public abstract class Play
{
	protected Host host;
	string prefs;

	/// <summary>Starts the game and waits for the menu; saved values are signed by a first run, as the game saves them.</summary>
	protected void Begin(params (string key, int value)[] saved)
	{
		prefs = Path.Combine(AppContext.BaseDirectory, "prefs", Guid.NewGuid().ToString("N") + ".txt");
		Directory.CreateDirectory(Path.GetDirectoryName(prefs));
		Fresh();
		if (saved.Length > 0)
		{
			host.Start();
			foreach (var (key, value) in saved) PlayerPrefsElite.SetInt(key, value);
			PlayerPrefs.Save();
			Fresh();
		}
		host.Start();
		host.Wait(5);
	}

	/// <summary>Saves, then starts a new run on the same preferences, as a player would after quitting.</summary>
	protected void Restart(Action beforeStart = null, float wait = 5)
	{
		Application.Quit();
		beforeStart?.Invoke();
		PlayerPrefs.Save();
		Fresh();
		host.Start();
		host.Wait(wait);
	}

	static Dictionary<FieldInfo, object> firstValues;

	/// <summary>A clean world, and the game's static fields back at the values that a new run starts with.</summary>
	void Fresh()
	{
		Engine.Reset(prefs);
		firstValues ??= typeof(Master).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition)
			.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
		foreach (var (field, value) in firstValues) field.SetValue(null, value);
		host = new Host();
	}

	protected string Screen() { return host.Show(); }

	protected void Do(params string[] commands)
	{
		foreach (string command in commands) Assert.Equal("", host.Run(command));
	}

	/// <summary>Opens a level from the menu and waits for its scene.</summary>
	protected void OpenLevel(int inChapter)
	{
		Do("press level" + inChapter, "wait 2");
		Assert.Equal("playing", Master.state);
	}

	/// <summary>A tap on the exit, and the end screen's time.</summary>
	protected void Finish() { Do("tap 6 0", "wait 2"); }

	/// <summary>The test's own approval of one purchase of the premium unlock.</summary>
	protected static void Unlock()
	{
		UnityPurchasing.ApproveNextPurchase();
		Master.MasterGO.GetComponent<ProductManager>().BtnPurchaseProduct("floatingOutUnlocker");
	}

	protected static int Saved(string key) { return PlayerPrefs.GetInt(key); }

	protected static GameObject Ball() { return GameObject.FindWithTag("Player"); }
}
