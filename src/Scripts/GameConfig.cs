/*
 * Keeps two kinds of saved data in PlayerPrefs: a top-three score list and the car table. checkTop
 * merges a new score into the stored scores, sorts them high to low and writes back at most three,
 * while getTopList reruns it with 0. getConfig triggers one load, and getLocalConfig seeds
 * PlayerPrefs from localData on first run, then parses each car string into AssetsManager.carData.
 * unlockCar flips the selected car's unlock field in memory and in storage.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using pumpkin.extensions;
using pumpkin.events;
using pumpkin.display;
using pumpkin.swf;
using pumpkin.text;







public class GameConfig : MonoBehaviour{
	
	private static UnityScript.Lang.Array ConfigInfo;
	private static UnityScript.Lang.Array localData = (UnityScript.Lang.Array)(System.Array)new string[] {"car1|1|1|1|1|0|1",	//每个字段用｜分隔，依次是车名，生命力，加速性，最大速度，操控性，价格，是否解锁
		"car2|2|2|2|2|1250|0",
		"car3|2|3|3|2|2500|0",
		"car4|2|3|3|3|3750|0",
		"car5|3|3|3|3|5000|0",
		"car6|3|4|4|3|7500|0"
	};
	private static int initCoin=100000;
	
	private static UnityScript.Lang.Array topList;
	public static string version="zh_1.0";
	
	
	public static UnityScript.Lang.Array checkTop(double score){
		topList=new UnityScript.Lang.Array();
		
		//从PlayerPrefs取top
		if (PlayerPrefs.HasKey("topNum")){
			// "topNum" is the stored entry count; it is raised here before the new score is added,
			// so it counts that score too.
			double tLength=PlayerPrefs.GetInt("topNum");
			
			if(tLength>=3){   //排行榜只需要最高的3高分 所以先将已有记录截到3条
			   tLength=3;
			   PlayerPrefs.SetInt("topNum",3);  
		     } else {        //否则记录条数+1 
			   PlayerPrefs.SetInt("topNum",(int)(tLength+1));
		     }
		     //读取已有最高分记录
		     for(int w=0;w<tLength;w++){
			   // Scores are stored with SetInt, so fractions of score are lost.
			   topList.push(PlayerPrefs.GetInt("top"+w));
		     }
		} else {   //如果是首次取 则初始化top数量
			// On first use the list holds only the new score.
			PlayerPrefs.SetInt("topNum",1);
			
		}


		topList.push(score);
		List<object> sorted=new List<object>();
		foreach(object value in topList) sorted.Add(value);
		// sortNumber returns b-a, so the order is descending: [120, 300, 80] becomes [300, 120,
		// 80]; Math.Sign turns the double into the int a comparer needs.
		sorted.Sort((a,b)=>Math.Sign(sortNumber(Convert.ToDouble(a),Convert.ToDouble(b))));//对已有数据排序
		topList.Clear();
		foreach(object value in sorted) topList.push(value);


		int length=topList.length;
		if(length>=3)length=3;
		// clearTop reads the already updated "topNum", deleting top0 up to that count before the
		// new top keys are written.
		clearTop();    //存储时 用完清除原来保存的值
		for(int i=0;i<length;i++){
				PlayerPrefs.SetInt("top"+i,Convert.ToInt32(topList[i]));
				
		}
		
		//存储上次的score pannel信息

		if(score>0) PlayerPrefs.SetInt("lastScore",(int)score);
		
		
		return topList;
	}
	

	public static UnityScript.Lang.Array getTopList(){
		// Passing 0 rereads, resorts and rewrites the stored list.
		return checkTop(0);

	}
	
	
	
	public static void clearTop(){// 清除已有的top值
		int tLength=PlayerPrefs.GetInt("topNum");
		for(int i=0;i<tLength;i++){
			PlayerPrefs.DeleteKey("top"+i);
		}
	}
	
	private static double sortNumber(double a,double b){  //sort后改变大小顺序 用于数组排序
		return b-a;
	}
	
	
	
	
	
	public static UnityScript.Lang.Array getConfig(){
		// getLocalConfig fills AssetsManager.carData, not this array.
		if(ConfigInfo==null){
			ConfigInfo=new UnityScript.Lang.Array();

			getLocalConfig();  //取一次资源
		}    
		return ConfigInfo;
	}
	
	//资源全部化在本地用户表里去 不采网络访问
	public static void getLocalConfig(){
			
          
           //判断是否进入过此模式 即之前是否有本地存储的数据
           if (PlayerPrefs.HasKey("FirstWrite")){
             
				 AssetsManager.carData=new UnityScript.Lang.Array();

				// Keys and carData slots are 1-based ("CarModel1" is localData[0]); carData slot 0
				// is not set here.
				for(int i=1;i<=localData.Count;i++){
					string temp=PlayerPrefs.GetString("CarModel"+i,(string)localData[i-1]);
					// "|"[0] is the '|' char that Split takes.
					UnityScript.Lang.Array temparray = (UnityScript.Lang.Array)(System.Array)temp.Split("|"[0]); 
					CarModel Model=new CarModel();
					Model.carName=(string)temparray[0];
					Model.life=(string)temparray[1] ;
					Debug.Log("car.life:"+Model.life ) ; 
					Model.aSpeed=(string)temparray[2] ;
					Model.maxSpeed=(string)temparray[3];
					Model.control=(string)temparray[4];
					Model.price=(string)temparray[5];
					// Only the text "1" counts as unlocked.
					Model.unLock=(string)temparray[6]=="1";

					AssetsManager.carData[i]=Model;

				}

			}else{   //如果是第一次读取这里 则先清空原来保留（如果没有则什么也不做），然后写入初始数据
				
				// The first run wipes every PlayerPrefs key, not just car data, before writing the
				// defaults.
				PlayerPrefs.DeleteAll();
				PlayerPrefs.SetString("FirstWrite","1");
				for(int i=0;i<localData.length;i++){
				
				PlayerPrefs.SetString("CarModel"+(i+1),(string)localData[i]);
				}


				// "FirstWrite" is now set, so this call takes the load branch and the recursion
				// stops after one level.
				getLocalConfig();  //递归


				

			}  
			

		
	}
	

	
	
	public static void unlockCar(){
		

		 // Carshower.selecetIndex is 1-based like carData, hence the -1 for localData.
		 CarModel car =(CarModel)AssetsManager.carData[Carshower.selecetIndex];

		car.unLock=true;
		AssetsManager.carData[Carshower.selecetIndex]=car;


		//更新本地资源

		 UnityScript.Lang.Array temparray = (UnityScript.Lang.Array)(System.Array)((string)localData[Carshower.selecetIndex-1]).Split("|"[0]);
		
		
		 temparray[6]="1"; //解锁车辆状态
		
		 // Rejoins the fields with '|' so the stored string keeps the localData format.
		 localData[Carshower.selecetIndex-1]=temparray.join("|"); //修复分割的数组
		
		PlayerPrefs.SetString("CarModel"+Carshower.selecetIndex,(string)localData[Carshower.selecetIndex-1]);
			

		// Refreshes the car selection screen through a coroutine on the SelectCar instance.
		SelectCar.instance().StartCoroutine(SelectCar.instance().changeSelect());



		
	}
	
	public static void QuitGame(){
		
		Application.Quit();
	}
	
	
	
	
}
