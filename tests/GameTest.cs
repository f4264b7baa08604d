using System;
using System.IO;
using System.Linq;
using pumpkin.display;
using pumpkin.text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh at the main menu, with cleared PlayerPrefs and a fixed seed.
public abstract class GameTest
{
	/// <summary>
	/// Console output is captured here, and tests look for the printed ad and URL lines in it.
	/// </summary>
	protected readonly StringWriter output = new StringWriter();
	protected readonly MainMenu sounds;

	protected GameTest()
	{
		System.Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.seed = 5;
		Application.quitCalled = false;
		Application.systemLanguage = SystemLanguage.English;
		Input.acceleration = new Vector3(0f, 0f, 0f);
		// Input state is static and outlives a test, so every key is released first.
		foreach (KeyCode key in Enum.GetValues<KeyCode>())
			Input.SetKey(key, false);
		Carshower.selecetIndex = 1;
		SoundManager.setSoundPlay(true);
		Host.Start();
		// This starts the power-up clocks now, so no item spawns or expires as soon as the race
		// begins.
		Player.powerupTime = Time.time;
		sounds = (MainMenu)UnityEngine.Object.FindObjectOfType(typeof(MainMenu));
	}

	protected static void Do(params string[] lines)
	{
		foreach (string line in lines)
			Host.Run(line);
	}

	protected static MovieClip Clip(string name) => Host.OnScreen().OfType<MovieClip>().FirstOrDefault(c => c.name == name);
	protected static TextField Text(string name) => Host.OnScreen().OfType<TextField>().FirstOrDefault(t => t.name == name);
	protected static Transform At(string name) => GameObject.Find(name).transform;
	protected static Transform Hero => At("Player");

	protected static void Shop() => Do("wait 0.6", "click play_mc", "wait 0.5");

	// From the menu through the shop into a race with car 1, past the 3-2-1.
	protected static void Race()
	{
		Shop();
		// 3.2 s is just past the 3 s countdown.
		Do("press StartButton", "wait 3.2");
		Assert.Equal(Constant.State_Normal, Player.gameState);
	}

	// Puts a scene object where the player is, so that they meet in the next frame.
	protected static void Meet(string name, float dx = 0f) => At(name).position = Hero.position + new Vector3(dx, 0f, 0f);
}
