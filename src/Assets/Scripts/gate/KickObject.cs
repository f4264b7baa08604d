/*
 * Drives the Weapon object. Awake hides it and disables its collider, and Kick shows it for 0.3 s.
 * HeroAniManager sets targetObject and then sends startHit. startHit disables the target's
 * collider, marks it sleeping and starts the homing motion in Update. When the weapon gets close,
 * hitEnemy hides ShotBoard and the Weapon, tips the target over and reactivates the player.
 */
using System.Collections;

using UnityEngine;

[System.Serializable]
public class KickObject : MonoBehaviour
{
	public GameObject targetObject;
	public AudioSource throwBGM;
	public AudioSource hitBGM;

	private bool _isHit;
	private Transform _transform;

	public void Awake()
	{
		gameObject.renderer.enabled = false;
		gameObject.collider.isTrigger = false;
		gameObject.collider.enabled = false;
		_transform = gameObject.transform;
	}

	public IEnumerator Kick()
	{
		gameObject.renderer.enabled = true;
		gameObject.collider.isTrigger = true;
		gameObject.collider.enabled = true;
		yield return new WaitForSeconds(0.3f);
		gameObject.renderer.enabled = false;
		gameObject.collider.isTrigger = false;
		gameObject.collider.enabled = false;
	}

	public void startHit()
	{
		if (!hitBGM.isPlaying)
		{
			hitBGM.Play();
		}
		// The target's collider is turned off so the incoming weapon does not collide with it
		// before hitEnemy runs.
		targetObject.collider.isTrigger = false;
		targetObject.collider.enabled = false;
		targetObject.GetComponent<Move>().isSleep = true;
		_isHit = true;
	}

	private void hitEnemy()
	{
		if (!throwBGM.isPlaying)
		{
			throwBGM.Play();
		}
		_isHit = false;
		GameObject.Find("ShotBoard").renderer.enabled = false;
		GameObject.Find("Weapon").renderer.enabled = false;
		GameObject.Find("Weapon").collider.enabled = false;
		// The knock-over and player reactivation happen only while the target is still marked
		// sleeping.
		if (!targetObject.GetComponent<Move>().isSleep)
		{
			return;
		}
		targetObject.transform.rotation = Quaternion.Euler(341.728f, 52.89777f, 90.31053f);
		Player.activePlayer(true);
		targetObject = null;
	}

	public void Update()
	{
		if (_isHit)
		{
			_transform.Rotate(10f, 10f, 10f);
			Vector3 pos = _transform.position;
			// Each frame closes 30% of the x gap and 50% of the z gap; a 2-unit x gap becomes 1.4,
			// then 0.98.
			pos.x = pos.x + (targetObject.transform.position.x - pos.x) * 0.3f;
			_transform.position = pos;
			pos = _transform.position;
			pos.z = pos.z + (targetObject.transform.position.z - pos.z) * 0.5f;
			_transform.position = pos;
			// A hit counts within 0.5 on x and 3 on z, which is looser on z because z closes
			// faster.
			if (Mathf.Abs(targetObject.transform.position.x - _transform.position.x) <= 0.5f)
			{
				if (Mathf.Abs(targetObject.transform.position.z - _transform.position.z) <= 3)
				{
					hitEnemy();
				}
			}
		}
	}
}
