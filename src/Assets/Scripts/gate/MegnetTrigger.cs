/*
 * When the player touches this pickup, it starts the magnet power-up and its timer, removes the
 * pickup and frees the item slot for the next spawn.
 */
using UnityEngine;

[System.Serializable]
public class MegnetTrigger : MonoBehaviour
{
	public void Start()
	{
	}

	public void OnTriggerEnter(Collider other)
	{
		if (other.tag == Constant.Player)
		{
			Player.powerup_megnet = true;
			Player.powerupTime = Time.time;
			Destroy(gameObject);
			ItemManager.ItemId = 0;
			Player.addItem(1);
		}
	}
}
