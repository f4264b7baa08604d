/*
 * When the player touches this pickup, it removes the pickup, frees the item slot and calls
 * Player.Hit.
 */
using UnityEngine;

[System.Serializable]
public class InvincibleTrrigger : MonoBehaviour
{
	public void OnTriggerEnter(Collider other)
	{
		if (other.tag == Constant.Player)
		{
			Destroy(gameObject);
			ItemManager.ItemId = 0;
			Player.Hit();
		}
	}
}
