/*
 * Builds and runs the welcome menu on the overlay stage. Awake registers the audio sources, picks
 * the language prefix and requests ads. Start loads the intro clip, creates the leaderboard panel
 * (Top) with hideTop as its back callback, and builds the hidden rate/exit panel. Update waits for
 * the intro to reach its last frame before wiring the four menu buttons. Clicks then reach
 * onButtonClick by method name and are dispatched on the clicked clip's name. showTop and hideTop
 * slide the menu clip and the panel horizontally at the same time.
 */
using pumpkin.display;
using pumpkin.events;
using pumpkin.tweener;
using pumpkin.text;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class MainMenu : MonoBehaviour 
{
	public TextAsset xmlSource;
	
	private MovieClip clip;
	
	private MovieClip confirmMC;
	
	private MovieClip head_mc;
	
	private MovieClip play_btn;
	
	private MovieClip score_btn;
	
	private MovieClip more_btn;
	
	private MovieClip exit_btn;
	
	private MovieClip okBtn;
	
	private MovieClip cancelBtn;
	
	private MovieClip rateBtn;
	
	private MovieClip getFreeBtn;
	
	private MovieClip closeBtn;
	
	/// <summary>
	/// Counts how many of the four buttons checkStatus found on frame 15; the value 5 marks that
	/// setButtonListener has already run, so counting stops.
	/// </summary>
	public int childStatu;
	
	private MovieClipBehaviour mc;

	public Stage stage;
	
	/// <summary>
	/// Set once Update has wired the buttons, so initMc runs only once per Start.
	/// </summary>
	private bool isInitMc;
	
	private Top top;
	
	/// <summary>
	/// Set when showConfirmExit reveals the panel and cleared by the close button.
	/// </summary>
	private bool isConfirmShow;
	
	public AudioSource buttonBGM;
	
	public AudioSource startBGM;


	public AudioSource selectBGM;
	
	public AudioSource defaultRun;
	
	public AudioSource speedRun;
	
	public AudioSource coinBGM;
	
	public AudioSource destryBGM;

	public AudioSource stopBGM;

	public AudioSource didiBGM;

	public AudioSource colliderBGM;

	public AudioSource sound321BGM;




	// Use this for initialization
	public virtual void Awake () 
	{
		// Registers the inspector-assigned sources with SoundManager before Start or any handler
		// plays BGM or sounds.
		SoundManager.setSource(buttonBGM,startBGM,selectBGM,stopBGM,coinBGM,destryBGM,defaultRun,speedRun,didiBGM,colliderBGM,sound321BGM);
		// CUR_LANGUAGE is used as a path prefix for every swf loaded here and in Top, so it must
		// be set before Start runs.
		if(Application.systemLanguage==SystemLanguage.Chinese){
			Constant.CUR_LANGUAGE = Constant.CHINESE;
		}else{
			Constant.CUR_LANGUAGE = Constant.ENGLISH;
		}

		Adunion4Unity.Instance.showBannerAd(7);
		// The interstitial is delayed by 0.1 s in a coroutine rather than shown directly in Awake.
		StartCoroutine(showGameStartBanner());
	}
	
	
	public virtual void Start () 
	{
		MovieClipOverlayCameraBehaviour.overlayCameraName = "MainCamera";
		
		// Without an overlay camera instance, nothing is built and clip stays null, so Update
		// never runs the button wiring.
		if( null == MovieClipOverlayCameraBehaviour.instance)
		return;
		
		stage = MovieClipOverlayCameraBehaviour.instance.stage;
		
		clip = new MovieClip("ui/"+Constant.CUR_LANGUAGE+"welcomeUI.swf:Welcome");

		if(null == clip)
		return;

		// The swf is laid out for 480x800 and is stretched to the screen; a 720x1280 screen gives
		// scaleX 1.5 and scaleY 1.6.
		clip.scaleX = Screen.width / 480f;
		clip.scaleY = Screen.height / 800f;
		
		stage.addChild(clip);
		// Top adds its own clip to the stage off-screen, so it exists before the leaderboard
		// button can be pressed.
		top = new Top();
		top.init(this,stage,new HideTopCallback(hideTop));
		
		// The intro plays from frame 1; Update watches for totalFrames to know when the buttons
		// are ready.
		clip.gotoAndPlay(1);
		childStatu = 0;
		isInitMc = false;
		
		
		SoundManager.playBGM(SoundManager.START);
		
		GameConfig.getLocalConfig();
		// The confirm panel is built last and stays invisible until showConfirmExit.
		initConfirmMC(stage);
	}

	public virtual IEnumerator showGameStartBanner()
	{
		yield return new WaitForSeconds(0.1f);	
		Adunion4Unity.Instance.showInterstitialAd("gamestart");
	}
	
	public virtual void initConfirmMC(Stage stage)
	{
		confirmMC = new MovieClip("ui/"+Constant.CUR_LANGUAGE+"welcomeUI.swf:Rate");
		confirmMC.visible = false;
		// On a 720x1280 screen the panel is placed at (360, 640).
		confirmMC.x = Screen.width / 2;
		confirmMC.y = Screen.height / 2;

		stage.addChild(confirmMC);
		
		confirmMC.scaleX = Screen.width / 480f;
		confirmMC.scaleY = Screen.height / 800f;
		
		// Frame 1 is each button's idle look; the handlers use frame 2 for the pressed look.
		okBtn = confirmMC.getChildByName<MovieClip>("okBtn");
		okBtn.gotoAndStop(1);
		
		rateBtn = confirmMC.getChildByName<MovieClip>("rateBtn");
		rateBtn.gotoAndStop(1);
		
		getFreeBtn = confirmMC.getChildByName<MovieClip>("getfreeBtn");
		getFreeBtn.gotoAndStop(1);
		
		closeBtn = confirmMC.getChildByName<MovieClip>("closeBtn");
		closeBtn.gotoAndStop(1);
		
		// Ok quits through GameConfig, close only hides the panel, and rate and get-free open
		// links through Adunion4Unity.
		okBtn.addEventListener(MouseEvent.CLICK, e => onOkBtnClick());
		rateBtn.addEventListener(MouseEvent.CLICK, e => onRateBtnClick());
		getFreeBtn.addEventListener(MouseEvent.CLICK, e => onGetFreeBtnClick());
		closeBtn.addEventListener(MouseEvent.CLICK, e => onRateClose());
	}
	private void onRateClose()
	{
		isConfirmShow = false;
		confirmMC.visible = false;
	}
	
	
	/// <summary>
	/// Finds the four named buttons in the intro clip and gives each the same handlers. Mouse-down
	/// shows frame 2, mouse-leave restores frame 1, and click is sent to this GameObject's
	/// onButtonClick.
	/// </summary>
	private void initMc()
	{
		
		if( null == clip )
		return;
		
		play_btn = clip.getChildByName<MovieClip>("play_mc");
		play_btn.gotoAndStop(1);
		score_btn = clip.getChildByName<MovieClip>("score_mc");
		score_btn.gotoAndStop(1);
		
		more_btn = clip.getChildByName<MovieClip>("more_mc");
		more_btn.gotoAndStop(1);
		
		exit_btn = clip.getChildByName<MovieClip>("exit_mc");
		exit_btn.gotoAndStop(1);
		
		play_btn.addEventListener(MouseEvent.MOUSE_DOWN, e => onButtonDown((MouseEvent)e));
		score_btn.addEventListener(MouseEvent.MOUSE_DOWN, e => onButtonDown((MouseEvent)e));
		more_btn.addEventListener(MouseEvent.MOUSE_DOWN, e => onButtonDown((MouseEvent)e));
		exit_btn.addEventListener(MouseEvent.MOUSE_DOWN, e => onButtonDown((MouseEvent)e));
		
		// The handler is looked up by the string "onButtonClick", so renaming that method would
		// break every menu click.
		play_btn.addGameObjectEventListener(MouseEvent.CLICK, gameObject, "onButtonClick");
		score_btn.addGameObjectEventListener(MouseEvent.CLICK, gameObject, "onButtonClick");
		more_btn.addGameObjectEventListener(MouseEvent.CLICK, gameObject, "onButtonClick");
		exit_btn.addGameObjectEventListener(MouseEvent.CLICK, gameObject, "onButtonClick");
		
		play_btn.addEventListener(MouseEvent.MOUSE_LEAVE, e => onButtonLeave((MouseEvent)e));
		score_btn.addEventListener(MouseEvent.MOUSE_LEAVE, e => onButtonLeave((MouseEvent)e));
		more_btn.addEventListener(MouseEvent.MOUSE_LEAVE, e => onButtonLeave((MouseEvent)e));
		exit_btn.addEventListener(MouseEvent.MOUSE_LEAVE, e => onButtonLeave((MouseEvent)e));
	}
	
	/// <summary>
	/// Resets a nested "btn" child to its idle frame when present, and does nothing otherwise.
	/// </summary>
	private void stopChildButton(MovieClip movie)
	{
		MovieClip btn = movie.getChildByName<MovieClip>("btn");
		if(null != btn)
		btn.gotoAndStop(1);
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
		if(Input.anyKeyDown)
		{
			// Escape closes the leaderboard if it is open; otherwise it starts the exit
			// confirmation.
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				if(top.isShow)
				hideTop();
				else
				StartCoroutine(showConfirmExit());
			}
		}
		// Polled every frame until the intro ends; for example, a 30-frame intro is stopped on
		// frame 30 and the buttons are wired then.
		if(null != clip&&!isInitMc)
		{	
			if(clip.currentFrame == clip.totalFrames)
			{
				
				isInitMc = true;
				clip.stop();
				initMc();
			}
		}
	}
	
	/// <summary>
	/// Stops the intro at frame 15. It then counts the buttons that have reached frame 15, and once
	/// all four have, attaches listeners through setButtonListener.
	/// </summary>
	private void checkStatus()
	{
		if(null != clip&&clip.currentFrame==15)
		{
			clip.stop();
		}
		if(childStatu!=5)
		{
			if(null!=head_mc && head_mc.currentFrame==15)
			{
				head_mc.gotoAndStop(15);
			}
			// The count restarts on every call, so three finished buttons give 3 and no listeners
			// are attached yet.
			childStatu = 0;
			if(checkMcStatu(play_btn))
			childStatu++;
			
			if(checkMcStatu(score_btn))
			childStatu++;
			
			if(checkMcStatu(exit_btn))
			childStatu++;
			
			if(checkMcStatu(more_btn))
			childStatu++;
			
			if(childStatu==4)
			setButtonListener();
		}
	}
	
	/// <summary>
	/// Makes the four static overlay clips ignore the mouse, then attaches the button handlers to
	/// each button's nested "btn" child.
	/// </summary>
	private void setButtonListener() 
	{
		childStatu = 5;
		MovieClip tmp;
		tmp = clip.getChildByName<MovieClip>("play_staticMc");
		tmp.mouseChildrenEnabled = false;
		tmp.mouseEnabled = false;
		tmp = clip.getChildByName<MovieClip>("score_staticMc");
		tmp.mouseChildrenEnabled = false;
		tmp.mouseEnabled = false;
		tmp = clip.getChildByName<MovieClip>("exit_staticMc");
		tmp.mouseChildrenEnabled = false;
		tmp.mouseEnabled = false;
		tmp = clip.getChildByName<MovieClip>("more_staticMc");
		tmp.mouseChildrenEnabled = false;
		tmp.mouseEnabled = false;
		
		setChildButtonEvents(play_btn);
		setChildButtonEvents(score_btn);
		setChildButtonEvents(more_btn);
		setChildButtonEvents(exit_btn);     
	}
	
	private void setChildButtonEvents(MovieClip display)
	{
		MovieClip tmp = display.getChildByName<MovieClip>("btn");
		// With mouseChildrenEnabled off, the "btn" clip's own children do not take the events.
		tmp.mouseChildrenEnabled = false;
		tmp.addEventListener(MouseEvent.MOUSE_DOWN, e => onButtonDown((MouseEvent)e));
		tmp.addGameObjectEventListener(MouseEvent.CLICK, gameObject, "onButtonClick");
		tmp.addEventListener(MouseEvent.MOUSE_LEAVE, e => onButtonLeave((MouseEvent)e));
	}
	/// <summary>
	/// Plays the click sound and waits 0.2 s so the pressed frame stays visible. It then resets the
	/// clip and acts on its name: scene 1 for play, the leaderboard for score, an external page for
	/// more, and the exit panel for exit.
	/// </summary>
	public virtual IEnumerator onButtonClick(MouseEvent e)
	{
		SoundManager.playSound(SoundManager.BUTTON);
		var obj = e.currentTarget as MovieClip;
		yield return new WaitForSeconds(0.2f);
		obj.gotoAndStop(1);
		if(obj.name=="play_mc")
		{
			Debug.Log("开始游戏");
			Application.LoadLevel(1);
		}
		else if(obj.name=="score_mc")
		{
			Debug.Log("排行榜");
			showTop();
		}
		else if(obj.name=="more_mc")
		{
			Application.OpenURL("http://games.example/android?language=en&tag=catalog");
		}
		else if(obj.name=="exit_mc")
		{
			Debug.Log("退出");
			StartCoroutine(showConfirmExit());
		}
	}
	/// <summary>
	/// The menu slides left by one screen width over 0.3 s while Top slides in from the right.
	/// </summary>
	public virtual void showTop()
	{
		
		Tweener.addTween(clip, new Hashtable {
                		{ "x", -Screen.width },
						{ "time", 0.3f } });
		top.show();
	}
	
	public virtual void hideTop()
	{
		// The menu first jumps to the right edge so that it slides back in from the right while
		// Top slides out to the left.
		clip.x = Screen.width;
		Tweener.addTween(clip, new Hashtable {
                		{ "x", 0 },
						{ "time", 0.3f } });
		
		top.hide();
	}
	
	public virtual void onButtonOver(MouseEvent e)
	{
		var obj = e.currentTarget as MovieClip;
		
		obj.gotoAndStop(2);
	}
	
	public virtual void onButtonLeave(MouseEvent e)
	{
		var obj = e.currentTarget as MovieClip;
		
		obj.gotoAndStop(1);
	}
	
	public virtual void onButtonDown(MouseEvent e)
	{
		var obj = e.currentTarget as MovieClip;
		
		obj.gotoAndStop(2);
	}
	
	/// <summary>
	/// Returns true when the clip has reached frame 15, and stops it there so it holds that frame.
	/// </summary>
	private bool checkMcStatu(MovieClip movie)
	{
		if(null!=movie && movie.currentFrame == 15)
		{
			movie.gotoAndStop(15);
			return true;
		}
		return false;
	}
	
	
	/// <summary>
	/// Requests the exit interstitial first, then reveals the confirm panel 0.2 s later.
	/// </summary>
	public virtual IEnumerator showConfirmExit()
	{
		Adunion4Unity.Instance.showInterstitialAd("gameexit");
		yield return new WaitForSeconds(0.2f);
		isConfirmShow = true;
		confirmMC.visible = true;

	}
	
	public virtual void onOkBtnClick()
	{
		GameConfig.QuitGame();
	}
	
	/// <summary>
	/// Hides the confirm panel and leaves isConfirmShow unchanged.
	/// </summary>
	public virtual void onCancelBtnClick()
	{
		confirmMC.visible = false;
	}
	
	public virtual void onRateBtnClick()
	{
		Adunion4Unity.Instance.linkTo("gamescore");
	}
	
	public virtual void onGetFreeBtnClick()
	{
		Adunion4Unity.Instance.linkTo("moregame");
	}
	
}
