/*
 * Runs the shop's start button. After a car change it waits half a second, then sets the lock's
 * alpha and switches the button between the start and buy textures. A click while the button shows
 * buy spends the car's price from the saved coins and unlocks the car.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SelectCar : MonoBehaviour
{
	[NonSerialized]
	private static SelectCar _instance;

	public void Start()
	{
		Carshower.instance().tweenCar();
	}
	
	//切换车辆的动画结束后，按是否解锁显示锁和开始/购买按钮
	public IEnumerator changeSelect()
	{
		yield return new WaitForSeconds(0.5f);
		
		bool unLock = AssetsManager.carIsLock(Carshower.selecetIndex);
		
		Color lockColor = GameObject.Find("LockMC").guiTexture.color;
		lockColor.a = unLock ? 0 : 1;
		GameObject.Find("LockMC").guiTexture.color = lockColor;
		
		guiTexture.texture = unLock ? Carshower.instance().texture_start : Carshower.instance().texture_buy;
	}
	
	public void OnMouseUp()
	{
		if(guiTexture.texture.name != "buy")
			return;
		
		CarModel car = (CarModel)AssetsManager.carData[Carshower.selecetIndex];
		int price = int.Parse(car.price);
		int coins = PlayerPrefs.GetInt("coins");
		
		// With too few coins nothing changes.
		if(coins < price)
			return;
		
		PlayerPrefs.SetInt("coins", coins - price);
		GameConfig.unlockCar();
	}
	
	public static SelectCar instance()
	{
		if(_instance == null)
			_instance =(SelectCar) GameObject.FindObjectOfType(typeof(SelectCar));
		return _instance;
	}
}
