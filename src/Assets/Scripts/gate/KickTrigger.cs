using UnityEngine;

[System.Serializable]
public class KickTrigger : MonoBehaviour
{
	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Enemy")
		{
		}
	}
}
