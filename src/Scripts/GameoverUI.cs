/*
 * Drives the game-over panel, a SWF clip added to the UI camera's stage and scaled from a 480x800
 * layout to the screen. Update shows it while Player.gameState is the game-over state. On frame 1
 * it fills the score texts and plays the intro, and on the last frame it stops and wires the
 * buttons once. Pressing a button shows its frame 2, and clicks reach handlers by method name that
 * restart, save coins and load scene 0 or 1, or slide the panel aside for the Top score list,
 * whose close callback slides it back.
 */
using UnityEngine;
using System.Collections;
using pumpkin.extensions;
using pumpkin.events;
using pumpkin.display;
using pumpkin.swf;
using pumpkin.text;
using pumpkin.tweener;
using System;


public class GameoverUI : MonoBehaviour{
	private Top top;
	
	public GameObject mainCamera;
	public MovieClipBehaviour pauseUI;
	public MovieClip gameOverClip;
	
	public MovieClip menu;
	public MovieClip resumeBtn;   //项：重玩
	public MovieClip scoresBtn;   //项：成绩
	public MovieClip menuBtn;       //项：返回菜单
	public MovieClip shopBtn;         //项：商店
	public MovieClip rateBtn;
	public MovieClip moreBtn;   
	public Stage stage;

	public TextField youScoreTxt;
	public TextField highScoreTxt;
	public TextField distanceTxt;
	public TextField timeTxt;
	public TextField coinsTxt;

	public static bool isShow=false;
	
	public virtual void Start(){
		pauseUI = GetComponent<MovieClipBehaviour>();
	    // The asset path starts with the current language prefix, so each language loads its own
	    // SWF.
	    gameOverClip=new MovieClip("ui/"+Constant.CUR_LANGUAGE+"gameOver.swf:GameoverUI");

	    MovieClipOverlayCameraBehaviour.overlayCameraName="UICamera";
	    stage=MovieClipOverlayCameraBehaviour.instance.stage;
	    
	    gameOverClip.x=Screen.width/2;
	    gameOverClip.y=Screen.height/2;
	    // E.g. a 960-pixel-wide screen gives scaleX 2.
	    gameOverClip.scaleX=Screen.width/480f;
	    gameOverClip.scaleY=Screen.height/800f;
		stage.addChild(gameOverClip);
		
	    gameOverClip.mouseChildrenEnabled=true;
	    gameOverClip.mouseEnabled=true ; 
		// Frame 1 is the idle frame that Update treats as the start of a new game-over showing.
		gameOverClip.gotoAndStop(1);
		
		initTextField();

		top=new Top();
		// Top is handed the stage and a callback that runs hideTop when the score list closes.
		top.init(this,stage,new HideTopCallback(this));
		Debug.LogWarning("top:"+top);
		
	}
	
	public virtual void Update(){
		if(Player.gameState==Constant.State_Gameover){	
			// Once the intro reaches its last frame the clip stays stopped there, so the frame-1
			// branch below is not taken again while the state holds.
			if(gameOverClip.currentFrame==gameOverClip.totalFrames){
				gameOverClip.stop();
				initMenuButtons();
			}
			
			if(gameOverClip.currentFrame==1){
				gameOverClip.visible=true;

				// Restarting playback moves the clip off frame 1, so the texts are filled once per
				// showing.
				gameOverClip.gotoAndPlay(1);
				setTextField();
				rateBtn=gameOverClip.getChildByName<MovieClip>("rateBtn");
				rateBtn.gotoAndStop(1);
				moreBtn=gameOverClip.getChildByName<MovieClip>("moreBtn");
				moreBtn.gotoAndStop(1);
			}
			isShow=true;
			
		}else{
			// Rewinding to frame 1 while hidden makes the next game over replay the intro.
			gameOverClip.visible=false;
			isShow=false;
			gameOverClip.gotoAndStop(1);
			
		}
		
		
	}

	public virtual void initTextField(){
		youScoreTxt=gameOverClip.getChildByName<TextField>("youScore");
		highScoreTxt=gameOverClip.getChildByName<TextField>("highScore");
		distanceTxt=gameOverClip.getChildByName<TextField>("distance");
		timeTxt=gameOverClip.getChildByName<TextField>("time");
		coinsTxt=gameOverClip.getChildByName<TextField>("coins");
		
	}
	
	public virtual void setTextField(){
		
		youScoreTxt.text=Player.getCurScore().ToString();
		highScoreTxt.text=Player.getHighScore().ToString();
		distanceTxt.text=Player.distance.ToString();
		// Time is rounded to a whole number for display.
		timeTxt.text=Math.Round(Player.time).ToString();
		coinsTxt.text=Player.coins.ToString();
	}
	
	private bool isInit=false;
  public virtual void initMenuButtons(){

  	// The last frame is reached at every game over, so this guard keeps listeners from being added
  	// twice.
  	if(isInit)return;
  	
  	  	isInit=true;

        resumeBtn=gameOverClip.getChildByName<MovieClip>("resumeBtn");
        resumeBtn.gotoAndStop(1);
        scoresBtn=gameOverClip.getChildByName<MovieClip>("scoresBtn");
        scoresBtn.gotoAndStop(1);
        menuBtn=gameOverClip.getChildByName<MovieClip>("menuBtn");
        menuBtn.gotoAndStop(1);
        shopBtn=gameOverClip.getChildByName<MovieClip>("shopBtn");
        shopBtn.gotoAndStop(1);

        resumeBtn.addEventListener(MouseEvent.MOUSE_DOWN,onButtonDown);
        menuBtn.addEventListener(MouseEvent.MOUSE_DOWN,onButtonDown);
        shopBtn.addEventListener(MouseEvent.MOUSE_DOWN,onButtonDown);
        scoresBtn.addEventListener(MouseEvent.MOUSE_DOWN,onButtonDown);
        // rateBtn and moreBtn are set in Update's frame-1 branch, which runs before the last
        // frame, so they exist by now.
        rateBtn.addEventListener(MouseEvent.MOUSE_DOWN,onButtonDown);
        moreBtn.addEventListener(MouseEvent.MOUSE_DOWN,onButtonDown);

        resumeBtn.addEventListener(MouseEvent.MOUSE_LEAVE,onButtonLeave);
        menuBtn.addEventListener(MouseEvent.MOUSE_LEAVE,onButtonLeave);
        shopBtn.addEventListener(MouseEvent.MOUSE_LEAVE,onButtonLeave);
        scoresBtn.addEventListener(MouseEvent.MOUSE_LEAVE,onButtonLeave);
        rateBtn.addEventListener(MouseEvent.MOUSE_LEAVE,onButtonLeave);
        moreBtn.addEventListener(MouseEvent.MOUSE_LEAVE,onButtonLeave);



        // Handlers are named by string on this GameObject, so renaming onAgain or the others needs
        // these strings changed too.
        resumeBtn.addGameObjectEventListener(MouseEvent.CLICK,this.gameObject,"onAgain");
        menuBtn.addGameObjectEventListener(MouseEvent.CLICK,this.gameObject,"onMenuBtn");
        shopBtn.addGameObjectEventListener(MouseEvent.CLICK,this.gameObject,"onShopBtn");
        scoresBtn.addGameObjectEventListener(MouseEvent.CLICK,this.gameObject,"onScoresBtn1");
        rateBtn.addGameObjectEventListener(MouseEvent.CLICK,this.gameObject,"onRateBtn");
        moreBtn.addGameObjectEventListener(MouseEvent.CLICK,this.gameObject,"onMoreBtn");

  }

  
	//显示成绩排行

  public virtual void showTop(){
		// Slides the panel off to the left over 0.3 seconds while the score list shows.
		Tweener.addTween(gameOverClip,new Hashtable{{"x",-Screen.width},{"time",0.3f}});
		top.show();
		
	}
	
	public virtual void hideTop(){
		// Starts the panel off the right edge and tweens it to centre: a 480-wide screen runs from
		// 720 to 240.
		gameOverClip.x=Screen.width+Screen.width/2;
		Tweener.addTween(gameOverClip,new Hashtable{{"x",Screen.width/2},{"time",0.3f}});
		top.hide();
	}

  private void onButtonLeave(CEvent e) {
  (e.currentTarget as MovieClip).gotoAndStop(1);
  }
    private void onButtonDown(CEvent e) {
    (e.currentTarget as MovieClip).gotoAndStop(2);
  }


  public virtual void onAgain(MouseEvent e){
   	Debug.Log ("OnResume");
   	SoundManager.playSound(SoundManager.BUTTON);
    resumeBtn.gotoAndStop(1);
    Player.resetGame();
  }

  public virtual void onMenuBtn(MouseEvent e){
   	SoundManager.playSound(SoundManager.BUTTON);
    menuBtn.gotoAndStop(1);
    // Coins are saved before the scene changes.
    Player.savePlayerCoin();
    Application.LoadLevel(0);
   }

   public virtual void onShopBtn(MouseEvent e){
   	SoundManager.playSound(SoundManager.BUTTON);
    shopBtn.gotoAndStop(1);
    Player.savePlayerCoin();
    Application.LoadLevel(1);
  }
   public virtual void onScoresBtn1(MouseEvent e){
   	SoundManager.playSound(SoundManager.BUTTON);
    scoresBtn.gotoAndStop(1);
    showTop();
  }


   public virtual void onRateBtn(){
   	  Application.OpenURL("http://play.google.com/store/apps/details?id=com.example.crazymotor");
  }
  
  public virtual void onMoreBtn(){
  	Application.OpenURL("http://list.appcatalog.example/android?language=en&tag=appcatalog");
  }   

	/// <summary>
	/// Adapts hideTop to the Boo ICallable that Top takes; Call ignores its arguments and returns
	/// null.
	/// </summary>
	private class HideTopCallback : Boo.Lang.ICallable {
		private readonly GameoverUI owner;

		public HideTopCallback(GameoverUI owner) {
			this.owner = owner;
		}

		public object Call(object[] args) {
			owner.hideTop();
			return null;
		}
	}
}
