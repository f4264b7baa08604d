/*
 * A spinning coin. When the player touches it in normal play, it spawns a coinSprite copy with
 * pixel inset x at 0 and lets coin id 5 re-lay every coin. It then plays the coin sound and adds
 * one point a second later.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class CoinTrigger : MonoBehaviour
{
	public GUITexture coinSprite;

	private Transform _transform;

	public int id;

	public void Awake() => this._transform = gameObject.transform;

	public IEnumerator OnTriggerEnter(Collider other)
	{
		if(other.tag == Constant.Player && Player.gameState == Constant.State_Normal)
		{
		
			GUITexture coin =(GUITexture) Instantiate(this.coinSprite);

			Rect pixelInset = coin.pixelInset;
			
			pixelInset.x = 0;
			coin.pixelInset = pixelInset;
			
			this.initPosition();
			
			yield return 1;
			
			SoundManager.playSound(SoundManager.COIN);
			
			yield return new WaitForSeconds(1);
			
			Player.addScore(1);
		}
	}

	public void Update() => this._transform.Rotate(0f, 0f, 1.5f);

	public void initPosition()
	{
		if(this.id == 5)
		{
			CoinInit.resetPosition();
		}
	}
}
