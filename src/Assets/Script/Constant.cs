/*
 * Shared static values: the Player tag, game-state codes, speed figures and language folder
 * prefixes, with English as the current language.
 */
using System;
using UnityEngine;

[Serializable]
public class Constant : MonoBehaviour
{
	[NonSerialized]
	public static string Player = "Player";
	
	[NonSerialized]
	public static int State_Normal = 1;
	[NonSerialized]
	public static int State_Gameover = 2;
	/// <summary>
	/// Left uninitialised, so State_Pause is 0.
	/// </summary>
	[NonSerialized]
	public static int State_Pause;
	[NonSerialized]
	public static int State_Ready = 3;
	
	[NonSerialized]
	public static int MaxSpeed = 320;
	
	[NonSerialized]
	public static int PLAYR_SPEED = 110;
	[NonSerialized]
	public static string ENGLISH = "en/";
	[NonSerialized]
	public static string CHINESE = "zh/"; 
	
	[NonSerialized]
	public static string CUR_LANGUAGE = ENGLISH;
}
