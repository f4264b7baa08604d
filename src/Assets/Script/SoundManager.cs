/*
 * Keeps one AudioSource per sound id and plays them. setSource fills slots 1 to 11 in its
 * parameter order and leaves slot 0 empty, so id 0 plays nothing. playSound plays once and playBGM
 * loops, and both do nothing while isSoundPlay is off.
 */
using System;
using UnityEngine;

[Serializable]
public class SoundManager
{
	[NonSerialized]
	public static int BUTTON = 1;
	[NonSerialized]
	public static int START = 2;
	[NonSerialized]
	public static int COIN = 5;
	[NonSerialized]
	public static int DESTRY = 6;
	[NonSerialized]
	public static int RUN = 7;
	[NonSerialized]
	public static int SPEED_RUN = 8;
	[NonSerialized]
	public static int DIDI = 9;
	[NonSerialized]
	public static int SOUND321 = 11;
	
	[NonSerialized]
	public static bool isSoundPlay = true;
	
	//按id存放的音源，0 表示没有声音
	[NonSerialized]
	private static AudioSource[] sources = new AudioSource[12];

	public static void setSource(AudioSource button, AudioSource start, AudioSource select, AudioSource stop, AudioSource coin, AudioSource destry, AudioSource defaultRun, AudioSource speedRun, AudioSource didi, AudioSource collider, AudioSource sound321)
	{
		//回到菜单时换上新的音源，旧的不再保留
		if(sources[BUTTON] != null && sources[BUTTON].gameObject != button.gameObject)
			UnityEngine.Object.Destroy(sources[BUTTON].gameObject);
		
		// Slots 3, 4 and 10 (select, stop and collider) have no id constant here.
		sources = new AudioSource[]{null, button, start, select, stop, coin, destry, defaultRun, speedRun, didi, collider, sound321};
		
		foreach(AudioSource source in sources)
		{
			if(source != null)
				UnityEngine.Object.DontDestroyOnLoad(source.gameObject);
		}
	}
	
	public static void playSound(int id)
	{
		play(id, false);
	}
	
	public static void playBGM(int id)
	{
		play(id, true);
	}
	
	//引擎声：RUN 与 SPEED_RUN 只响一个，0 两个都停
	public static void playEngineSound(int id)
	{
		if(id != RUN && sources[RUN] != null)
			sources[RUN].Stop();
		
		if(id != SPEED_RUN && sources[SPEED_RUN] != null)
			sources[SPEED_RUN].Stop();
		
		// An engine loop that is already running is not restarted.
		if(id != 0 && sources[id] != null && !sources[id].isPlaying)
			play(id, true);
	}
	
	public static void setSoundPlay(bool on)
	{
		isSoundPlay = on;
		
		// Turning sound back on starts nothing.
		if(!on)
		{
			foreach(AudioSource source in sources)
			{
				if(source != null)
					source.Stop();
			}
		}
	}
	
	private static void play(int id, bool loop)
	{
		AudioSource source = sources[id];
		
		if(!isSoundPlay || source == null)
			return;
		
		source.loop = loop;
		source.Play();
	}
}
