/*
 * Toggles pause when a touch begins inside the object's GUITexture or when the mouse is pressed on
 * it. Going from the normal state to pause also calls showPauseUI.
 */
using System;
using UnityEngine;

[Serializable]
public class PauseButton : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			Debug.Log("touch pause");
			// Each touch that began inside the GUITexture this frame calls OnMouseDown, so two
			// such touches in one frame toggle twice.
			if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
			{
				Debug.Log("Pause button touch");
				OnMouseDown();
			}
		}
	}

	public virtual void OnMouseUp()
	{
		Debug.Log("OnMouseUp pause");
	}

	public virtual void OnMouseDown()
	{
		Debug.Log("OnMouseDown pause");
		// From the normal state it pauses; from any other state it sets the state to normal.
		if (Player.gameState == Constant.State_Normal)
		{
			Player.gameState = Constant.State_Pause;
			showPauseUI();
		}
		else
		{
			Player.gameState = Constant.State_Normal;
		}
	}

	public virtual void showPauseUI()
	{
		// Only logs diagnostics; the overlay itself is drawn by PauseUI.
		if (MovieClipOverlayCameraBehaviour.instance == null)
		{
			Debug.Log("MovieClipOverlayCameraBehaviour.instance == null");
		}
		Debug.Log("stage width :" + Screen.width);
		Debug.Log("stage height :" + Screen.height);
	}
}
