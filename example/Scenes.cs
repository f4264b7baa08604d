/*
 * Builds each level's objects in code. Host.Start registers Menu, Shop and Race as levels 0 to 2,
 * and the engine runs one of them when that level loads. Everything added while a level builds
 * gets Awake only after the builder returns, so scripts can find each other by name whatever the
 * order here. Objects passed to Engine.Prefab leave the scene and are reached only through the
 * fields that hold them, to be copied in by Instantiate. Scripts on those objects get no Awake
 * until they are copied.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;

// The three levels, built in code as the Unity scenes would hold them (no art: all is blank).
public static class Scenes
{
	public static void Menu()
	{
		GameObject sounds = new GameObject("Sounds");
		GameObject camera = new GameObject("MainCamera");
		MainMenu menu = camera.AddComponent<MainMenu>();
		// Gives each public AudioSource field of MainMenu its own source, all on the one Sounds
		// object.
		foreach (FieldInfo f in typeof(MainMenu).GetFields().Where(f => f.FieldType == typeof(AudioSource)))
			f.SetValue(menu, sounds.AddComponent<AudioSource>());
		// The overlay camera's stage is what Host.Show lists.
		camera.AddComponent<MovieClipOverlayCameraBehaviour>();
		Button("PlayButton", 1);
		Button("HelpButton", 2);
		Button("AboutButton", 3);
		Button("ExitButton", 4);
		new GameObject("QuitButton").AddComponent<QuitButton>();
	}

	public static void Shop()
	{
		GameObject shower = new GameObject("CarShower");
		// Adds six children, che1 to che6, under the shower.
		for (int i = 1; i <= 6; i++)
			new GameObject("che" + i).transform.parent = shower.transform;
		Carshower carshower = shower.AddComponent<Carshower>();
		// The texture names matter: SelectCar buys only when its texture is named buy.
		carshower.texture_start = new Texture { name = "start" };
		carshower.texture_buy = new Texture { name = "buy" };
		new GameObject("LockMC").AddComponent<GUITexture>();
		Button("PrevButton", 11);
		Button("NextButton", 12);
		GameObject start = Button("StartButton", 13);
		start.guiTexture.texture = carshower.texture_start;
		start.AddComponent<SelectCar>();
		Button("BackButton", 14);
	}

	public static void Race()
	{
		GameObject player = Body("Player", "Player", 1f, 2f, 2f, false);
		player.AddComponent<Player>();
		player.AddComponent<Controller>();
		// A trigger box 4 wide and 3 deep, made a child of the player so it moves with it.
		GameObject kick = Body("kick", "Untagged", 4f, 2f, 3f, true, player);
		kick.AddComponent<KickObject>();
		kick.AddComponent<KickTrigger>();
		GameObject weapon = Body("Weapon", "Untagged", 1f, 1f, 1f, false, player);
		KickObject throwing = weapon.AddComponent<KickObject>();
		throwing.throwBGM = weapon.AddComponent<AudioSource>();
		throwing.hitBGM = weapon.AddComponent<AudioSource>();
		new GameObject("ShotBoard").AddComponent<Renderer>();

		GameObject police = Body("Police", "Police", 2f, 2f, 2f, true);
		// The police start 12 units behind the origin on z.
		police.transform.position = new Vector3(0f, 0f, -12f);
		ObjectFllow chase = police.AddComponent<ObjectFllow>();
		chase.followSound = police.AddComponent<AudioSource>();
		chase.followSound.loop = true;
		// The tag lets Camera.mainCamera find this camera.
		GameObject camera = new GameObject("Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.AddComponent<ObjectFllow>().target = player;
		new GameObject("Sky") { tag = "Sky" }.AddComponent<ObjectFllow>();
		new GameObject("RailL").AddComponent<ObjectFllow>().target = player;

		// A prefab; every coin's trigger shares its GUITexture.
		GameObject gold = Engine.Prefab(new GameObject("GoldSprite"));
		gold.AddComponent<GUITexture>();
		gold.AddComponent<GoldSprite>();
		for (int i = 0; i < 6; i++)
		{
			GameObject coin = Body("Coin" + i, "Coin", 1f, 1f, 4f, true);
			CoinTrigger trigger = coin.AddComponent<CoinTrigger>();
			trigger.id = i;
			trigger.coinSprite = gold.guiTexture;
			coin.AddComponent<Move>().isEnermy = false;
		}
		new GameObject("CoinInit").AddComponent<CoinInit>();
		for (int i = 0; i < 6; i++)
		{
			// Indices 0 to 2 make cars Car0 to Car2 tagged Enemy; indices 3 to 5 make motos Moto3
			// to Moto5 tagged Moto.
			GameObject enemy = i < 3 ? Body("Car" + i, "Enemy", 2f, 2f, 4f, true) : Body("Moto" + i, "Moto", 1f, 2f, 3f, true);
			enemy.AddComponent<EnemyAI>().ID = i;
			enemy.AddComponent<Move>().speed = 50.0;
		}
		new GameObject("EnemyManager").AddComponent<EnemyManager>();

		ItemManager items = new GameObject("ItemManager").AddComponent<ItemManager>();
		// Each powerup is a prefab trigger with its own script and an ItemInit.
		items.Jiasu = Item<InvincibleTrrigger>("Jiasu");
		items.Xitie = Item<MegnetTrigger>("Xitie");
		items.Yinshen = Item<InvisibleTrrigger>("Yinshen");
		HeroAniManager hero = new GameObject("HeroAniManager").AddComponent<HeroAniManager>();
		hero.triggerAni_1 = TriggerAni(1);
		hero.triggerAni_2 = TriggerAni(2);
		hero.triggerAni_3 = TriggerAni(3);
		hero.hitAni_1 = HitAni(1);
		hero.hitAni_2 = HitAni(2);
		hero.hitAni_3 = HitAni(3);

		new GameObject("Pause").AddComponent<Pause>();
		GameObject flame = new GameObject("Flame");
		flame.AddComponent<Renderer>();
		flame.AddComponent<AccFrame>();
		GameObject lights = new GameObject("LightStrip");
		lights.AddComponent<Renderer>();
		lights.AddComponent<LightFrame>();
		GameObject pause = new GameObject("PauseButton");
		// On the 480 by 800 screen this is the 60-pixel square from x 420 and y 740 out to the
		// corner, the area HitTest accepts.
		pause.AddComponent<GUITexture>().pixelInset = new Rect(420f, 740f, 60f, 60f);
		pause.AddComponent<PauseButton>();
		new GameObject("Debug").AddComponent<GUIText>();
		GameObject ui = new GameObject("UICamera");
		ui.AddComponent<MainUI>();
		ui.AddComponent<PauseUI>();
		ui.AddComponent<GameoverUI>();
		ui.AddComponent<MovieClipOverlayCameraBehaviour>();
	}

	private static GameObject Button(string name, int menuID)
	{
		GameObject button = new GameObject(name);
		button.AddComponent<GUITexture>();
		button.AddComponent<Menu>().menuID = menuID;
		return button;
	}

	// An object with a renderer and a box collider, under a parent where one is given.
	private static GameObject Body(string name, string tag, float x, float y, float z, bool trigger, GameObject parent = null)
	{
		GameObject body = new GameObject(name) { tag = tag };
		body.AddComponent<Renderer>();
		// The box is centred on the object, so two boxes overlap only when their centres are
		// closer than half their summed sizes on every axis: a player 2 deep and a coin 4 deep
		// meet when less than 3 apart on z.
		Collider box = body.AddComponent<Collider>();
		box.size = new Vector3(x, y, z);
		box.isTrigger = trigger;
		// Parenting after creation leaves the position as it was.
		if (parent != null)
			body.transform.parent = parent.transform;
		return body;
	}

	private static GameObject Item<T>(string name) where T : MonoBehaviour, new()
	{
		// Prefab comes first, so the script and ItemInit added after it never get Awake in the
		// scene, only in their copies.
		GameObject item = Engine.Prefab(Body(name, "Untagged", 2f, 2f, 4f, true));
		item.AddComponent<T>();
		item.AddComponent<ItemInit>();
		return item;
	}

	private static GameObject TriggerAni(int n)
	{
		GameObject ani = new GameObject("triggerAni_" + n);
		new GameObject("hero_trigger_" + n).transform.parent = ani.transform;
		new GameObject("moto_trigger_" + n).transform.parent = ani.transform;
		// Prefab also takes the two children out of the scene.
		return Engine.Prefab(ani);
	}

	private static GameObject HitAni(int n)
	{
		GameObject ani = Engine.Prefab(new GameObject("hitAni_" + n));
		ani.AddComponent<Animation>();
		return ani;
	}
}
