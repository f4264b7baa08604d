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
				if (_transform.position.z < _player.transform.position.z - 20f || !(_transform.position.z <= _player.transform.position.z + 20f))
				{
					float num = _player.transform.position.z - 12f;
					Vector3 position = _transform.position;
					position.z = num;
					_transform.position = position;
				}
				if (!(Player.getRatio() >= 0.8f))
				{
					double num3 = (double)_transform.position.z + Constant.PLAYR_SPEED * 0.015f * Player.getRatio() * Player.getTimeDelea();
					Vector3 position2 = _transform.position;
					position2.z = (float)num3;
					_transform.position = position2;
				}
				else if (!(Player.getRatio() + 0.01f <= 1.1f))
				{
					double num5 = (double)_transform.position.z + Constant.PLAYR_SPEED * 0.015f * 1.1f * Player.getTimeDelea();
					Vector3 position3 = _transform.position;
					position3.z = (float)num5;
					_transform.position = position3;
				}
				else
				{
					double num7 = (double)_transform.position.z + Constant.PLAYR_SPEED * 0.015f * (Player.getRatio() + 0.03f) * Player.getTimeDelea();
					Vector3 position4 = _transform.position;
					position4.z = (float)num7;
					_transform.position = position4;
				}
				float num9 = _transform.position.x + (_player.transform.position.x - _transform.position.x) * 0.1f;
				Vector3 position5 = _transform.position;
				position5.x = num9;
				_transform.position = position5;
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
				float num11 = _player.transform.position.z + 130f;
				Vector3 position6 = _transform.position;
				position6.z = num11;
				_transform.position = position6;
			}
			else
			{
				float num13 = _transform.position.x + (target.transform.position.x - _transform.position.x) * 0.3f;
				Vector3 position7 = _transform.position;
				position7.x = num13;
				_transform.position = position7;
				float num15 = target.transform.position.z - 10.25443f;
				Vector3 position8 = _transform.position;
				position8.z = num15;
				_transform.position = position8;
			}
		}
		else
		{
			float num17 = target.transform.position.z;
			Vector3 position9 = _transform.position;
			position9.z = num17;
			_transform.position = position9;
		}
	}
}
