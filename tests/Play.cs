using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the scenes that player/ builds with the player's own commands, and keeps what they log.</summary>
public abstract class Play {
	readonly StringWriter output = new StringWriter();

	static Play() { Scenes.Register(); }

	protected Play() {
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		AdvertisementManager.countOfLevelCompleted = 0;
		AdvertisementManager.isIntersetialAdMobReady = false;
		AdvertisementManager.isIntersetialAdMobInLoading = false;
	}

	protected string log => output.ToString();

	protected int Count(string text) => Regex.Matches(log, Regex.Escape(text)).Count;

	protected static void Open(string scene) { Engine.LoadScene(scene); }

	/// <summary>Opens a level as the game reaches it, after the splash screen prepared the ads, and waits out the intro; setUp runs before its first frame.</summary>
	protected static void OpenLevel(string scene = "World1Level2", Action setUp = null) {
		AdvertisementManager.prepareAdMobInterstitialAds();
		Open(scene);
		setUp?.Invoke();
		Do("wait 8");
	}

	protected static void Do(params string[] commands) {
		foreach (string command in commands) Program.Execute(command);
	}

	/// <summary>Taps each tile in turn and waits out the move.</summary>
	protected static void Walk(params string[] tiles) {
		foreach (string tile in tiles) Do("click " + tile, "wait 0.6");
	}

	protected static T Get<T>(string name) => Engine.FindAny(name).GetComponent<T>();

	protected static bool Active(string name) => Engine.FindAny(name) is GameObject o && o.activeInHierarchy;

	protected static GameManager game => Get<GameManager>("GameManager");
	protected static int sum => game.currentValue;
	protected static string current => game.currentField.name;
}
