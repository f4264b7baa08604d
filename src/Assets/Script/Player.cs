/*
 * Keeps the race's player state in static fields that other scripts read and set, so it lasts
 * across scene loads until resetGame clears it. Start calls resetGame, which restores the selected
 * car's lives and acceleration, rebuilds traffic, coins and items, and begins a 3-second Ready
 * countdown. Update then switches to Normal and, only there, counts time and distance, expires
 * power-ups and post-crash invincibility, and pulls coins in under the magnet. OnTriggerEnter
 * turns a hit from traffic or police into a lost life and a pause.
 */
using System;
using UnityEngine;

[Serializable]
public class Player : MonoBehaviour
{
	[NonSerialized]
	public static int gameState;
	[NonSerialized]
	public static int life;
	//速度倍率：1 为巡航，加速最高到 3
	[NonSerialized]
	public static float ratio = 1;
	[NonSerialized]
	public static float aSpeed = 1;
	[NonSerialized]
	public static bool isAcc;
	[NonSerialized]
	public static bool isSleep;
	[NonSerialized]
	public static bool invincible;
	[NonSerialized]
	public static bool getHurt;
	[NonSerialized]
	public static float colliderTime;
	[NonSerialized]
	public static bool powerup_invincible;
	[NonSerialized]
	public static bool powerup_invisible;
	[NonSerialized]
	public static bool powerup_megnet;
	[NonSerialized]
	public static float powerupTime;
	[NonSerialized]
	public static int distance;
	[NonSerialized]
	public static float time;
	[NonSerialized]
	public static int coins;
	[NonSerialized]
	private static int items;
	[NonSerialized]
	private static float readyTime;
	[NonSerialized]
	private static bool isCoinSaved;
	
	[NonSerialized]
	public static float POWERUP_TIME = 15;
	[NonSerialized]
	private static float MEGNET_RANGE = 40;

	public void Start()
	{
		resetGame();
	}
	
	public void Update()
	{
		//3-2-1 之后开始
		if(gameState == Constant.State_Ready && Time.time >= readyTime + 3)
			gameState = Constant.State_Normal;
		
		if(gameState != Constant.State_Normal)
			return;
		
		time += Time.deltaTime;
		distance = (int)transform.position.z;
		
		// All three power-ups share one clock: a pickup at 10 s clears every flag at the first
		// frame at or after 25 s, and a newer pickup restarts the clock for all of them.
		if(Time.time - powerupTime >= POWERUP_TIME)
		{
			powerup_invincible = false;
			powerup_invisible = false;
			powerup_megnet = false;
		}
		
		//撞车后回到路上 3 秒内无敌
		if(invincible && Time.time > colliderTime + 5)
			invincible = false;
		
		if(powerup_megnet)
		{
			foreach(GameObject coin in GameObject.FindGameObjectsWithTag("Coin"))
			{
				float disZ = coin.transform.position.z - transform.position.z;
				if(disZ > 0 && disZ <= MEGNET_RANGE)
				{
					Vector3 pos = coin.transform.position;
					// Each frame, not scaled by deltaTime, a coin up to 40 ahead closes a tenth of
					// its sideways gap: x goes 4.5, 4.05, 3.65 toward a player at 0. Coins behind
					// the player are left where they are.
					pos.x += (transform.position.x - pos.x) * 0.1f;
					coin.transform.position = pos;
				}
			}
		}
	}
	
	public void OnTriggerEnter(Collider other)
	{
		if(other.tag != "Enemy" && other.tag != "Moto" && other.tag != "Police")
			return;
		
		// isSleep stays set while the player is hidden after a crash, so a second overlap during
		// that time costs no life.
		if(gameState != Constant.State_Normal || invincible || powerup_invincible || isSleep)
			return;
		
		life--;
		activePlayer(false);
		HeroAniManager heroAni = getHeroAni();
		heroAni.StartCoroutine(heroAni.Trigger());
		Pause.Begin();
	}
	
	public static float getRatio()
	{
		return ratio;
	}
	
	public static float getTimeDelea()
	{
		return Time.deltaTime * 30;
	}
	
	public static bool getAccState()
	{
		return isAcc;
	}
	
	public static void addScore(int num)
	{
		coins += num;
	}
	
	public static void addItem(int num)
	{
		items += num;
	}
	
	public static int getCurScore()
	{
		return distance + coins * 10 + items * 100;
	}
	
	public static int getHighScore()
	{
		return PlayerPrefs.GetInt("top0");
	}
	
	//吃到加速道具：无敌，并拿出武器
	public static void Hit()
	{
		powerup_invincible = true;
		powerupTime = Time.time;
		addItem(1);
		getHeroAni().Hit();
	}
	
	public static void activePlayer(bool isActive)
	{
		GameObject.Find("Player").renderer.enabled = isActive;
		isSleep = !isActive;
		
		if(isActive)
			getHeroAni().destroy();
	}
	
	public static void resetGame()
	{
		// The selected car's life and aSpeed are strings, so int.Parse and float.Parse throw on
		// any value that is not a number.
		CarModel car = (CarModel)AssetsManager.carData[Carshower.selecetIndex];
		life = int.Parse(car.life);
		aSpeed = float.Parse(car.aSpeed);
		ratio = 1;
		distance = 0;
		time = 0;
		coins = 0;
		items = 0;
		isCoinSaved = false;
		powerup_invincible = false;
		powerup_invisible = false;
		powerup_megnet = false;
		invincible = false;
		getHurt = false;
		isAcc = false;
		
		Transform player = GameObject.Find("Player").transform;
		player.position = new Vector3(0, 0, 0);
		player.rotation = Quaternion.Euler(0, 0, 0);
		activePlayer(true);
		
		EnemyManager.reset();
		CoinInit.resetPosition();
		ItemManager.init();
		Controller.isControlAble = true;
		
		gameState = Constant.State_Ready;
		readyTime = Time.time;
		SoundManager.playSound(SoundManager.SOUND321);
	}
	
	//把本局的金币加到存档里，只加一次
	public static void savePlayerCoin()
	{
		// isCoinSaved is cleared only by resetGame, so a race's coins are added once however often
		// this runs: 40 saved plus 7 gives 47.
		if(isCoinSaved)
			return;
		
		isCoinSaved = true;
		PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + coins);
	}
	
	private static HeroAniManager getHeroAni()
	{
		return (HeroAniManager)FindObjectOfType(typeof(HeroAniManager));
	}
}
