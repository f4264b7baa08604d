/*
 * Moves enemies and other scrolling objects forward along z each frame, scaled by the player's
 * speed ratio, and recycles them once they fall 12 units behind the player. Enemies may start
 * asleep and wake after sleepDurition seconds. Nothing moves while Player.gameState is the pause
 * state, and Pause.Begin and Pause.End put coins to sleep and wake them again through isSleep.
 */
using System;
using UnityEngine;

[Serializable]
public class Move : MonoBehaviour
{
	public bool isEnermy;

	public double speed;

	public bool isSleep;

	/// <summary>
	/// Percent chance: Random.Range(0, 100) on ints yields 0 to 99, so 30 gives a 30% chance of
	/// starting asleep.
	/// </summary>
	public int sleepRate;

	public float sleepStartTime;

	public float sleepDurition;

	private Transform _transform;

	private GameObject _player;

	private bool _isInit;

	public Move()
	{
		isEnermy = true;
		speed = 100.0;
		sleepRate = 30;
		sleepDurition = 2f;
	}

	public virtual void Awake()
	{
		_transform = transform;
	}

	public virtual void Start()
	{
		_player = GameObject.Find("Player");
		if (isEnermy)
		{
			if (UnityEngine.Random.Range(0, 100) < sleepRate)
			{
				isSleep = true;
				sleepStartTime = Time.time;
			}
			else
			{
				_isInit = true;
			}
		}
	}

	public virtual void Update()
	{
		if (Player.gameState != Constant.State_Pause)
		{
			// Wakes a sleeping enemy once more than sleepDurition seconds have passed; setting
			// _isInit makes this happen only once.
			if (isSleep && isEnermy && !(Time.time <= sleepStartTime + sleepDurition) && !_isInit)
			{
				_isInit = true;
				isSleep = false;
			}
			if (!(_transform.tag == "Police"))
			{
				// True once the object is at or behind player z minus 12, meaning it has left the
				// view behind the player.
				if (!(_transform.position.z > _player.transform.position.z - 12f))
				{
					if (isEnermy)
					{
						EnemyManager.ResetEnemy(gameObject);
					}
					else if (_transform.tag == "Coin" && _transform.GetComponent<CoinTrigger>().id == 5)
					{
						CoinInit.resetPosition();
						return;
					}
				}
				if (!isSleep && !(_transform.tag == "Coin"))
				{
					Vector3 position = _transform.position;
					// Step is speed × 0.02 × max(ratio, 0.5); for speed 100, ratio 0.3 gives 1
					// unit per frame and ratio 1 gives 2. Coins never move here.
					position.z = (float)(position.z + speed * 0.02f * ((Player.getRatio() < 0.5f) ? 0.5f : Player.getRatio()));
					_transform.position = position;
				}
			}
		}
	}
}
