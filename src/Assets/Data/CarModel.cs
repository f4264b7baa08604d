/*
 * Serializable record of one car from a Car XML element: stats are kept as raw attribute strings,
 * unLock as a bool, and the constructor empties every string.
 */
using System;
using UnityEngine;

[Serializable]
public class CarModel
{
	public string carName;
	
	public string life;
	
	public string aSpeed;
	
	public string maxSpeed;
	
	//control,控制
	public string control;
	
	//price
	public string price;
	
	public bool unLock;

	public CarModel()
	{
		this.carName = string.Empty;
		this.life = string.Empty;
		this.aSpeed = string.Empty;
		this.maxSpeed = string.Empty;
		this.control = string.Empty;
		this.price = string.Empty;
	}
}
