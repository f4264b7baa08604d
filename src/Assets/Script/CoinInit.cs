/*
 * Awake indexes the Coin-tagged objects by their CoinTrigger id. resetPosition then puts each coin
 * 250 units ahead of the player, plus 10 per id, in one shared random lane.
 */
using System;
using UnityEngine;

using UnityScript.Lang;

[Serializable]
public class CoinInit : MonoBehaviour
{
	[NonSerialized]
	public static float[] CoinPosition = new float[]{-4.5f,0,4.5f};
	[NonSerialized]
	private static UnityScript.Lang.Array _coinList = new UnityScript.Lang.Array();
	[NonSerialized]
	public static int pos;
	
	private float x;
	
	[NonSerialized]
	private static GameObject _player;
	
	public void Awake()
	{
		_player = GameObject.Find("Player");
		
		GameObject[] coinTags = GameObject.FindGameObjectsWithTag("Coin");

		for(int i = 0; i < coinTags.Length; i++)
		{
			_coinList[coinTags[i].GetComponent<CoinTrigger>().id] = coinTags[i];
		}
		
	}
	
	public static Vector3 getCoinPosition(int id)
	{
		if(id == 0)
		{
			// Range(0, 6) yields 0 to 5, giving each lane (x = -4.5, 0, 4.5) a one-third chance;
			// only id 0 draws a new lane and the others reuse pos.
			pos = UnityEngine.Random.Range(0, 6);
			if(pos < 2)
			{
				pos = 0;
			}else if(pos >= 2 && pos < 4)
			{
				pos = 1;
			}else{
				pos = 2;
			}
		}
		
		return new Vector3(CoinPosition[pos],0.65f,_player.transform.position.z + 250 + id * 10);
	}
	
	public static void resetPosition()
	{
		for(int i = 0; i < _coinList.length; i++)
		{
			GameObject coin =(GameObject) _coinList[i];
			
			coin.transform.position = getCoinPosition(i);
		}
	}
}
