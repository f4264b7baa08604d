/*
 * Drives the car shop with scripted presses, swipes and waits. It then reads back the selected
 * index, the lock overlay's alpha, the start button texture, the coins and the loaded level.
 */
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	/// <summary>
	/// Both properties look the object up again on each read, so assertions see the state after the
	/// latest step.
	/// </summary>
	private static GUITexture StartButton => GameObject.Find("StartButton").guiTexture;
	private static float LockAlpha => GameObject.Find("LockMC").guiTexture.color.a;

	[Fact]
	public void Buttons_and_swipes_browse_and_the_lock_follows_the_car()
	{
		Shop();
		Do("press NextButton", "wait 0.6");
		Assert.Equal(2, Carshower.selecetIndex);
		Assert.Equal(250f, At("che2").localScale.x);
		Assert.Equal(1f, LockAlpha);
		Assert.Equal("buy", StartButton.texture.name);
		// Dragging 150 pixels leftward moves from car 2 to 3. The rightward drag returns to 2, and
		// Prev then reaches 1.
		Do("touch 300 400", "drag 150 400", "lift");
		Assert.Equal(3, Carshower.selecetIndex);
		Do("touch 100 400", "drag 250 400", "lift", "press PrevButton", "wait 0.6");
		Assert.Equal(1, Carshower.selecetIndex);
		Assert.Equal(0f, LockAlpha);
		Assert.Equal("start", StartButton.texture.name);
	}

	[Fact]
	public void Buying_pays_the_price_and_unlocks_the_car_for_good()
	{
		Shop();
		PlayerPrefs.SetInt("coins", 3000);
		// Two Next presses reach car 3, whose price of 2500 leaves 500 of the 3000 coins.
		Do("press NextButton", "press NextButton", "wait 0.6", "press StartButton", "wait 0.6");
		Assert.Equal(500, PlayerPrefs.GetInt("coins"));
		Assert.EndsWith("|2500|1", PlayerPrefs.GetString("CarModel3"));
		Assert.Equal(0f, LockAlpha);
		Assert.Equal("start", StartButton.texture.name);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void Too_few_coins_buy_nothing()
	{
		Shop();
		PlayerPrefs.SetInt("coins", 3000);
		Do("press NextButton", "press NextButton", "press NextButton", "wait 0.6", "press StartButton", "wait 0.6");
		Assert.Equal(3000, PlayerPrefs.GetInt("coins"));
		// carIsLock returns true for an owned car, so false means car 4 stayed locked.
		Assert.False(AssetsManager.carIsLock(4));
		Assert.Equal("buy", StartButton.texture.name);
	}

	[Fact]
	public void Start_races_only_an_unlocked_car_and_back_returns_to_the_menu()
	{
		Shop();
		Do("press BackButton", "wait 0.1");
		Assert.Equal(0, Application.loadedLevel);
		Shop();
		// Start on locked car 2 loads level 1, while on owned car 1 it loads level 2.
		Do("press NextButton", "wait 0.6", "press StartButton", "wait 0.1");
		Assert.Equal(1, Application.loadedLevel);
		Do("press PrevButton", "wait 0.6", "press StartButton", "wait 0.1");
		Assert.Equal(2, Application.loadedLevel);
	}
}
