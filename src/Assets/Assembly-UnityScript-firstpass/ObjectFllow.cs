/*
 * Per-frame following behaviour, chosen by the object's name or tag. "RailL" copies the target's
 * z. "Police" chases the player, snapping back when it drifts too far, matching speed by ratio,
 * easing in x and playing a sound when close. "Sky" stays 130 units ahead of the player. Any other
 * object trails the target in x and sits a fixed 10.25443 behind it in z. Nothing runs while
 * controls are disabled or the game state is not normal.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectFllow : MonoBehaviour
{
	public GameObject target;

	public float speed;

	public AudioSource followSound;

	private Transform _transform;

	private GameObject _player;

	private bool _trigger;

	private double _pasuseTime;

	public ObjectFllow()
	{
		speed = 90f;
	}

	public virtual void Awake()
	{
		_transform = gameObject.transform;
		_player = GameObject.Find("Player");
	}

	public virtual void Update()
	{
		if (!Controller.isControlAble || Player.gameState != Constant.State_Normal)
		{
			return;
		}

		if (_transform.name != "RailL")
		{
			if (_transform.tag == "Police")
			{
				if (Player.powerup_invisible)
				{
					return;
				}
				// Police more than 20 units from the player in z, either way, is placed 12 units
				// behind the player.
				if (_transform.position.z < _player.transform.position.z - 20f || !(_transform.position.z <= _player.transform.position.z + 20f))
				{
					Vector3 position = _transform.position;
					position.z = _player.transform.position.z - 12f;
					_transform.position = position;
				}
				// Speed factor: below ratio 0.8 it is the ratio itself; above 1.09 it is capped at
				// 1.1; in between it is ratio + 0.03, so the police gains slightly. For example,
				// ratio 1.0 gives 1.03.
				if (!(Player.getRatio() >= 0.8f))
				{
					Vector3 position2 = _transform.position;
					position2.z = position2.z + Constant.PLAYR_SPEED * 0.015f * Player.getRatio() * Player.getTimeDelea();
					_transform.position = position2;
				}
				else if (!(Player.getRatio() + 0.01f <= 1.1f))
				{
					Vector3 position3 = _transform.position;
					position3.z = position3.z + Constant.PLAYR_SPEED * 0.015f * 1.1f * Player.getTimeDelea();
					_transform.position = position3;
				}
				else
				{
					Vector3 position4 = _transform.position;
					position4.z = position4.z + Constant.PLAYR_SPEED * 0.015f * (Player.getRatio() + 0.03f) * Player.getTimeDelea();
					_transform.position = position4;
				}
				Vector3 position5 = _transform.position;
				// Closes 10% of the x gap per frame; a gap of 2 moves it 0.2.
				position5.x = position5.x + (_player.transform.position.x - position5.x) * 0.1f;
				_transform.position = position5;
				// The sound plays while the police is less than 9 units behind the player. The
				// isPlaying check keeps it from restarting every frame.
				if (!(_player.transform.position.z - _transform.position.z >= 9f))
				{
					if (!followSound.isPlaying)
					{
						followSound.Play();
					}
				}
				else
				{
					followSound.Stop();
				}
			}
			else if (_transform.tag == "Sky")
			{
				Vector3 position6 = _transform.position;
				position6.z = _player.transform.position.z + 130f;
				_transform.position = position6;
			}
			else
			{
				Vector3 position7 = _transform.position;
				position7.x = position7.x + (target.transform.position.x - position7.x) * 0.3f;
				_transform.position = position7;
				Vector3 position8 = _transform.position;
				// The same offset that Pause.End uses to place the main camera behind the player.
				position8.z = target.transform.position.z - 10.25443f;
				_transform.position = position8;
			}
		}
		else
		{
			Vector3 position9 = _transform.position;
			position9.z = target.transform.position.z;
			_transform.position = position9;
		}
	}
}
