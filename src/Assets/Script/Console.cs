/*
 * Static debug helpers that write to a GUIText object named Debug, if one exists.
 */
using System;
using UnityEngine;

[Serializable]
public class Console : MonoBehaviour
{
	[NonSerialized]
	private static float accum;
	[NonSerialized]
	private static double frames;
	[NonSerialized]
	private static float timeleft;

	public static void print(string log)
	{
		if(GameObject.Find("Debug"))GameObject.Find("Debug").guiText.text = log;
	}
	
	public static double printFrame()
	{
		double fps = 0;
		timeleft -= Time.deltaTime;
		// Sums timeScale/deltaTime over the frames; every 0.5 s the average is shown and returned,
		// and other calls return 0.
		accum += Time.timeScale / Time.deltaTime;
		frames += 1;
		if(timeleft <= 0f)
		{
			fps = accum / frames;
			if(GameObject.Find("Debug"))GameObject.Find("Debug").guiText.text = fps.ToString("f2");
			timeleft = 0.5f;
			accum = 0;
			frames = 0;
		}
		
		return fps;
	}
}
