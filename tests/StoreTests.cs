/*
 * Checks what the game keeps between runs and how it reacts to settings. It covers the top-score
 * list and car records in PlayerPrefs through GameConfig, and the XML store in AssetsManager that
 * reads and writes StreamingAssets/Config.xml. It also checks the Debug console text and
 * SoundManager's engine-sound and mute behaviour.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StoreTests : GameTest
{
	[Fact]
	public void The_top_list_keeps_the_best_three_in_order_and_the_last_score()
	{
		// Submitting 100 while only 300 is stored keeps it, but 500 and then 200 push it out,
		// leaving 500, 300, 200.
		foreach (int score in new[] { 300, 100, 500, 200 })
			GameConfig.checkTop(score);
		Assert.Equal(new[] { 500, 300, 200 }, Enumerable.Range(0, 3).Select(i => PlayerPrefs.GetInt("top" + i)));
		Assert.Equal(3, PlayerPrefs.GetInt("topNum"));
		Assert.Equal(200, PlayerPrefs.GetInt("lastScore"));
		// Comparing boxed objects makes the element types count, so the first three entries must
		// be ints and the fourth a double.
		Assert.Equal(new object[] { 500, 300, 200, 0.0 }, GameConfig.getTopList().Cast<object>());
		GameConfig.clearTop();
		Assert.False(PlayerPrefs.HasKey("top0"));
	}

	[Fact]
	public void The_first_run_writes_the_cars_later_runs_read_them_and_an_unlock_lasts()
	{
		Shop();
		Assert.Equal("car1|1|1|1|1|0|1", PlayerPrefs.GetString("CarModel1"));
		Assert.True(PlayerPrefs.HasKey("CarModel6"));
		// Car 2 is marked owned by hand and car 5 through unlockCar. Rereading the config must
		// then report both as owned and car 6 as still locked.
		PlayerPrefs.SetString("CarModel2", "car2|2|2|2|2|1250|1");
		Carshower.selecetIndex = 5;
		GameConfig.unlockCar();
		GameConfig.getLocalConfig();
		Assert.True(AssetsManager.carIsLock(2));
		Assert.True(AssetsManager.carIsLock(5));
		Assert.False(AssetsManager.carIsLock(6));
		Assert.Equal("car5|3|3|3|3|5000|1", PlayerPrefs.GetString("CarModel5"));
	}

	[Fact]
	public void The_xml_store_reads_unlocks_and_keeps_top_scores_in_Config_xml()
	{
		Race();
		// Points dataPath at a copy in a fresh temp folder, so writes never touch the real
		// Config.xml; the finally block restores the path and deletes the folder.
		string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
		Directory.CreateDirectory(dir + "/StreamingAssets");
		string file = dir + "/StreamingAssets/Config.xml";
		File.Copy(Application.dataPath + "/StreamingAssets/Config.xml", file);
		string dataPath = Application.dataPath;
		Application.dataPath = dir;
		try
		{
			AssetsManager.isLoad = false;
			Assert.True(AssetsManager.loadXML());
			// The first load sets isLoad, so a second call returns false until isLoad is cleared
			// again.
			Assert.False(AssetsManager.loadXML());
			Assert.True(AssetsManager.carIsLock(1));
			Assert.False(AssetsManager.carIsLock(2));
			AssetsManager.unlockCar(2);
			Assert.True(AssetsManager.carIsLock(2));
			AssetsManager.checkTop(900);
			// Clearing isLoad forces a fresh read of the file, proving the unlock and the 900
			// score were written to disk.
			AssetsManager.isLoad = false;
			AssetsManager.loadXML();
			Assert.True(AssetsManager.carIsLock(2));
			Assert.Contains("<Top score=\"900\" />", File.ReadAllText(file));
			// setXML parses the given text directly, so renaming car6 shows up at key 6.
			AssetsManager.setXML(new TextAsset { text = File.ReadAllText(file).Replace("car6", "car7") });
			Assert.Equal("car7", ((CarModel)AssetsManager.carData[6]).carName);
			Assert.StartsWith("6,,,,", GameObject.Find("Debug").guiText.text);
			Application.LoadLevel(0);
			Do("wait 0.1");
			AssetsManager.setXML(new TextAsset { text = File.ReadAllText(file).Replace("car7", "car8") });
			Assert.Equal("car8", ((CarModel)AssetsManager.carData[6]).carName);
		}
		finally
		{
			Application.dataPath = dataPath;
			Directory.Delete(dir, true);
		}
	}

	[Fact]
	public void The_debug_console_prints_text_and_frame_rate()
	{
		Race();
		global::Console.print("hello");
		Assert.Equal("hello", GameObject.Find("Debug").guiText.text);
		double fps = 0;
		// Polls up to 30 frames until printFrame reports a nonzero rate, then expects 30 to three
		// decimal places, shown with two decimals.
		for (int i = 0; i < 30 && fps == 0; i++)
			fps = global::Console.printFrame();
		Assert.Equal(30.0, fps, 3);
		Assert.Equal("30.00", GameObject.Find("Debug").guiText.text);
	}

	[Fact]
	public void Sound_plays_one_engine_sound_at_a_time_and_mute_silences_everything()
	{
		Do("wait 0.1");
		SoundManager.playEngineSound(SoundManager.RUN);
		// Starting the speed sound stops the normal run sound, and engine sound 0 stops both.
		SoundManager.playEngineSound(SoundManager.SPEED_RUN);
		Assert.True(sounds.speedRun.isPlaying);
		Assert.False(sounds.defaultRun.isPlaying);
		SoundManager.playEngineSound(0);
		Assert.False(sounds.speedRun.isPlaying);
		// Muting stops the background music and makes later play calls silent until sound is
		// switched back on.
		SoundManager.setSoundPlay(false);
		Assert.False(sounds.startBGM.isPlaying);
		SoundManager.playSound(SoundManager.BUTTON);
		SoundManager.playEngineSound(SoundManager.RUN);
		Assert.False(sounds.buttonBGM.isPlaying);
		Assert.False(sounds.defaultRun.isPlaying);
		SoundManager.setSoundPlay(true);
		SoundManager.playSound(SoundManager.BUTTON);
		Assert.True(sounds.buttonBGM.isPlaying);
	}
}
