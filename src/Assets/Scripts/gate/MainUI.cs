/*
 * Builds the in-game HUD from SWF clips on the "UICamera" overlay stage, caches its named children
 * and wires the stop and mute buttons by method name. During normal play, Update refreshes the
 * dashboard, lives, time, distance, coins, score, speed and power-up icon from Player's static
 * state 30 times a second. The HUD is hidden in the ready state and half-transparent in any other
 * state.
 */
using System.Collections;

using pumpkin.display;
using pumpkin.events;
using pumpkin.text;
using System;

using UnityEngine;

[Serializable]
public class MainUI : MonoBehaviour
{
	public Stage stage;
	public MovieClip MainMovie;
	public TextField score;
	public TextField time;
	public MovieClip life;
	public TextField distance;
	public TextField speed;
	public TextField coins;
	public MovieClip pointer;
	public MovieClip itemIcons;
	public MovieClip hurtBlur;
	public MovieClip stopBtn;
	public MovieClip muteBtn;
	private MovieClip dashboard;
	private double totalFrames;
	private float fps;
	private float frameTime;
	private float frame;

	public MainUI ()
	{
		fps = 30f;
	}

	public void Start()
	{
		MovieClipOverlayCameraBehaviour.overlayCameraName = "UICamera";
		stage = MovieClipOverlayCameraBehaviour.instance.stage;
		MainMovie = new MovieClip("ui/" + Constant.CUR_LANGUAGE + "mainUI.swf:MainUI");
		MainMovie.x = Screen.width / 2;
		MainMovie.y = Screen.height / 2;
		dashboard = new MovieClip("ui/" + Constant.CUR_LANGUAGE + "mainUI.swf:DashBoard");
		// The clips are laid out for 480×800 and scaled to the screen; a 1080-wide screen gives
		// scaleX 2.25.
		dashboard.scaleX = MainMovie.scaleX = Screen.width / 480f;
		dashboard.scaleY = MainMovie.scaleY = Screen.height / 800f;
		dashboard.x = Screen.width / 2;
		// The dashboard is lifted by a tenth of its own height from the screen centre.
		dashboard.y = Screen.height / 2 - dashboard.height * 0.1f;
		Debug.Log("Screen:" + Screen.width + "," + Screen.height);
		stage.addChild(dashboard);
		stage.addChild(MainMovie);
		hurtBlur = MainMovie.getChildByName<MovieClip>("hurtBlur");
		itemIcons = MainMovie.getChildByName<MovieClip>("itemIcons");
		totalFrames = dashboard.totalFrames;
		speed = dashboard.getChildByName<TextField>("speed");
		pointer = dashboard.getChildByName<MovieClip>("pointer");
		score = MainMovie.getChildByName<TextField>("score");
		time = MainMovie.getChildByName<TextField>("time");
		coins = MainMovie.getChildByName<TextField>("coins");
		distance = MainMovie.getChildByName<TextField>("distance");
		life = MainMovie.getChildByName<MovieClip>("life");
		stopBtn = MainMovie.getChildByName<MovieClip>("stopBtn");
		muteBtn = MainMovie.getChildByName<MovieClip>("muteBtn");
		stopBtn.gotoAndStop(1);
		// Frame 2 shows the muted state.
		muteBtn.gotoAndStop((!SoundManager.isSoundPlay ? 2 : 1));
		// The listeners call these coroutines by name on this GameObject.
		stopBtn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, gameObject, "onMainStopBtn");
		muteBtn.addGameObjectEventListener(MouseEvent.MOUSE_DOWN, gameObject, "onMuteStopBtn");
		hurtBlur.visible = false;
		itemIcons.gotoAndStop(4);
		dashboard.gotoAndStop(1);
		// Frame equals 4 minus the lives left, so 3 lives shows frame 1.
		life.gotoAndStop((4 - Player.life));
	}

	public void Update()
	{
		if (Player.gameState == Constant.State_Normal)
		{
			MainMovie.alpha = 1f;
			frameTime += Time.deltaTime;
			if (frameTime >= 1f / fps)
			{
				// The integer Random.Range(-1, 1) gives -1 or 0, so the shown speed flickers down
				// by 1 unless the player is invincible.
				double curSpeed = Player.getRatio() * 100f + (!Player.invincible ? UnityEngine.Random.Range(-1, 1) : 0);
				// Speed is mapped linearly onto the dashboard's frames; a speed at half of
				// Constant.MaxSpeed selects the middle frame.
				int dashFrame = (int)Math.Round(curSpeed / Constant.MaxSpeed * totalFrames);
				dashboard.gotoAndStop(dashFrame);
				life.gotoAndStop((4 - Player.life));
				time.text = Math.Round(Player.time).ToString();
				distance.text = Player.distance.ToString();
				coins.text = "x" + Player.coins;
				score.text = Player.getCurScore().ToString();
				frameTime = 0f;
				speed.text = Math.Round(curSpeed).ToString();
				// When more than one power-up flag is set, invisible wins over invincible, which
				// wins over magnet; frame 4 shows no power-up.
				if (Player.powerup_invisible)
				{
					itemIcons.gotoAndStop(1);
				}
				else if (Player.powerup_invincible)
				{
					itemIcons.gotoAndStop(2);
				}
				else if (Player.powerup_megnet)
				{
					itemIcons.gotoAndStop(3);
				}
				else
				{
					itemIcons.gotoAndStop(4);
				}
				// More than 12 s after pickup and until POWERUP_TIME, the icon blinks on and off
				// each tick and a beep plays, warning that the power-up is ending.
				if (Player.powerupTime > 0 && Time.time - Player.powerupTime > 12 && Time.time - Player.powerupTime < Player.POWERUP_TIME)
				{
					frame += 1;
					itemIcons.alpha = (float)(Math.Round(frame) % 2);
					SoundManager.playSound(SoundManager.DIDI);
				}
				else
				{
					itemIcons.alpha = 1f;
					frame = 0f;
				}
			}
			if (Player.getHurt)
			{
				hurtBlur.visible = true;
			}
			else
			{
				hurtBlur.visible = false;
			}
		}
		else if (Player.gameState == Constant.State_Ready)
		{
			MainMovie.alpha = 0f;
		}
		else
		{
			MainMovie.alpha = 0.5f;
		}
	}

	/// <summary>
	/// Only reacts in normal play. It shows the pressed frame for 0.3 s, then sets the pause state.
	/// </summary>
	public IEnumerator onMainStopBtn()
	{
		if (Player.gameState == Constant.State_Normal)
		{
			SoundManager.playSound(SoundManager.BUTTON);
			stopBtn.gotoAndStop(2);
			yield return new WaitForSeconds(0.3f);
			stopBtn.gotoAndStop(1);
			Player.gameState = Constant.State_Pause;
		}
	}

	public IEnumerator onMuteStopBtn()
	{
		if (Player.gameState == Constant.State_Normal)
		{
			SoundManager.playSound(SoundManager.BUTTON);
			// The icon flips at once, but the sound setting changes only after 0.3 s.
			muteBtn.gotoAndStop((!SoundManager.isSoundPlay ? 1 : 2));
			yield return new WaitForSeconds(0.3f);
			SoundManager.setSoundPlay(!SoundManager.isSoundPlay);
		}
	}
}
