/*
 * Routes presses on menu buttons to scene loads, quitting the app, or stepping through cars in
 * Carshower, with the action chosen by the integer menuID. Three entry points reach that dispatch:
 * Update polls touches and also tests hard-coded screen rectangles, while IsFingerDown and
 * OnMouseUp dispatch on menuID alone. Start makes sure AssetsManager is initialised before any
 * menu is used. For menuID 13, scene 2 loads only while the object's GUITexture shows a texture
 * named "start".
 */
using System;
using UnityEngine;

[Serializable]
public class Menu : MonoBehaviour
{
	[NonSerialized]
	public static UnityEngine.Color colorOnEnter = new UnityEngine.Color(1f, 0f, 1f);

	[NonSerialized]
	public static UnityEngine.Color colorOnExit = new UnityEngine.Color(0.4078f, 0.8588f, 0.9569f);

	/// <summary>
	/// Action code: 1 loads scene 1, 4 quits, 11 and 12 step Carshower back and forward, 13 loads
	/// scene 2, 14 loads scene 0; 2 and 3 only print a message in IsFingerDown and OnMouseUp.
	/// </summary>
	public int menuID;

	private GameObject _selectObject;

	private int _selectIndex;

	public virtual void Start()
	{
		// Skips init when AssetsManager.isLoad is already set, so several Menu objects in one
		// scene do not each initialise the assets.
		if (!AssetsManager.isLoad)
		{
			AssetsManager.init();
		}
	}

	public virtual void OnMouseEnter()
	{
	}

	public virtual void OnMouseExit()
	{
	}

	public virtual void Update()
	{
		UnityEngine.Touch[] touches = Input.touches;
		for (int i = 0; i < touches.Length; i++)
		{
			if (Input.touchCount > 0)
			{
				bool isPressing = Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(0).phase == TouchPhase.Began;
				// A touch acts only in its Ended phase, on release, and only while isPressing is
				// false.
				if (!isPressing && touches[i].phase == TouchPhase.Ended)
				{
					Vector2 position = touches[i].position;
					// Rectangles are in screen pixels from the bottom-left corner, and each also
					// requires a matching menuID; for example, a release at (200, 30) on the
					// object with menuID 1 loads scene 1, but the same touch on any other Menu
					// object does nothing.
					if (position.x > 170f && position.x < 280f && position.y > 15f && position.y < 60f && menuID == 1)
					{
						Application.LoadLevel(1);
					}
					else if (position.x > 310f && position.x < 535f && position.y > 20f && position.y < 120f && menuID == 4)
					{
						Application.Quit();
					}
					else if (position.x > 10f && position.x < 120f && position.y > 780f && position.y < 820f && menuID == 11)
					{
						Carshower.instance().prevCar();
					}
					else if (position.x > 370f && position.x < 480f && position.y > 780f && position.y < 820f && menuID == 12)
					{
						Carshower.instance().nextCar();
					}
					else if (position.x > 20f && position.x < 190f && position.y > 50f && position.y < 80f && menuID == 13)
					{
						// Compares the texture name, so a GUITexture that has been swapped to
						// another image blocks the start.
						if (guiTexture.texture.name == "start")
						{
							Application.LoadLevel(2);
						}
					}
					else if (position.x > 310f && position.x < 440f && position.y > 50f && position.y < 80f && menuID == 14)
					{
						Application.LoadLevel(0);
					}
				}
			}
		}
	}

	/// <summary>
	/// Same dispatch as OnMouseUp, but with no position test.
	/// </summary>
	public virtual void IsFingerDown()
	{
		Debug.Log(menuID);
		if (menuID == 1)
		{
			Application.LoadLevel(1);
		}
		else if (menuID == 2)
		{
			print("Enter Help Menu");
		}
		else if (menuID == 3)
		{
			print("Enter About Menu");
		}
		else if (menuID == 4)
		{
			Application.Quit();
		}
		else if (menuID == 11)
		{
			Carshower.instance().prevCar();
		}
		else if (menuID == 12)
		{
			Carshower.instance().nextCar();
		}
		else if (menuID == 13)
		{
			if (guiTexture.texture.name == "start")
			{
				Application.LoadLevel(2);
			}
		}
		else if (menuID == 14)
		{
			Application.LoadLevel(0);
		}
	}

	/// <summary>
	/// Unity calls this when the mouse button is released over the collider or GUIElement it was
	/// pressed on.
	/// </summary>
	public virtual void OnMouseUp()
	{
		Debug.Log(menuID);
		if (menuID == 1)
		{
			Application.LoadLevel(1);
		}
		else if (menuID == 2)
		{
			print("Enter Help Menu");
		}
		else if (menuID == 3)
		{
			print("Enter About Menu");
		}
		else if (menuID == 4)
		{
			Application.Quit();
		}
		else if (menuID == 11)
		{
			Carshower.instance().prevCar();
		}
		else if (menuID == 12)
		{
			Carshower.instance().nextCar();
		}
		else if (menuID == 13)
		{
			if (guiTexture.texture.name == "start")
			{
				Application.LoadLevel(2);
			}
		}
		else if (menuID == 14)
		{
			Application.LoadLevel(0);
		}
	}
}
