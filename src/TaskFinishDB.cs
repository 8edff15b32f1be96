/*
 * Persists counters in PlayerPrefs under one key each, behind static getters that reread the
 * stored value and setters that write it back. Two kinds of setter are mixed here. The DownPath,
 * DownSuZi and RankList setters replace the value, while the remaining ones add v to the stored
 * count, so callers pass an increment such as 1. No setter clamps, so a negative v lowers or
 * replaces the count exactly as given.
 */
using UnityEngine;

public class TaskFinishDB
{
	public TaskFinishDB()
	{

	}
	//----------下路金币
	private static int m_DownPath = 0 ;
	public static int GetDownPath
	{
		get{ 
			m_DownPath = PlayerPrefs.GetInt ("DownPath",0);
			return m_DownPath;
		}
	}
	public static void SetDowmPathCount(int v)
	{
		// Stores v as the new value; this setter does not add to the old one.
		m_DownPath = v ;
		PlayerPrefs.SetInt ("DownPath", v);
	}
	//----------下路金币
	private static int m_DownSuZi = 0 ;
	public static int GetDownSuZi
	{
		get{ 
			m_DownSuZi = PlayerPrefs.GetInt ("DownSuZi",0);
			return m_DownSuZi;
		}
	}
	public static void SetDowmSuZiCount(int v)
	{
		m_DownSuZi = v ;
		PlayerPrefs.SetInt ("DownSuZi", v);
	}


	//------刷新排行榜的次数-
	private static int m_RankList = 0 ;
	public static int GetRankList
	{
		get{ 
			// Unlike the other counters, this one reads as 9999 until it is first written.
			m_RankList = PlayerPrefs.GetInt ("RankList",9999);
			return m_RankList;
		}
	}
	public static void SetRankList(int v)
	{
		m_RankList = v ;
		PlayerPrefs.SetInt ("RankList", v);
	}
	//-------所有生命的时间--
	private static int m_AllLongTime = 0 ;
	public static int GetAllLongTime
	{
		get{ 
			m_AllLongTime = PlayerPrefs.GetInt ("AllLongTime",0);
			return m_AllLongTime;
		}
	}
	/// <summary>
	/// v is added to the stored total.
	/// </summary>
	public static void SetAllLongTime(int v)
	{
		// Example: with 120 stored, SetAllLongTime(30) stores 150.
		m_AllLongTime = GetAllLongTime + v ;
		PlayerPrefs.SetInt ("AllLongTime", m_AllLongTime);
	}

	//---------所有完成任务的次数--(所有任务清零也无法重置次数
	private static int m_TaskFinishCount = 0 ;
	public static int GetTaskFinishCount
	{
		get{ 
			m_TaskFinishCount = PlayerPrefs.GetInt ("TaskFinishCount",0);
			return m_TaskFinishCount;
		}
	}
	public static void SetTaskFinishCount(int v)
	{
		// Example: with 2 stored, SetTaskFinishCount(1) stores 3; passing the new total instead
		// would count it twice.
		m_TaskFinishCount = GetTaskFinishCount + v ;
		PlayerPrefs.SetInt ("TaskFinishCount", m_TaskFinishCount);
	}


	//--------看广告的次数-
	private static int m_LookAdCount = 0 ;
	public static int GetLookAdCount
	{
		get{ 
			m_LookAdCount = PlayerPrefs.GetInt ("LookAdCount",0);
			return m_LookAdCount;
		}
	}
	public static void SetLookAdCount(int v)
	{
		// Same additive pattern as TaskFinishCount; calling it with 0 just rewrites the stored
		// value.
		m_LookAdCount = GetLookAdCount + v ;
		PlayerPrefs.SetInt ("LookAdCount", m_LookAdCount);
	}

	//-------看广告摆脱追杀的次数--
	private static int m_Escape = 0 ;
	public static int GetEscape
	{
		get{ 
			m_Escape = PlayerPrefs.GetInt ("Escape",0);
			return m_Escape;
		}
	}
	public static void SetEscape(int v)
	{
		m_Escape = GetEscape + v ;
		PlayerPrefs.SetInt ("Escape", m_Escape);
	}

	//--------分享的次数-
	private static int m_ShareGame = 0 ;
	public static int GetShareGame
	{
		get{ 
			m_ShareGame = PlayerPrefs.GetInt ("ShareGame",0);
			return m_ShareGame;
		}
	}
	public static void SetShareGame(int v)
	{
		// Additive, like the ad and escape counters above.
		m_ShareGame = GetShareGame + v ;
		PlayerPrefs.SetInt ("ShareGame", m_ShareGame);
	}

	//---------评论的次数--
	private static int m_CommentOurGame = 0 ;
	public static int GetCommentOurGame
	{
		get{ 
			m_CommentOurGame = PlayerPrefs.GetInt ("CommentOurGame",0);
			return m_CommentOurGame;
		}
	}
	public static void SetCommentOurGame(int v)
	{
		m_CommentOurGame = GetCommentOurGame + v ;
		PlayerPrefs.SetInt ("CommentOurGame", m_CommentOurGame);
	}





}
