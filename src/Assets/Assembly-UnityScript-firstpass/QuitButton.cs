/*
 * Draws a 100×20 "Quit" button in the bottom-left corner and quits the application when it is
 * clicked.
 */
using System;
using UnityEngine;

[Serializable]
public class QuitButton : MonoBehaviour
{
	public virtual void OnGUI()
	{
		if (GUI.Button(new UnityEngine.Rect(0f, Screen.height - 20, 100f, 20f), "Quit"))
		{
			Application.Quit();
		}
	}
}
