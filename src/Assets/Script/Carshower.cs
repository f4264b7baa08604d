/*
 * Runs the car showroom. Objects named che1..cheN are lined up along x, and a horizontal swipe
 * steps the static selecetIndex between 1 and the car count. The chosen car is tweened forward,
 * enlarged and turned while the others slide aside, then SelectCar's changeSelect coroutine is
 * started. Update spins the selected car each frame.
 */
using System;
using System.Collections;
using UnityEngine;

using UnityScript.Lang;


[Serializable]
public class Carshower : MonoBehaviour
{
	[NonSerialized]
	public static int selecetIndex = 1;
	public Texture texture_start;
	public Texture texture_buy;
	private GameObject _selectObject;
	private int MAX_CARS;
	private int flag = 1;
	private Vector3 posVec = new Vector3(0.9709656f, -7f, 11.64411f);
	private Vector3 rotVec = new Vector3(282.1013f, -180.0001f, -123.2474f);
	private Vector3 locRotVec = new Vector3(270f, 64.13659f, 0f);
	private int ROTATION_SPEED;
	private UnityScript.Lang.Array carList;
	private Vector2 oldLocal;
	private bool touched;
	public GameObject particle;
	[NonSerialized]
	private static Carshower _instance;
	
	public Carshower()
	{
		this.ROTATION_SPEED = 1;
		this.carList = new UnityScript.Lang.Array();
	}

	public void Awake()
	{
		this.initCars();
	}

	public void Start() 
	{
	}

	private void initCars()
	{
		GameObject obj = GameObject.Find("CarShower");
		// The CarShower child count is taken as the car count, and each car is looked up by name
		// che1, che2 and so on.
		int childCount = obj.transform.childCount;
		
		if(childCount < 1)
			return;
		
		this.MAX_CARS = childCount;
		this.carList = new UnityScript.Lang.Array();
		
		for(int i = 1; i < childCount + 1; i++)
		{
			// Cars start 4 units apart from x = 18 (che1), 22, 26 and so on, with y and z taken
			// from posVec.
			int car_dis = 14 + i * 4;
			Vector3 currentPos = GameObject.Find("che" + i).transform.position;
			currentPos.x = car_dis;
			GameObject.Find("che" + i).transform.position = currentPos;
			
			Vector3 posY =
				GameObject.Find("che" + i).transform.position;
			posY.y = this.posVec.y;
			GameObject.Find("che" + i).transform.position = posY;
			
			Vector3 vector = GameObject.Find("che" + i).transform.position;
			vector.z = this.posVec.z;
			GameObject.Find("che" + i).transform.position = vector;
		}
	}
	
	public void Update() 
	{
		if(_selectObject != null)
		{
			_selectObject.transform.Rotate(0,0,ROTATION_SPEED);
		}
		
		// A Began phase on touch 0 records the start point; Ended cancels the swipe.
		if(Input.touchCount >= 1)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				oldLocal.x = Input.GetTouch(0).position.x;
				oldLocal.y = Input.GetTouch(0).position.y;
				touched = true;
			}else if(Input.GetTouch(0).phase == TouchPhase.Ended){
				touched = false;
			}
		}
		
		if(touched)
		{
			// A drag over 100 pixels right goes to the previous car and left to the next; clearing
			// touched limits one swipe to one step.
			if(Input.GetTouch(0).position.x - oldLocal.x > 100)
			{
				oldLocal.x = Input.GetTouch(0).position.x;
				touched = false;
				this.prevCar();
			}else if(oldLocal.x - Input.GetTouch(0).position.x > 100){
				oldLocal.x = Input.GetTouch(0).position.x;
				touched = false;
				this.nextCar();
			}
		}
	}

	public void nextCar()
	{
		Carshower.selecetIndex ++;
		
		// Stepping past the last car clamps the index back and runs no tween.
		if(Carshower.selecetIndex > MAX_CARS)
		{
			Carshower.selecetIndex = MAX_CARS;
		}else{
			this.tweenCar();
		}
	}

	public void prevCar()
	{
		Carshower.selecetIndex --;
		
		if(Carshower.selecetIndex < 1)
		{
			Carshower.selecetIndex = 1;
		}else{
			this.tweenCar();
		}
	}


	public void tweenCar()
	{
		Color lockColor = GameObject.Find("LockMC").guiTexture.color;
		lockColor.a = 0;
		GameObject.Find("LockMC").guiTexture.color = lockColor;
		
		GameObject mcShower = GameObject.Find("CarShower");
			
		int childCount = mcShower.transform.childCount;
		GameObject car = null;
		
		if(Carshower.selecetIndex > childCount)
			Carshower.selecetIndex = childCount;
		// The previous selection is shrunk back to scale 100 and its resting rotation before the
		// new car is chosen.
		if(_selectObject != null)
		{
			iTween.scaleTo(_selectObject,new Hashtable{{"z",101},{"y",100},{"x",100},{"time",0.5f}});
			iTween.rotateTo(_selectObject,new Hashtable{{"x",locRotVec.x},{"y",locRotVec.y},{"z",locRotVec.z}});
			_selectObject = null;
		}
		
		_selectObject = GameObject.Find("che" + Carshower.selecetIndex);
		if(_selectObject == null)
			return;
		
		for(int i = 1; i < childCount + 1; i++)
		{
			car = GameObject.Find("che" + i);
			
			if(car == null)
				continue;

			if(i == Carshower.selecetIndex)
			{
				iTween.scaleTo(car,new Hashtable{{"z",251},{"y",250},{"x",250},{"time",0.5f}});
				// The selected car moves to x = 1.8, 5 units nearer on z and half a unit lower, at
				// scale 250.
				iTween.moveTo(car,new Hashtable{{"z",(posVec.z - 5)},{"y",(posVec.y - 0.5f)},{"x",1.8f},{"time",0.5f}});
				iTween.rotateTo(car,new Hashtable{{"x",rotVec.x},{"y",rotVec.y},{"z",rotVec.z},{"time",0.5f}});
			}else{
				if(Carshower.selecetIndex > 1)
				{
					if(i < Carshower.selecetIndex)
					{
						// Cars before the selection go to x = -3 - 4 per step away, cars after it
						// to 5 + 4 per step; with index 3, che1 goes to -11 and che5 to 13.
						iTween.moveTo(car,new Hashtable{{"z",posVec.z},{"y",posVec.y},{"x",-3 - (Carshower.selecetIndex - i) * 4},{"time",0.5f}});
					}else if(i > Carshower.selecetIndex){
						iTween.moveTo(car,new Hashtable{{"z",posVec.z},{"y",posVec.y},{"x",5 + 4 * (i - Carshower.selecetIndex)},{"time",0.5f}});
					}
				}else{
					if(i != Carshower.selecetIndex)
					{
						// With the first car selected, the others return to x = 1 + 4i, so che2
						// goes to 9.
						iTween.moveTo(car,new Hashtable{{"z",posVec.z},{"y",posVec.y},{"x",1 + 4 * i},{"time",0.5f}});
					}
				}
			}
		}

		
		StartCoroutine(SelectCar.instance().changeSelect());
	}
	
	/// <summary>
	/// Lazily caches the first Carshower found in the scene.
	/// </summary>
	public static Carshower instance()
	{
		if(_instance == null)
			_instance =(Carshower) GameObject.FindObjectOfType(typeof(Carshower));
		return _instance;
	}
}
