/*
 * Shows the hero's weapon and jump animations around the "Player" object and picks a target for
 * the thrown weapon. Start caches the player and every "Moto"-tagged object. Hit spawns an
 * animation chosen by Carshower.selecetIndex and arms the weapon. While armed, Update scans the
 * cached Motos for a target; onHit disarms, marks the target with ShotBoard and, after 0.3 s,
 * hands it to the Weapon's KickObject. Trigger is a separate coroutine that moves the child parts
 * of a trigger animation.
 */
using UnityEngine;

[System.Serializable]
public class HeroAniManager : MonoBehaviour
{
	public GameObject triggerAni_1;
	public GameObject triggerAni_2;
	public GameObject triggerAni_3;
	public GameObject hitAni_1;
	public GameObject hitAni_2;
	public GameObject hitAni_3;

	private GameObject _player;
	private GameObject _curAni;
	private bool _isGetWeapen;
	/// <summary>
	/// Filled once in Start, so objects tagged "Moto" later are never scanned.
	/// </summary>
	private UnityScript.Lang.Array enemyArr = new UnityScript.Lang.Array();

	public void Start()
	{
		enemyArr.clear();
		_player = GameObject.Find("Player");
		foreach (GameObject o in GameObject.FindGameObjectsWithTag("Moto"))
		{
			enemyArr.push(o);
		}
	}

	public void Hit()
	{
        GameObject motoObject = GameObject.Find("moto" + Carshower.selecetIndex);
        int curIndex = Carshower.selecetIndex;
		// Only one animation instance is kept; Hit, Trigger and destroy all remove the previous
		// one first.
		if (_curAni)
		{
			Destroy(_curAni);
		}
		// Index 2 uses hitAni_1, 3 uses hitAni_2 and 1 uses hitAni_3; a missing prefab returns
		// before anything is armed.
		if (curIndex == 2)
		{
			if (hitAni_1 == null)
			{
				return;
			}
			_curAni = (GameObject)Instantiate(hitAni_1, _player.transform.position + new Vector3(0.25f, 1.5f, 0.90256f), Quaternion.Euler(-90f, -180f, 0f));
		}
		else if (curIndex == 3)
		{
			if (hitAni_2 == null)
			{
				return;
			}
			_curAni = (GameObject)Instantiate(hitAni_2, _player.transform.position + new Vector3(0.2f, 0f, 0.90256f), Quaternion.Euler(0f, 0f, 0f));
		}
		else if (curIndex == 1)
		{
			if (hitAni_3 == null)
			{
				return;
			}
			_curAni = (GameObject)Instantiate(hitAni_3, _player.transform.position + new Vector3(0.25f, 1.5f, 0.90256f), Quaternion.Euler(-90f, -180f, 0f));
		}
		_player.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
		// Parenting makes the animation follow the player.
		_curAni.transform.parent = _player.transform;
		_curAni.animation.Play("idle");
		// Turns on the target scan in Update.
		_isGetWeapen = true;
	}

	public void Update()
	{
		if (_isGetWeapen)
		{
			foreach (GameObject a in enemyArr)
			{
				if (a.GetComponent<Move>().isSleep)
				{
					continue;
				}
				// The target must be 0 to 70 units ahead on z and within 3 on x; with the player
				// at z=100, x=0, a Moto at z=150, x=2 qualifies and one at z=175 does not.
				if (a.transform.position.z > _player.transform.position.z)
				{
					if (a.transform.position.z < _player.transform.position.z + 70)
					{
						if (Mathf.Abs(a.transform.position.x - _player.transform.position.x) < 3)
						{
							StartCoroutine(onHit(a));
							// Only the first match is taken each frame.
							break;
						}
					}
				}
			}
		}
	}

	private System.Collections.IEnumerator onHit(GameObject cur)
	{
		GameObject.Find("ShotBoard").renderer.enabled = true;
		GameObject.Find("ShotBoard").transform.parent = cur.transform;
		GameObject.Find("ShotBoard").transform.position = cur.transform.position + new Vector3(0f, 1f, -2f);
		_curAni.animation.Play("hit");
		// Cleared before the wait so that Update starts no second onHit during the 0.3 s.
		_isGetWeapen = false;
		yield return new WaitForSeconds(0.3f);
		// targetObject must be set before startHit, which reads it.
		GameObject.Find("Weapon").GetComponent<KickObject>().targetObject = cur;
		GameObject.Find("Weapon").GetComponent<KickObject>().SendMessage("startHit");
	}

	public System.Collections.IEnumerator Trigger()
	{
		int index = Carshower.selecetIndex;
		// The speed ratio scales each step of the motion below, capped at 1.5.
		double v = Player.getRatio();
		if (v > 1.5f)
		{
			v = 1.5f;
		}
		int direction = 1;
		// The moto part drifts toward +x when the player is left of x=0.5, otherwise toward -x.
		if (_player.transform.position.x < 0.5f)
		{
			direction = 1;
		}
		else
		{
			direction = -1;
		}
		if (_curAni)
		{
			Destroy(_curAni);
		}
		// Remaps the selection to the child name suffix: 2 becomes 1, 3 becomes 2, 1 becomes 3.
		if (index == 2)
		{
			index = 1;
			_curAni = (GameObject)Instantiate(triggerAni_1, _player.transform.position, _player.transform.rotation);
		}
		else if (index == 3)
		{
			index = 2;
			_curAni = (GameObject)Instantiate(triggerAni_2, _player.transform.position, _player.transform.rotation);
		}
		else if (index == 1)
		{
			index = 3;
			_curAni = (GameObject)Instantiate(triggerAni_3, _player.transform.position, _player.transform.rotation);
		}
		if (!_curAni)
		{
			yield break;
		}
		if (!_curAni.transform.FindChild("hero_trigger_" + index))
		{
			yield break;
		}
		_curAni.transform.FindChild("moto_trigger_" + index).rotation = Quaternion.Euler(0.33f, 21f, 90f);
		_curAni.transform.FindChild("hero_trigger_" + index).rotation = Quaternion.Euler(90f, 0f, 0f);
		int i = 0;
		// i steps by 12, so there are 30 steps of at least 0.01 s each; the first 15 raise the
		// hero by 0.15·v and the last 15 lower it by 0.18·v while it moves forward on z.
		while (i < 360)
		{
			yield return new WaitForSeconds(0.01f);
			if (i < 180)
			{
				if (!_curAni)
				{
					yield break;
				}
				if (!_curAni.transform.FindChild("hero_trigger_" + index))
				{
					yield break;
				}
				Vector3 heroPos = _curAni.transform.FindChild("hero_trigger_" + index).position;
				heroPos.y = (float)(heroPos.y + 0.15f * v);
				_curAni.transform.FindChild("hero_trigger_" + index).position = heroPos;
				heroPos = _curAni.transform.FindChild("hero_trigger_" + index).position;
				heroPos.z = (float)(heroPos.z + v * 0.5f);
				_curAni.transform.FindChild("hero_trigger_" + index).position = heroPos;
				Vector3 motoPos = _curAni.transform.FindChild("moto_trigger_" + index).position;
				motoPos.x = motoPos.x + 0.25f * direction;
				_curAni.transform.FindChild("moto_trigger_" + index).position = motoPos;
			}
			else
			{
				Vector3 heroPos = _curAni.transform.FindChild("hero_trigger_" + index).position;
				heroPos.y = (float)(heroPos.y - 0.18f * v);
				_curAni.transform.FindChild("hero_trigger_" + index).position = heroPos;
				heroPos = _curAni.transform.FindChild("hero_trigger_" + index).position;
				heroPos.z = (float)(heroPos.z + v * 0.8f);
				_curAni.transform.FindChild("hero_trigger_" + index).position = heroPos;
			}
			i = i + 12;
		}
		Vector3 endPos = _curAni.transform.FindChild("hero_trigger_" + index).position;
		// The descent is larger than the rise (with v=1.5, 4.05 down against 3.375 up), so the
		// height is reset to 1 at the end.
		endPos.y = 1f;
		_curAni.transform.FindChild("hero_trigger_" + index).position = endPos;
	}

	/// <summary>
	/// Removes the current animation and disarms the target scan.
	/// </summary>
	public void destroy()
	{
		if (_curAni)
		{
			Destroy(_curAni);
		}
		_isGetWeapen = false;
	}
}
