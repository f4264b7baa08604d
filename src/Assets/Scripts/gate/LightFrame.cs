/*
 * Plays a horizontal sprite strip by shifting the main texture offset by one of totalFrams equal
 * slices at 60 Hz, then wraps back to the first slice.
 */
using UnityEngine;

[System.Serializable]
public class LightFrame : MonoBehaviour
{
	private int nowFram;
	private float fps;
	private float time;
	public int totalFrams;

	public LightFrame ()
	{
		fps = 60f;
		totalFrams = 20;
	}

	public void Start()
	{
	}

	public void Update()
	{
		time = time + Time.deltaTime;
		if (time >= 1f / fps)
		{
			// With 20 frames each step moves the offset by 0.05. Because time is reset to 0, at
			// most one frame advances per Update.
			gameObject.renderer.material.SetTextureOffset("_MainTex", new Vector2(1f / totalFrams * nowFram, 0f));
			nowFram++;
			time = 0f;
			if (nowFram >= totalFrams)
			{
				nowFram = 0;
			}
		}
	}
}
