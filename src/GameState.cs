/*
 * Holds one static game state shared by every script: the setters switch it and the is methods
 * test it. Until a setter runs, state is init, the enum's first value. Being static, it keeps its
 * value across scene loads.
 */
using UnityEngine;

public class GameState : MonoBehaviour {

	public static Val state;
	public enum Val {init, playing, paused, over}
	
	public static void Play()
	{
		state = Val.playing;
	}
	public static void Pause()
	{
		state = Val.paused;
	}
	public static void Over()
	{
		state = Val.over;
	}
	public static bool isPlaying()
	{
		if(state == Val.playing)
		{
			return true;
		}
		return false;
	}
	public static void Init()
	{
		state = Val.init;
	}
	public static bool isInit()
	{
		if(state == Val.init)
		{
			return true;
		}
		return false;
	}
	public static bool isPaused()
	{
		if(state == Val.paused)
		{
			return true;
		}
		return false;
	}
	public static bool isOver()
	{
		if(state == Val.over)
		{
			return true;
		}
		return false;
	}
}
