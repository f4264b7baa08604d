/*
 * Spins the object around Y at 100 degrees per second, tilted by angleX.
 */
using UnityEngine;

[System.Serializable]
public class ItemInit : MonoBehaviour
{
	private double x;
	public int angleX;

	public void Start()
	{
	}

	public void Update()
	{
		x = x - Time.deltaTime * 100;
		transform.rotation = Quaternion.Euler(angleX, (float)x, 0f);
	}
}
