using System;
using UnityEngine;
using Boo.Lang.Runtime;
using Boo.Lang;
using CompilerGenerated;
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
		MovieClipOverlayCameraBehaviour.overlayCameraName = "UICamera";
		stage = MovieClipOverlayCameraBehaviour.instance.stage;
		PauseClip = new MovieClip(RuntimeServices.op_Addition(RuntimeServices.op_Addition("ui/", Constant.CUR_LANGUAGE), "pause.swf:PauseUI"));
		PauseClip.x = (float)(Screen.width / 2);
		PauseClip.y = (float)(Screen.height / 2);
		PauseClip.scaleX = PauseClip.scaleY = 2;
		stage.addChild(PauseClip);
		top = new Top();
		top.init(this, stage, (ICallable)new HideTopCallback(this.hideTop));
		Debug.LogWarning(RuntimeServices.op_Addition("top:", top));
	}

	public virtual void Update()
	{
		if (Player.gameState == Constant.State_Pause && !isStop)
		{
			PauseClip.visible = true;
			if (PauseClip.currentFrame == PauseClip.totalFrames)
			{
				PauseClip.stop();
				initMenuButtons();
			}
			if (PauseClip.currentFrame == 1)
			{
				PauseClip.gotoAndPlay(1);
			}
		}
		else
		{
			PauseClip.visible = false;
			PauseClip.gotoAndStop(1);
		}
	}

	public virtual void initMenuButtons()
	{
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
			resumeBtn.addEventListener(MouseEvent.MOUSE_DOWN, MouseEventAdapter.Adapt(new MouseEventHandler(this.onButtonDown)));
			menuBtn.addEventListener(MouseEvent.MOUSE_DOWN, MouseEventAdapter.Adapt(new MouseEventHandler(this.onButtonDown)));
			shopBtn.addEventListener(MouseEvent.MOUSE_DOWN, MouseEventAdapter.Adapt(new MouseEventHandler(this.onButtonDown)));
			scoresBtn.addEventListener(MouseEvent.MOUSE_DOWN, MouseEventAdapter.Adapt(new MouseEventHandler(this.onButtonDown)));
			resumeBtn.addEventListener(MouseEvent.MOUSE_LEAVE, MouseEventAdapter.Adapt(new MouseEventHandler(this.onButtonLeave)));
			menuBtn.addEventListener(MouseEvent.MOUSE_LEAVE, MouseEventAdapter.Adapt(new MouseEventHandler(this.onButtonLeave)));
			shopBtn.addEventListener(MouseEvent.MOUSE_LEAVE, MouseEventAdapter.Adapt(new MouseEventHandler(this.onButtonLeave)));
			scoresBtn.addEventListener(MouseEvent.MOUSE_LEAVE, MouseEventAdapter.Adapt(new MouseEventHandler(this.onButtonLeave)));
			resumeBtn.addGameObjectEventListener(MouseEvent.CLICK, gameObject, "onPauseResume");
			menuBtn.addGameObjectEventListener(MouseEvent.CLICK, gameObject, "onPauseMenuBtn");
			shopBtn.addGameObjectEventListener(MouseEvent.CLICK, gameObject, "onPauseShopBtn");
			scoresBtn.addGameObjectEventListener(MouseEvent.CLICK, gameObject, "onPauseScoresBtn");
		}
	}

	private void onButtonLeave(MouseEvent e)
	{
		object currentTarget = e.currentTarget;
		if (!(currentTarget is MovieClip))
		{
			currentTarget = RuntimeServices.Coerce(currentTarget, typeof(MovieClip));
		}
		((MovieClip)currentTarget).gotoAndStop(1);
	}

	private void onButtonDown(MouseEvent e)
	{
		object currentTarget = e.currentTarget;
		if (!(currentTarget is MovieClip))
		{
			currentTarget = RuntimeServices.Coerce(currentTarget, typeof(MovieClip));
		}
		((MovieClip)currentTarget).gotoAndStop(2);
	}

	public virtual void onPauseScoresBtn(MouseEvent e)
	{
		SoundManager.playSound(SoundManager.BUTTON);
		scoresBtn.gotoAndStop(1);
		showTop();
	}

	public virtual void showTop()
	{
		MovieClip movieClip = PauseClip;
		Hash hash = new Hash();
		hash.Add("x", -Screen.width);
		hash.Add("time", 0.3f);
		Tweener.addTween(movieClip, hash);
		Debug.Log(RuntimeServices.op_Addition("top:", top));
		top.show();
	}

	public virtual void hideTop()
	{
		PauseClip.x = (float)(Screen.width + Screen.width / 2);
		MovieClip movieClip = PauseClip;
		Hash hash = new Hash();
		hash.Add("x", Screen.width / 2);
		hash.Add("time", 0.3f);
		Tweener.addTween(movieClip, hash);
		top.hide();
	}

	public virtual void onPauseResume(MouseEvent e)
	{
		Debug.Log("OnResume");
		SoundManager.playSound(SoundManager.BUTTON);
		resumeBtn.gotoAndStop(1);
		Player.gameState = Constant.State_Normal;
		initOnce = false;
		isStop = false;
		SoundManager.playEngineSound(SoundManager.RUN);
	}

	public virtual void onPauseMenuBtn(MouseEvent e)
	{
		SoundManager.playSound(SoundManager.BUTTON);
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
