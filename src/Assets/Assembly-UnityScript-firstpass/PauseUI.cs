/*
 * Builds the pause overlay from a SWF movie clip on the UICamera overlay stage and drives it from
 * Player.gameState. While paused, Update shows the clip and plays its intro; when the last frame
 * is reached, the buttons are wired once. Button clicks are routed by method name to this
 * GameObject. The scores button slides the clip off to the left and shows a Top panel, whose
 * hideTop callback slides the clip back in. Resume returns to the normal state, and the menu and
 * shop buttons save coins before loading a scene.
 */
using System;
using UnityEngine;
using System.Collections;
using pumpkin.display;
using pumpkin.events;
using pumpkin.swf;
using pumpkin.tweener;

[Serializable]
public class PauseUI : MonoBehaviour
{
	public MovieClip resumeBtn;

	public MovieClip scoresBtn;

	public MovieClip menuBtn;

	public MovieClip shopBtn;

	public Stage stage;

	public MovieClip PauseClip;

	private Top top;

	private bool isStop;

	private bool isInit;

	[NonSerialized]
	public static bool initOnce;

	public virtual void Start()
	{
		// Set before instance.stage is read.
		MovieClipOverlayCameraBehaviour.overlayCameraName = "UICamera";
		stage = MovieClipOverlayCameraBehaviour.instance.stage;
		// Asset path is "ui/" plus the language prefix plus the file name; the part after the
		// colon names the symbol in the SWF.
		PauseClip = new MovieClip("ui/" + Constant.CUR_LANGUAGE + "pause.swf:PauseUI");
		PauseClip.x = Screen.width / 2;
		PauseClip.y = Screen.height / 2;
		// Centred on screen at double size.
		PauseClip.scaleX = PauseClip.scaleY = 2;
		stage.addChild(PauseClip);
		top = new Top();
		// Top is given hideTop as its callback so it can bring the pause clip back.
		top.init(this, stage, new HideTopCallback(hideTop));
		Debug.LogWarning("top:" + top);
	}

	public virtual void Update()
	{
		if (Player.gameState == Constant.State_Pause && !isStop)
		{
			PauseClip.visible = true;
			// The intro has finished: the clip freezes on its last frame and the buttons become
			// usable.
			if (PauseClip.currentFrame == PauseClip.totalFrames)
			{
				PauseClip.stop();
				initMenuButtons();
			}
			// After the non-paused branch rewinds the clip to frame 1, this starts the intro
			// again.
			if (PauseClip.currentFrame == 1)
			{
				PauseClip.gotoAndPlay(1);
			}
		}
		else
		{
			// Hiding also rewinds the clip, so every pause replays the intro from the start.
			PauseClip.visible = false;
			PauseClip.gotoAndStop(1);
		}
	}

	public virtual void initMenuButtons()
	{
		// Guard so listeners are added once; without it, every frame spent on the last frame would
		// add duplicate handlers.
		if (!isInit)
		{
			isInit = true;
			resumeBtn = PauseClip.getChildByName<MovieClip>("resumeBtn");
			resumeBtn.gotoAndStop(1);
			scoresBtn = PauseClip.getChildByName<MovieClip>("scoresBtn");
			scoresBtn.gotoAndStop(1);
			menuBtn = PauseClip.getChildByName<MovieClip>("menuBtn");
			menuBtn.gotoAndStop(1);
			shopBtn = PauseClip.getChildByName<MovieClip>("shopBtn");
			shopBtn.gotoAndStop(1);
			// Frame 2 is the pressed look and frame 1 the normal look; leaving a button restores
			// frame 1.
			resumeBtn.addEventListener(MouseEvent.MOUSE_DOWN, e => onButtonDown((MouseEvent)e));
			menuBtn.addEventListener(MouseEvent.MOUSE_DOWN, e => onButtonDown((MouseEvent)e));
			shopBtn.addEventListener(MouseEvent.MOUSE_DOWN, e => onButtonDown((MouseEvent)e));
			scoresBtn.addEventListener(MouseEvent.MOUSE_DOWN, e => onButtonDown((MouseEvent)e));
			resumeBtn.addEventListener(MouseEvent.MOUSE_LEAVE, e => onButtonLeave((MouseEvent)e));
			menuBtn.addEventListener(MouseEvent.MOUSE_LEAVE, e => onButtonLeave((MouseEvent)e));
			shopBtn.addEventListener(MouseEvent.MOUSE_LEAVE, e => onButtonLeave((MouseEvent)e));
			scoresBtn.addEventListener(MouseEvent.MOUSE_LEAVE, e => onButtonLeave((MouseEvent)e));
			// Clicks call methods by their string name on this GameObject, so renaming those
			// methods breaks the buttons with no compile error.
			resumeBtn.addGameObjectEventListener(MouseEvent.CLICK, gameObject, "onPauseResume");
			menuBtn.addGameObjectEventListener(MouseEvent.CLICK, gameObject, "onPauseMenuBtn");
			shopBtn.addGameObjectEventListener(MouseEvent.CLICK, gameObject, "onPauseShopBtn");
			scoresBtn.addGameObjectEventListener(MouseEvent.CLICK, gameObject, "onPauseScoresBtn");
		}
	}

	private void onButtonLeave(MouseEvent e)
	{
		((MovieClip)e.currentTarget).gotoAndStop(1);
	}

	private void onButtonDown(MouseEvent e)
	{
		((MovieClip)e.currentTarget).gotoAndStop(2);
	}

	public virtual void onPauseScoresBtn(MouseEvent e)
	{
		SoundManager.playSound(SoundManager.BUTTON);
		scoresBtn.gotoAndStop(1);
		showTop();
	}

	public virtual void showTop()
	{
		// Slides the clip off-screen to the left over 0.3 s while Top is shown.
		Tweener.addTween(PauseClip, new Hashtable { { "x", -Screen.width }, { "time", 0.3f } });
		Debug.Log("top:" + top);
		top.show();
	}

	public virtual void hideTop()
	{
		// Starts the clip one and a half screen widths to the right and tweens it back to the
		// centre; with width 800 it goes from 1200 to 400.
		PauseClip.x = Screen.width + Screen.width / 2;
		Tweener.addTween(PauseClip, new Hashtable { { "x", Screen.width / 2 }, { "time", 0.3f } });
		top.hide();
	}

	public virtual void onPauseResume(MouseEvent e)
	{
		Debug.Log("OnResume");
		SoundManager.playSound(SoundManager.BUTTON);
		resumeBtn.gotoAndStop(1);
		// With the state back to normal, the next Update hides and rewinds the clip.
		Player.gameState = Constant.State_Normal;
		initOnce = false;
		isStop = false;
		SoundManager.playEngineSound(SoundManager.RUN);
	}

	public virtual void onPauseMenuBtn(MouseEvent e)
	{
		SoundManager.playSound(SoundManager.BUTTON);
		// Coins are saved before the scene change, which would otherwise drop this run's coins.
		Player.savePlayerCoin();
		menuBtn.gotoAndStop(1);
		Application.LoadLevel(0);
		initOnce = false;
	}

	public virtual void onPauseShopBtn(MouseEvent e)
	{
		SoundManager.playSound(SoundManager.BUTTON);
		Player.savePlayerCoin();
		shopBtn.gotoAndStop(1);
		Application.LoadLevel(1);
		initOnce = false;
	}
}
