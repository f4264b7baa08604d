/*
 * Keeps the car list and scores in one static XmlDocument. loadXML reads the file once, from
 * persistent storage on Android or StreamingAssets elsewhere. setXML instead parses a TextAsset
 * and writes it to that same path. Both loaders fill carData from index 1, and unlockCar and
 * checkTop edit the document and save it at once.
 */
using System;
using UnityEngine;
using System.Xml;

using UnityScript.Lang;

[Serializable]
public class AssetsManager : MonoBehaviour
{
	/// <summary>
	/// Set by either loader, so later loadXML calls return false without reloading.
	/// </summary>
	[NonSerialized]
	public static bool isLoad;
	[NonSerialized]
	public static XmlDocument xml;
	/// <summary>
	/// 1-based: the loaders never write slot 0.
	/// </summary>
	[NonSerialized]
	public static UnityScript.Lang.Array carData = new UnityScript.Lang.Array();
	[NonSerialized]
	private static String xmlPath = "/StreamingAssets";
	[NonSerialized]
	private static String xmlName = "/Config.xml";
	[NonSerialized]
	private static int MAX_TOP_NUM = 3;
	
	public static void init()
	{
	
	}
	
	public static void setXML(TextAsset data)
	{
		isLoad = true;
		xml = new XmlDocument();
		xml.XmlResolver = null;
		xml.LoadXml(data.text.Trim());
		XmlNodeList xmlNodeList = xml.GetElementsByTagName("Car");
		int numList = xmlNodeList.Count;
		if(GameObject.Find("Debug"))GameObject.Find("Debug").guiText.text = numList + ",,,," + xml;
		for (int i = 0; i < numList; i++)
		{
			XmlNode node = xmlNodeList[i];
			CarModel carModel = new CarModel();
			carModel.carName = node.Attributes["carName"].Value;
			carModel.life = node.Attributes["life"].Value;
			carModel.aSpeed = node.Attributes["aSpeed"].Value;
			carModel.maxSpeed = node.Attributes["maxSpeed"].Value;
			carModel.control = node.Attributes["control"].Value;
			carModel.price = node.Attributes["price"].Value;
			carModel.unLock = node.Attributes["unLock"].Value == "1";
			// Node i becomes car i+1, so the first Car element is carData[1].
			carData[i+1] = carModel;
		}
		
		Save();
	}

	public static bool loadXML()
	{
		// Returns false both when already loaded and when no Car elements exist, so callers cannot
		// tell the two apart.
		if(isLoad)
			return false;
		xml = new XmlDocument();
		xml.XmlResolver = null;
		if(Application.platform == RuntimePlatform.Android)
			xml.Load(Application.persistentDataPath + "/" + xmlName);
		else
			xml.Load(Application.dataPath + xmlPath + xmlName);
		// Marked loaded before the Car count is checked, so a file with no cars is not read again.
		isLoad = true;
		
		XmlNodeList xmlNodeList = xml.GetElementsByTagName("Car");
		int numList = xmlNodeList.Count;
		if(numList == 0)
			return false;
		
		for (int i = 0; i < numList; i++)
		{
			XmlNode node = xmlNodeList[i];
			CarModel carModel = new CarModel();
			carModel.carName = node.Attributes["carName"].Value;
			carModel.life = node.Attributes["life"].Value;
			carModel.aSpeed = node.Attributes["aSpeed"].Value;
			carModel.maxSpeed = node.Attributes["maxSpeed"].Value;
			carModel.control = node.Attributes["control"].Value;
			carModel.price = node.Attributes["price"].Value;
			carModel.unLock = node.Attributes["unLock"].Value == "1";
			
			carData[i+1] = carModel;
		}

		return true;
	}

	public static bool carIsLock(int index)
	{
		CarModel carModel = (CarModel)carData[index];
		
		// Returns the car's unLock flag; a missing entry reads as false.
		return carModel != null ? carModel.unLock : false;
	}

	public static void saveUserData()
	{
	}

	public static bool unlockCar(int index)
	{
		modifyData(index);
		return true;
	}

	//更新XML中的解锁信息
	private static void modifyData(int index)
	{
		XmlNodeList xmlNodeList = xml.GetElementsByTagName("Car");
		// Car numbers are 1-based and the XmlNodeList is 0-based, hence index - 1.
		XmlNode node = xmlNodeList[index - 1];
		XmlElement element = (XmlElement)node;
		element.SetAttribute("unLock", "1");
		((CarModel)carData[index]).unLock = true;
		Save();
	}

	//保存XML
	private static void Save()
	{
		if(Application.platform == RuntimePlatform.Android)
			xml.Save(Application.persistentDataPath + "/" + xmlName);
		else
			xml.Save(Application.dataPath + xmlPath + xmlName);
	}

	public static void checkTop(int score)
	{
		XmlNodeList xmlNodeList = xml.GetElementsByTagName("Tops");
		XmlNode tops = xmlNodeList[0];
		XmlElement newTop = xml.CreateElement("Top");
		newTop.SetAttribute("score", score.ToString());
		// Each score becomes a new Top child of the first Tops element and is saved immediately.
		tops.AppendChild(newTop);
		Save();
	}

}
