/*
 * Knocks down any Enemy-tagged object that enters this trigger by marking its Move as sleeping and
 * tipping it over.
 */
using UnityEngine;

[System.Serializable]
public class KickTrigger : MonoBehaviour
{
	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Enemy")
		{
			other.gameObject.GetComponent<Move>().isSleep = true;
			other.gameObject.transform.rotation = Quaternion.Euler(341.728f, 52.89777f, 90.31053f);
		}
	}
}
