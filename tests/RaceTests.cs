/*
 * Plays races through host commands, usually forcing a situation by moving scene objects next to
 * the hero or by setting Player's static fields. Each test then waits whole seconds of frames and
 * checks Player state, HUD clips and texts, sounds and saved prefs. Race() leaves a running race
 * in which the hero has one life. The itemIcons frames map to power-ups as 2 for invincible, 3 for
 * magnet, 1 for invisible and 4 for none.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : GameTest
{
	private static GameObject Find(string name) => GameObject.Find(name);
	private static ItemManager Items => (ItemManager)Object.FindObjectOfType(typeof(ItemManager));

	[Fact]
	public void The_race_counts_down_then_the_hud_shows_it()
	{
		Shop();
		// At 0.2 s into the 3-second countdown the race is still Ready; at 4.2 s it runs.
		Do("press StartButton", "wait 0.2");
		Assert.Equal(Constant.State_Ready, Player.gameState);
		Do("wait 3", "wait 1");
		Assert.Equal(Constant.State_Normal, Player.gameState);
		Assert.True(Player.distance > 40);
		Assert.Equal(Player.distance.ToString(), Text("distance").text);
		Assert.Equal(Player.getCurScore().ToString(), Text("score").text);
		Assert.Equal("x0", Text("coins").text);
		Assert.Equal(3, Clip("life").currentFrame);
		Assert.Equal(4, Clip("itemIcons").currentFrame);
	}

	[Fact]
	public void Up_speeds_up_with_flame_and_fast_engine_and_arrows_steer()
	{
		Race();
		Assert.True(sounds.defaultRun.isPlaying);
		Do("hold UpArrow", "wait 1");
		Assert.True(Player.ratio > 1.1f);
		Assert.True(Find("Flame").renderer.enabled);
		Assert.True(sounds.speedRun.isPlaying);
		Assert.False(sounds.defaultRun.isPlaying);
		Assert.Equal(Hero.position.z - 10.25443f, Camera.mainCamera.transform.position.z, 3);
		Assert.Equal(Hero.position.z + 130f, At("Sky").position.z, 3);
		Do("release UpArrow", "hold LeftArrow", "wait 0.5", "release LeftArrow");
		Assert.True(Player.ratio < 1.1f);
		Assert.False(Find("Flame").renderer.enabled);
		Assert.True(Hero.position.x < -1f);
		Player.ratio = 2.99f;
		Do("hold UpArrow", "wait 0.2", "release UpArrow");
		Assert.True(Player.ratio <= 3f);
	}

	[Fact]
	public void On_a_phone_a_held_touch_speeds_up_and_tilt_steers()
	{
		// Restarts as a phone, where a held touch replaces the up key and tilt replaces the
		// arrows.
		Host.Start(android: true);
		Race();
		Do("touch 240 400", "wait 1");
		Assert.True(Player.ratio > 1.1f);
		Do("lift", "tilt 0.5", "wait 0.5", "tilt 0");
		Assert.True(Player.ratio <= 1f);
		Assert.True(Hero.position.x > 1f);
	}

	[Fact]
	public void Traffic_is_replaced_ahead_once_passed_and_closes_in_after_1000_m()
	{
		Race();
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Enemy").Length);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Moto").Length);
		Transform car = At("Car0");
		// A car 13 behind the hero is moved more than 30 ahead within a frame.
		car.position = Hero.position + new Vector3(0f, 0f, -13f);
		Do("wait 0.1");
		Assert.True(car.position.z > Hero.position.z + 30f);
		// Past 1000 m, a car 30 ahead at x 5 drifts to a lower x.
		Hero.position = new Vector3(0f, 0f, 1100f);
		car.position = new Vector3(5f, 0.5f, 1130f);
		Do("wait 0.2");
		Assert.True(car.position.x < 5f);
	}

	[Fact]
	public void The_police_closes_in_with_its_siren_stops_when_invisible_and_falls_back()
	{
		Race();
		Transform police = At("Police");
		AudioSource siren = police.GetComponent<ObjectFllow>().followSound;
		Do("wait 4");
		// Left alone for 4 s, the police gets within 9 behind with its siren on. Invisibility
		// freezes its z exactly, and 2 s of acceleration leaves it 9 or more behind with the siren
		// off.
		Assert.True(Hero.position.z - police.position.z < 9f);
		Assert.True(siren.isPlaying);
		Player.powerup_invisible = true;
		float z = police.position.z;
		Do("wait 0.5");
		Assert.Equal(z, police.position.z);
		Player.powerup_invisible = false;
		Do("hold UpArrow", "wait 2", "release UpArrow");
		Assert.True(Hero.position.z - police.position.z >= 9f);
		Assert.False(siren.isPlaying);
	}

	[Fact]
	public void A_coin_flies_to_the_counter_and_counts_and_the_last_lays_the_row_again()
	{
		Race();
		// Touching a coin spawns the flying sprite. The coin counts only after about a second,
		// adding 10 to the score because no power-up was taken.
		Meet("Coin0");
		Do("wait 0.1");
		Assert.NotNull(Find("GoldSprite(Clone)"));
		Do("wait 1.1");
		Assert.Equal(1, Player.coins);
		Assert.Equal("x1", Text("coins").text);
		Assert.Equal(Player.distance + 10, Player.getCurScore());
		// Coin5 is the last of the row, so touching it lays the whole row again more than 200
		// ahead.
		Meet("Coin5");
		Do("wait 0.1");
		Assert.True(At("Coin0").position.z > Hero.position.z + 200f);
	}

	[Fact]
	public void The_coin_row_shares_one_lane_with_coins_10_m_apart()
	{
		Race();
		var lanes = new System.Collections.Generic.HashSet<float>();
		for (int i = 0; i < 30; i++)
		{
			CoinInit.resetPosition();
			// All six coins sit in one lane, with Coin5 50 beyond Coin0, so the coins are 10
			// apart. With seed 5, thirty lays hit all three lanes.
			Assert.All(Enumerable.Range(0, 6), n => Assert.Equal(At("Coin0").position.x, At("Coin" + n).position.x));
			Assert.Equal(At("Coin0").position.z + 50f, At("Coin5").position.z, 3);
			lanes.Add(At("Coin0").position.x);
		}
		Assert.Equal(new[] { -4.5f, 0f, 4.5f }, lanes.OrderBy(x => x));
	}

	[Fact]
	public void A_power_up_comes_after_20_s_and_shows_its_icon()
	{
		Race();
		// Invincibility keeps traffic from ending the run while speed is held at the cap. Setting
		// powerupTime 21 s back passes the 20 s rule, so an item appears in the next frame.
		Player.invincible = true;
		Player.colliderTime = Time.time;
		Player.ratio = 3f;
		Do("hold UpArrow");
		Player.powerupTime = Time.time - 21f;
		Do("wait 0.1");
		int id = ItemManager.ItemId;
		Assert.NotEqual(0, id);
		// The item appears more than 150 ahead in the hero's lane. After 1.5 s he has run over it:
		// ItemId returns to 0, and its flag, icon and 100 points follow.
		Assert.True(ItemManager.itemObject.transform.position.z > Hero.position.z + 150f);
		Assert.Equal(Hero.position.x, ItemManager.itemObject.transform.position.x);
		Do("wait 1.5");
		Assert.Equal(3f, Player.ratio);
		Assert.Equal(0, ItemManager.ItemId);
		bool[] on = { Player.powerup_invincible, Player.powerup_megnet, Player.powerup_invisible };
		Assert.True(on[id - 1]);
		Assert.Equal(new[] { 2, 3, 1 }[id - 1], Clip("itemIcons").currentFrame);
		Assert.Equal(Player.distance + Player.coins * 10 + 100, Player.getCurScore());
	}

	[Fact]
	public void A_power_up_left_on_the_road_does_not_stop_them_in_the_next_race()
	{
		Race();
		// A power-up spawns, then Escape twice leaves for the menu. The next race must still spawn
		// one once its timer passes 20 s.
		Player.powerupTime = Time.time - 21f;
		Do("wait 0.1", "tap Escape", "tap Escape");
		Shop();
		Do("press StartButton", "wait 3.2");
		Player.powerupTime = Time.time - 21f;
		Do("wait 0.1");
		Assert.True(ItemManager.itemObject);
	}

	[Fact]
	public void The_magnet_draws_coins_ahead_and_invisibility_stops_the_police()
	{
		Race();
		// The magnet is picked up, and the coin sits 30 ahead, inside the 40 range. From 4.5 off,
		// four frames of tenth-of-the-gap pull bring it under 3.
		Object.Instantiate(Items.Xitie, Hero.position, Quaternion.identity);
		Transform coin = At("Coin0");
		coin.position = Hero.position + new Vector3(4.5f, 0.65f, 30f);
		Do("wait 0.3");
		Assert.True(Player.powerup_megnet);
		Assert.True(coin.position.x < 3f);
		Object.Instantiate(Items.Yinshen, Hero.position, Quaternion.identity);
		Do("wait 0.1");
		Assert.True(Player.powerup_invisible);
	}

	[Fact]
	public void Jiasu_makes_the_hero_invincible_and_throw_his_weapon_at_the_bike_ahead_until_15_s()
	{
		Race();
		// All bikes are first moved 400 ahead, so only the two placed below are near.
		foreach (GameObject moto in GameObject.FindGameObjectsWithTag("Moto"))
			moto.transform.position = Hero.position + new Vector3(0f, 0.5f, 400f);
		Object.Instantiate(Items.Jiasu, Hero.position, Quaternion.identity);
		Do("wait 0.1");
		Assert.True(Player.powerup_invincible);
		Assert.Equal("idle", Find("hitAni_3(Clone)").animation.playing);
		Transform bike = At("Moto3");
		bike.position = Hero.position + new Vector3(0f, 0.5f, 50f);
		At("Moto4").position = Hero.position + new Vector3(0f, 0.5f, 60f);
		// Only Moto3, the nearer bike, is hit and knocked into the fixed pose.
		Do("wait 0.7");
		Assert.True(bike.GetComponent<Move>().isSleep);
		Assert.False(At("Moto4").GetComponent<Move>().isSleep);
		Assert.Equal(Quaternion.Euler(341.728f, 52.89777f, 90.31053f).x, bike.rotation.x, 3);
		Assert.Null(Find("hitAni_3(Clone)"));
		// At 12.8 s after pickup the invincible icon still shows; at 15.3 s, past POWERUP_TIME, it
		// ends and the race carries on.
		Do("wait 12");
		Assert.Equal(2, Clip("itemIcons").currentFrame);
		Do("wait 2.5");
		Assert.False(Player.powerup_invincible);
		Assert.Equal(4, Clip("itemIcons").currentFrame);
		Assert.Equal(Constant.State_Normal, Player.gameState);
	}

	[Fact]
	public void Kick_knocks_over_a_car_beside_the_player()
	{
		Race();
		// Car0, 2.5 to the side, is kicked over with Space, and the hero keeps his single life.
		Meet("Car0", 2.5f);
		Do("tap Space", "wait 0.1");
		Assert.True(At("Car0").GetComponent<Move>().isSleep);
		Assert.Equal(Quaternion.Euler(341.728f, 52.89777f, 90.31053f).z, At("Car0").rotation.z, 3);
		Assert.Equal(1, Player.life);
	}

	[Fact]
	public void A_crash_costs_a_life_pauses_then_a_short_invincibility_and_the_last_life_ends_the_race()
	{
		Race();
		// Two lives make the first crash survivable. The hero is hidden, then shown again after
		// about 2 s with invincibility that ignores Car1 and is gone 5.4 s after the crash.
		Player.life = 2;
		Meet("Car0");
		Do("wait 0.1");
		Assert.Equal(1, Player.life);
		Assert.NotNull(Clip("hurtBlur"));
		Assert.NotNull(Find("triggerAni_3(Clone)"));
		Assert.False(Find("Player").renderer.enabled);
		Do("wait 2.2");
		Assert.True(Find("Player").renderer.enabled);
		Assert.True(Player.invincible);
		Meet("Car1");
		Do("wait 0.1");
		Assert.Equal(1, Player.life);
		Do("wait 3");
		Assert.False(Player.invincible);
		// Losing the last life ends the race and stores its score as both the top and the last
		// score.
		Meet("Moto4");
		Do("wait 2.2");
		Assert.Equal(Constant.State_Gameover, Player.gameState);
		Assert.Equal(Player.getCurScore(), PlayerPrefs.GetInt("top0"));
		Assert.Equal(Player.getCurScore(), PlayerPrefs.GetInt("lastScore"));
	}

	[Fact]
	public void Pause_from_escape_button_or_hud_and_its_menu_resumes_shows_scores_and_goes_shopping()
	{
		Race();
		Do("tap Escape", "wait 0.6");
		Assert.Equal(Constant.State_Pause, Player.gameState);
		Do("click scoresBtn", "wait 0.1");
		Assert.NotNull(Text("top_txt_1"));
		Do("click back_mc", "wait 0.1", "click resumeBtn", "wait 0.1");
		Assert.Equal(Constant.State_Normal, Player.gameState);
		Assert.Null(Clip("resumeBtn"));
		Do("press PauseButton");
		Assert.Equal(Constant.State_Pause, Player.gameState);
		Do("press PauseButton", "click stopBtn", "wait 0.4");
		Assert.Equal(Constant.State_Pause, Player.gameState);
		Player.coins = 7;
		Do("wait 0.5", "click shopBtn", "wait 0.1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(7, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void Escape_while_paused_goes_to_the_menu()
	{
		Race();
		Do("tap Escape", "tap Escape", "wait 0.1");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void Game_over_shows_the_race_and_its_menu_keeps_the_coins()
	{
		Race();
		Meet("Coin0");
		// Ten seconds without input end the race, and 0.6 s later the game over screen shows the
		// scores.
		Do("wait 10");
		Assert.Equal(Constant.State_Gameover, Player.gameState);
		Do("wait 0.6");
		pumpkin.display.MovieClip screen = Clip("GameoverUI");
		Assert.Equal(Player.getCurScore().ToString(), Text("youScore").text);
		Assert.Equal(PlayerPrefs.GetInt("top0").ToString(), Text("highScore").text);
		Assert.Equal(Player.distance.ToString(), screen.getChildByName<pumpkin.text.TextField>("distance").text);
		Assert.Equal(Player.coins.ToString(), screen.getChildByName<pumpkin.text.TextField>("coins").text);
		int coins = Player.coins;
		Assert.True(coins > 0);
		// Rate and more open web pages; scores replaces the result screen with the top list, and
		// menu returns to level 0, saving the race's coins.
		Do("click rateBtn", "click moreBtn", "click scoresBtn", "wait 0.1");
		Assert.Contains("OpenURL: http://play.google.com/", output.ToString());
		Assert.Contains("OpenURL: http://list.appcatalog.example/", output.ToString());
		Assert.Null(Text("youScore"));
		Assert.Equal(PlayerPrefs.GetInt("top0").ToString(), Text("top_txt_1").text);
		Do("click back_mc", "wait 0.1", "click menuBtn", "wait 0.1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(coins, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void Again_starts_a_new_race_in_place()
	{
		Race();
		// Again on the game over screen resets the race in the same level: Ready, one life, hero
		// at z 0 and visible, and running 3.5 s later.
		Do("wait 10", "wait 0.6", "click resumeBtn", "wait 0.1");
		Assert.Equal(Constant.State_Ready, Player.gameState);
		Assert.Equal(1, Player.life);
		Assert.Equal(0f, Hero.position.z);
		Assert.True(Find("Player").renderer.enabled);
		Do("wait 3.5");
		Assert.Equal(Constant.State_Normal, Player.gameState);
		Assert.True(Player.distance > 0);
	}

	[Fact]
	public void Mute_turns_all_sound_off_and_on()
	{
		Race();
		// Mute stops the running sound and shows frame 2; unmuting resumes the sound.
		Do("click muteBtn", "wait 0.4");
		Assert.False(SoundManager.isSoundPlay);
		Assert.False(sounds.defaultRun.isPlaying);
		Assert.Equal(2, Clip("muteBtn").currentFrame);
		Do("click muteBtn", "wait 0.4");
		Assert.True(SoundManager.isSoundPlay);
		Assert.True(sounds.defaultRun.isPlaying);
	}
}
