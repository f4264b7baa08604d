/*
 * While the player accelerates without the invincible powerup, this object is shown and its
 * texture offset steps through a horizontal strip of frames; otherwise it is hidden.
 */
using System;
using UnityEngine;

[Serializable]
public class AccFrame : MonoBehaviour
{
	private int nowFram;
	
	private float fps;
 
	private float time;
 
	public int totalFrams;

	public AccFrame()
	{
		this.fps = 30;
		this.totalFrams = 4;
	}

	public void Start() 
	{
	}

	public void Update() 
	{
		if(Player.getAccState() && !Player.powerup_invincible)
		{
			gameObject.renderer.enabled = true;
			time += Time.deltaTime;
			
			if(time >= 1/fps)
			{
				// With 4 frames the offsets run 0, 0.25, 0.5, 0.75, then wrap to 0.
				gameObject.renderer.material.SetTextureOffset("_MainTex",new Vector2(1f/totalFrams * nowFram,0));
				nowFram++;
				time = 0;
				if(nowFram >= totalFrams) nowFram = 0;
			}
		}else{
			gameObject.renderer.enabled = false;
		}
	}
}
