/*
 * Spawns one power-up pickup at a time, 200 units ahead of the player at x=0. ItemId 0 means no
 * pickup is out; each pickup trigger sets it back to 0.
 */
using UnityEngine;

[System.Serializable]
public class ItemManager : MonoBehaviour
{
	public static int ItemId;
	public int ItemNum;
	public GameObject Jiasu;
	public GameObject Xitie;
	public GameObject Yinshen;
	public static GameObject itemObject;

	public ItemManager ()
	{
		ItemNum = 5;
	}

	public void Start()
	{
	}

	/// <summary>
	/// Moves an existing pickup back to z=200; the slot is cleared only when no pickup object
	/// exists.
	/// </summary>
	public static void init()
	{
		if (itemObject)
		{
			itemObject.transform.position = new Vector3(0f, 1f, 200f);
		}
		else
		{
			ItemId = 0;
		}
	}

	public void Update()
	{
		if (Player.gameState != Constant.State_Normal)
		{
			return;
		}
		if (ItemId != 0)
		{
			return;
		}
		// No new pickup spawns until more than 20 s have passed since the last power-up was
		// collected.
		if (Time.time - Player.powerupTime <= 20)
		{
			return;
		}
		// The integer overload returns 1 to 9, so Xitie has a 2/9 chance, Yinshen 2/9 and Jiasu
		// 5/9.
		int i = Random.Range(1, 10);
		Debug.Log(i);
		if (i == 1 || i == 2)
		{
			itemObject = (GameObject)Instantiate(Xitie, new Vector3(0, 1, GameObject.Find("Player").transform.position.z + 200), Quaternion.Euler(0f, 0f, 0f));
			ItemId = 2;
		}
		else if (i == 3 || i == 4)
		{
			itemObject = (GameObject)Instantiate(Yinshen, new Vector3(0, 1, GameObject.Find("Player").transform.position.z + 200), Quaternion.Euler(0f, 0f, 0f));
			ItemId = 3;
		}
		else
		{
			itemObject = (GameObject)Instantiate(Jiasu, new Vector3(0, 1, GameObject.Find("Player").transform.position.z + 200), Quaternion.Euler(0f, 0f, 0f));
			ItemId = 1;
		}
	}
}
