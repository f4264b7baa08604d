/*
 * Drives the main menu and its button screen through host commands, and checks which screen,
 * level, ad, URL or quit each choice leads to.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void Start_opens_the_welcome_screen_with_music_ads_cars_and_the_system_language()
	{
		// The constructor already started the game with English, so it is started again to pick up
		// Chinese.
		Application.systemLanguage = SystemLanguage.Chinese;
		Host.Start();
		Do("wait 0.6");
		Assert.Equal(0, Application.loadedLevel);
		Assert.NotNull(Clip("play_mc"));
		Assert.True(((MainMenu)Object.FindObjectOfType(typeof(MainMenu))).startBGM.isPlaying);
		Assert.Contains("Ad: banner 7", output.ToString());
		Assert.Contains("Ad: interstitial gamestart", output.ToString());
		Assert.Equal("car6", ((CarModel)AssetsManager.carData[6]).carName);
		Assert.Equal(Constant.CHINESE, Constant.CUR_LANGUAGE);
	}

	[Fact]
	public void Play_opens_the_car_select_scene()
	{
		Shop();
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void Scores_slides_the_top_list_in_and_back_slides_it_out()
	{
		Do("wait 0.1");
		// One recorded score of 500 fills both the first top entry and the last score.
		GameConfig.checkTop(500);
		Do("wait 0.5", "click score_mc", "wait 0.3");
		Assert.Equal("500", Text("top_txt_1").text);
		Assert.Equal("500", Text("last_txt").text);
		Assert.Null(Clip("play_mc"));
		Do("click back_mc", "wait 0.1");
		Assert.Null(Text("top_txt_1"));
		Assert.NotNull(Clip("play_mc"));
	}

	[Fact]
	public void More_opens_the_games_page()
	{
		Do("wait 0.6", "click more_mc", "wait 0.3");
		Assert.Contains("OpenURL: http://games.example/android", output.ToString());
	}

	[Fact]
	public void Exit_asks_to_confirm_and_escape_hides_the_top_list_first()
	{
		Do("wait 0.6", "click exit_mc", "wait 0.5");
		Assert.Contains("Ad: interstitial gameexit", output.ToString());
		// Rate and free send links to the ad SDK, and close dismisses the dialog without showing
		// okBtn.
		Do("click rateBtn", "click getfreeBtn", "click closeBtn");
		Assert.Contains("Ad: link gamescore", output.ToString());
		Assert.Contains("Ad: link moregame", output.ToString());
		Assert.Null(Clip("okBtn"));
		// While the top list is open, the first Escape only closes it; the second opens the exit
		// confirmation.
		Do("click score_mc", "wait 0.3", "tap Escape", "wait 0.3");
		Assert.Null(Text("top_txt_1"));
		Assert.Null(Clip("okBtn"));
		Do("tap Escape", "wait 0.5", "click okBtn");
		Assert.True(Application.quitCalled);
	}

	[Fact]
	public void The_button_menu_answers_mouse_and_touch()
	{
		Do("press HelpButton", "press AboutButton");
		Assert.Contains("Enter Help Menu", output.ToString());
		Assert.Contains("Enter About Menu", output.ToString());
		Do("press ExitButton");
		Assert.True(Application.quitCalled);
		// Cleared so the touch half starts without a quit already recorded.
		Application.quitCalled = false;
		// A touch lifted at (200, 30) loads the car select scene, level 1, just as Play does.
		Do("touch 200 30", "lift", "wait 0.1");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void The_quit_button_quits()
	{
		Do("gui Quit");
		Assert.True(Application.quitCalled);
	}
}
