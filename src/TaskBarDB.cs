/*
 * Stores four running totals in PlayerPrefs, each under its own key with a default of 0. Setters
 * replace the stored value rather than adding to it, and they clamp a negative argument to 0, so
 * SetAllCoin(-5) stores 0. Getters reread PlayerPrefs on each access and refresh a private static
 * mirror.
 */
using UnityEngine;

public class TaskBarDB
{
	public TaskBarDB()
	{
		
	}
	//-----------生命时长
	private static int m_AllLifeTime = 0 ;
	public static int GetAllLifeTime
	{
		get{ 
			m_AllLifeTime = PlayerPrefs.GetInt ("AllLifeTime",0);
			return m_AllLifeTime;
		}
	}
	public static void SetAllLifeTime(int v)
	{
		// Callers pass the new total; to add time, read GetAllLifeTime first and pass the sum.
		if(v<0 ){
			m_AllLifeTime = 0 ;
		}else{
			m_AllLifeTime = v ;
		}
		PlayerPrefs.SetInt ("AllLifeTime", m_AllLifeTime);
	}

	//------获得金币
	private static int m_AllCoin = 0 ;
	public static int GetAllCoin
	{
		get{ 
			m_AllCoin = PlayerPrefs.GetInt ("AllCoin",0);
			return m_AllCoin;
		}
	}
	public static void SetAllCoin(int v)
	{
		if(v<0 ){
			m_AllCoin = 0 ;
		}else{
			m_AllCoin = v ;
		}
		PlayerPrefs.SetInt ("AllCoin", m_AllCoin);
	}
	//------获得钻石
	private static int m_AllSpecailCoin = 0 ;
	public static int GetAllSpecailCoin
	{
		get{ 
			m_AllSpecailCoin = PlayerPrefs.GetInt ("AllSpecailCoin",0);
			return m_AllSpecailCoin;
		}
	}
	public static void SetAllSpecailCoin(int v)
	{
		if(v<0 ){
			m_AllSpecailCoin = 0 ;
		}else{
			m_AllSpecailCoin = v ;
		}
		PlayerPrefs.SetInt ("AllSpecailCoin", m_AllSpecailCoin);
	}

	//------吃掉领粮的次数
	private static int m_AllEatSmall = 0 ;
	public static int GetAllEatSmall
	{
		get{ 
			m_AllEatSmall = PlayerPrefs.GetInt ("AllEatSmall",0);
			return m_AllEatSmall;
		}
	}
	public static void SetAllEatSmall(int v)
	{
		if(v<0 ){
			m_AllEatSmall = 0 ;
		}else{
			m_AllEatSmall = v ;
		}
		PlayerPrefs.SetInt ("AllEatSmall", m_AllEatSmall);
	}







}
