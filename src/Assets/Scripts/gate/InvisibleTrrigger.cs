/*
 * When the player touches this pickup, it starts the invisible power-up and its timer, removes the
 * pickup and frees ItemManager's slot.
 */
using UnityEngine;

[System.Serializable]
public class InvisibleTrrigger : MonoBehaviour
{
	public void OnTriggerEnter(Collider other)
	{
		if (other.tag == Constant.Player)
		{
			Debug.Log("powerup_invisible Trigger");
			Player.powerup_invisible = true;
			Player.powerupTime = Time.time;
			Destroy(gameObject);
			ItemManager.ItemId = 0;
			Player.addItem(1);
		}
	}
}
