/*
 * Handles the two-second stun after a crash-like event. Static Begin freezes control, zeroes
 * speed, clears power-ups and puts coins and the player to sleep. Once two seconds have passed,
 * Update on a Pause instance calls End, which restores the scene: it resets enemies, repositions
 * the police, player and camera, wakes coins and switches to game over if no lives remain. A Pause
 * component must be in the scene for End to ever run.
 */
using System;
using UnityEngine;

[Serializable]
public class Pause : MonoBehaviour
{
	[NonSerialized]
	public static bool isEnabled;

	[NonSerialized]
	public static float startTime;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Fires on the first frame more than 2 seconds after startTime.
		if (isEnabled && !(Time.time <= startTime + 2f))
		{
			End();
		}
	}

	public static void Begin()
	{
		SoundManager.playEngineSound(0);
		SoundManager.playSound(SoundManager.DESTRY);
		isEnabled = true;
		startTime = Time.time;
		Controller.isControlAble = false;
		// Records the stun start in Player so collider timing shares the same clock.
		Player.colliderTime = startTime;
		Player.invincible = true;
		Player.ratio = 0f;
		Player.getHurt = true;
		Player.powerup_megnet = false;
		Player.powerup_invincible = false;
		Player.powerup_invisible = false;
		GameObject[] array = GameObject.FindGameObjectsWithTag("Coin");
		// Every object tagged Coin must carry a Move component, or GetComponent returns null and
		// this line throws.
		foreach (GameObject obj in array)
			obj.GetComponent<Move>().isSleep = true;
		Player.isSleep = true;
	}

	public virtual void End()
	{
		isEnabled = false;
		Player.getHurt = false;
		EnemyManager.reset();
		Quaternion rotation = GameObject.Find("Player").transform.rotation;
		rotation.z = 0f;
		GameObject.Find("Player").transform.rotation = rotation;
		Vector3 position = GameObject.Find("Police").transform.position;
		position.z = -14f;
		GameObject.Find("Police").transform.position = position;
		GameObject[] array = GameObject.FindGameObjectsWithTag("Coin");
		foreach (GameObject obj in array)
			obj.GetComponent<Move>().isSleep = false;
		// Game over only when life is zero or below; the current score is then passed to
		// GameConfig.checkTop.
		if (Player.life <= 0)
		{
			Player.gameState = Constant.State_Gameover;
			GameConfig.checkTop(Player.getCurScore());
		}
		// Puts the player back at x = 0 and y = 0 and clears the y rotation component, keeping its
		// z progress.
		Vector3 position2 = GameObject.FindGameObjectWithTag("Player").transform.position;
		position2.x = 0f;
		GameObject.FindGameObjectWithTag("Player").transform.position = position2;
		Vector3 position3 = GameObject.FindGameObjectWithTag("Player").transform.position;
		position3.y = 0f;
		GameObject.FindGameObjectWithTag("Player").transform.position = position3;
		Quaternion rotation2 = GameObject.FindGameObjectWithTag("Player").transform.rotation;
		rotation2.y = 0f;
		GameObject.FindGameObjectWithTag("Player").transform.rotation = rotation2;
		Vector3 position4 = UnityEngine.Camera.mainCamera.transform.position;
		// Camera z is set 10.25443 behind the player, the same offset ObjectFllow keeps.
		position4.z = GameObject.FindGameObjectWithTag("Player").transform.position.z - 10.25443f;
		UnityEngine.Camera.mainCamera.transform.position = position4;
	}
}
