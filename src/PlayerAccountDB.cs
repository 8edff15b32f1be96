/*
 * Static facade over Unity PlayerPrefs that holds the player's settings, progress counters,
 * currencies and owned shop roles, plus an in-memory prefab list and thin lookups into
 * LoadGameConfigDB. Each persisted value sits under its own key. Getters reread PlayerPrefs on
 * every access and refresh a private static mirror, and setters write both, so the mirrors are
 * never read back as a cache. GetGameWinOrLose is the exception: it lives only in memory. A few
 * setters add to the stored value instead of replacing it. Owned roles are kept as one
 * comma-separated string that CurrentShopBuyRole parses and BuyShopRole rewrites, and the unlock,
 * price and role lookups build on that list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class PlayerAccountDB
{
	public PlayerAccountDB ()
	{

	}

	//-------------------------------setting-------------------------------------------
	private static int m_SettingSound = 0 ;

	public static int SettingSound
	{
		get{ 
			// Default 1 applies when the key has never been written, so sound starts on for a new
			// install; music and language below use the same default.
			m_SettingSound = PlayerPrefs.GetInt ("SettingSound",1);
			return m_SettingSound;
		}
	}

	public static void SetSettingSound(int v)
	{
		m_SettingSound = v ;
		PlayerPrefs.SetInt ("SettingSound", v);
	}
		
	//--------设置背景音乐------
	private static int m_SettingMusic = 0 ;
	public static int SettingMusic
	{
		get{ 
			m_SettingMusic = PlayerPrefs.GetInt ("SettingMusic",1);
			return m_SettingMusic;
		}
	}
	public static void SetSettingMusic(int v)
	{
		m_SettingMusic = v ;
		PlayerPrefs.SetInt ("SettingMusic", v);
	}

	//--------设置多语言--
	private static int m_SettingLaunguage = 0 ;
	public static int SettingLaunguage
	{
		get{ 
			m_SettingLaunguage = PlayerPrefs.GetInt ("SettingLaunguage",1);
			return m_SettingLaunguage;
		}
	}
	public static void SetSettingLaunguage(int v)
	{
		m_SettingLaunguage = v ;
		PlayerPrefs.SetInt ("SettingLaunguage", v);
	}

	//-------------------------theme-------------------------------------
	private static int m_FirstEnter = 0 ;
	//--first enter Game--
	public static int FirstEnter
	{
		get{ 
			m_FirstEnter = PlayerPrefs.GetInt ("FirstEnter",0);

			return m_FirstEnter;
		}
	}
	public static void SetFirstEnter(int v)
	{
		// v is ignored and 1 is always stored, so this flag can only be raised through this
		// method.
		m_FirstEnter = 1 ;
		PlayerPrefs.SetInt ("FirstEnter", 1);
	}



	private static int m_FirstPlayGame = 0;
	//--first play Game--
	public static int FirstPlayGame
	{
		get{ 
			m_FirstPlayGame = PlayerPrefs.GetInt ("FirstPlayGame",0);
			return m_FirstPlayGame;
		}
	}
	public static void SetFirstPlayGame(int v)
	{
		// Like SetFirstEnter, this stores 1 whatever v is.
		m_FirstPlayGame = 1 ;
		PlayerPrefs.SetInt ("FirstPlayGame", 1);
	}

	//--------选择数据------
	private static int m_CurrentTheme = AppConfig.DefaultGiftThemeID;
	public static int CurrentTheme
	{
		get{ 
			// Falls back to AppConfig.DefaultGiftThemeID when no theme has been saved.
			m_CurrentTheme = PlayerPrefs.GetInt ("CurrentTheme",AppConfig.DefaultGiftThemeID);
			return m_CurrentTheme;
		}
	}
	public static void SetCurrentTheme(int v)
	{
		m_CurrentTheme = v ;
		PlayerPrefs.SetInt ("CurrentTheme", v);
	}

	private static int m_CurrentSelectRoleGUID = 1;
	public static int CurrentSelectRoleGUID
	{
		get{ 
			// The read value is clamped to 1..23, so a stored 30 reads as 23 and a stored 0 reads
			// as 1. The setter stores the raw argument, so out-of-range values stay in PlayerPrefs
			// and are only corrected here.
			m_CurrentSelectRoleGUID = PlayerPrefs.GetInt("GUID",1);
			if(m_CurrentSelectRoleGUID>23){
				m_CurrentSelectRoleGUID = 23;
			}else if(m_CurrentSelectRoleGUID < 1){
				m_CurrentSelectRoleGUID = 1;
			}

			return m_CurrentSelectRoleGUID;
		}
	}
	public static void SetCurrentSelectRoleGUID(int gameRoleID)
	{
		m_CurrentSelectRoleGUID = gameRoleID ;
		PlayerPrefs.SetInt ("GUID", m_CurrentSelectRoleGUID);
	}


	//-------------------------Game-------------------------------------
	//---------Game:WinOrLose
	private static int m_GameWinOrLose = 0 ;
	public static int GetGameWinOrLose
	{
		get{ 
			// Not persisted: this value resets to 0 each time the app starts.
			return m_GameWinOrLose;
		}
	}
	public static void SetGameWinOrLose(int v)
	{
		m_GameWinOrLose = v ;
	}

	//--------Game:赢的次数---
	private static int m_WinCount = 0 ;
	public static int GetWinCount
	{
		get{ 
			m_WinCount = PlayerPrefs.GetInt ("WinCount",0);
			return m_WinCount;
		}
	}
	/// <summary>
	/// v is an increment, not a new total. It is added to the stored count.
	/// </summary>
	public static void SetWinCount(int v)
	{
		// Example: with 4 stored, SetWinCount(1) stores 5.
		m_WinCount = GetWinCount + v ;
		PlayerPrefs.SetInt ("WinCount", m_WinCount);
	}
	//--------Game:任务奖励的钱-----
	private static int m_CurrentTaskAwardCoin = 0 ;
	public static int GetCurrentTaskAwardCoin
	{
		get{ 
			m_CurrentTaskAwardCoin = PlayerPrefs.GetInt ("CurrentTaskAwardCoin",0);
			return m_CurrentTaskAwardCoin;
		}
	}
	public static void SetCurrentTaskAwardCoin(int v)
	{
		m_CurrentTaskAwardCoin = v;
		PlayerPrefs.SetInt ("CurrentTaskAwardCoin", m_CurrentTaskAwardCoin);
	}
	//----------提示次数--
	private static int m_Hint = 0;
	public static int GetHint
	{
		get{ 
			m_Hint = PlayerPrefs.GetInt ("Hint",0);
			return m_Hint;
		}
	}
	public static void SetHint(int v)
	{
		m_Hint = v;
		PlayerPrefs.SetInt ("Hint", v);
	}



	//-------------------------原型管理-------------------------------------
	private static List<GameObject> m_FishPrefabList = new List<GameObject>();

	public static List<GameObject> GetFishPrefabList {
		// Returns the live shared list, so changes a caller makes are seen by every other user.
		// AddFishPrefabList does not check for duplicates.
		get{ 
			return m_FishPrefabList ;
		}
	}
	public static void AddFishPrefabList(GameObject game)
	{
		m_FishPrefabList.Add (game);
	}
	public static void ClearFishPrefabList()
	{
		m_FishPrefabList.Clear ();
	}

	//-------------------------计时器-------------------------------------
	//-------------------------最好时间-------------------------------------
	//---------最长存活时间
	private static int m_BestLongTime = 0 ;
	public static int BestLongTime
	{
		get{ 
			m_BestLongTime = PlayerPrefs.GetInt ("BestLongTime",0);
			return m_BestLongTime;
		}
	}
	public static void SetBestLongTime(int v)
	{
		m_BestLongTime = v ;
		PlayerPrefs.SetInt ("BestLongTime", v);
	}
	//---------本次存活时间
	private static int m_CurrentLongTime = 0 ;
	public static int CurrentLongTime
	{
		get{ 
			m_CurrentLongTime = PlayerPrefs.GetInt ("CurrentLongTime",0);
			return m_CurrentLongTime;
		}
	}
	public static void SetCurrentLongTime(int v)
	{
		m_CurrentLongTime = v ;
		PlayerPrefs.SetInt ("CurrentLongTime", v);
	}



	//-------------------------Task-------------------------------------
	//----------------当前任务总数
	private static int m_CurrentTaskCount = 0;
	public static int CurrentTaskCount
	{
		get{ 
			m_CurrentTaskCount = PlayerPrefs.GetInt ("CurrentTaskCount",0);
			return m_CurrentTaskCount;
		}
	}
	public static void SetCurrentTaskCount(int v)
	{
		m_CurrentTaskCount = v ;
		PlayerPrefs.SetInt ("CurrentTaskCount", v);
	}
	//----------------当前完成任务总数
	private static int m_CurrentTaskFinishCount = 0 ;
	public static int CurrentTaskFinishCount
	{
		get{ 
			m_CurrentTaskFinishCount = PlayerPrefs.GetInt ("CurrentTaskFinishCount",0);
			return m_CurrentTaskFinishCount;
		}
	}
	public static void SetCurrentTaskFinishCount(int v)
	{
		m_CurrentTaskFinishCount = v ;
		PlayerPrefs.SetInt ("CurrentTaskFinishCount", v);
	}
	//----------------当前任务是否完成
	private static int m_CurrentTaskFinish ;
	public static int CurrentTaskFinish
	{
		get{ 
			m_CurrentTaskFinish = PlayerPrefs.GetInt ("CurrentTaskFinish",0);
			return m_CurrentTaskFinish;
		}
	}
	public static void SetCurrentTaskFinish(int v)
	{
		m_CurrentTaskFinish = v ;
		PlayerPrefs.SetInt ("CurrentTaskFinish", v);
	}
	//--------taskCannEW:1充许播放
	private static int m_TaskCannEW = 0 ;
	public static int TaskCannEW
	{
		get{ 
			m_TaskCannEW = PlayerPrefs.GetInt ("TaskCannEW",1);
			return m_TaskCannEW;
		}
	}
	public static void SetTaskCannEW(int v)
	{
		m_TaskCannEW = v ;
		PlayerPrefs.SetInt ("TaskCannEW", v);
	}
	//--------任务ID:
	private static int m_TaskId = 0 ;
	public static int TaskId
	{
		get{ 
			m_TaskId = PlayerPrefs.GetInt ("TaskId",1);
			return m_TaskId;
		}
	}
	public static void SetTaskId(int v)
	{
		m_TaskId = v ;
		PlayerPrefs.SetInt ("TaskId", v);
	}

	//--------level:关卡ID---------
	private static int m_CurrentLevel = 2 ;
	public static int CurrentLevel
	{
		get 
		{ 
			// The field's initial 2 is never returned, because the getter always reads PlayerPrefs
			// with a default of 1.
			m_CurrentLevel = PlayerPrefs.GetInt ("CurrentLevel",1);
			return m_CurrentLevel;
		}
	}
	public static void SetCurrentLevel(int v)
	{
		m_CurrentLevel = v ;
		PlayerPrefs.SetInt ("CurrentLevel", v);
	}


	//------------------CoinBetting任务奖励--
	private static int m_AGetAward = 0 ;
	public static int AGetAward
	{
		get{ 
			m_AGetAward = PlayerPrefs.GetInt ("AGetAward",0);
			return m_AGetAward;
		}
	}
	public static void SetAGetAward(int v)
	{
		m_AGetAward = v ;
		PlayerPrefs.SetInt ("AGetAward", v);
	} 
	//-----------死亡次数--
	private static int m_PlayerDieCount = 0 ;
	public static int PlayerDieCount
	{
		get{ 
			m_PlayerDieCount = PlayerPrefs.GetInt ("PlayerDieCount",0);
			return m_PlayerDieCount;
		}
	}
	/// <summary>
	/// A negative argument resets the count to 0. Otherwise v is added to the stored count and the
	/// sum is stored.
	/// </summary>
	public static void AddPlayerDieCount(int v)
	{
		if(v < 0 ){
			m_PlayerDieCount = 0 ;
		}else{
			m_PlayerDieCount = PlayerDieCount + v ;
		}
		PlayerPrefs.SetInt ("PlayerDieCount", m_PlayerDieCount);
	}
	//---------randomShow
	private static int m_CanShowAlert = 0 ;
	public static int CanShowAlert
	{
		get{ 
			m_CanShowAlert = PlayerPrefs.GetInt ("CanShowAlert",0);
			return m_CanShowAlert;
		}
	}
	public static void SetCanShowAlert(int v)
	{
		m_CanShowAlert = v ;
		PlayerPrefs.SetInt ("CanShowAlert", v);
	}




	//-------------------------MoneyShop-------------------------------------
	//---------CoinCount
	private static int m_CoinCount = 0 ;
	public static int CoinCount
	{
		get{ 
			m_CoinCount = PlayerPrefs.GetInt ("CoinCount",0);
			return m_CoinCount;
		}
	}
	/// <summary>
	/// Adds to the stored balance.
	/// </summary>
	public static void AddCoin(int v)
	{
		// There is no lower bound here, so a negative v reduces the balance without the 0 floor
		// that DownCoin applies.
		m_CoinCount = CoinCount + v ;
		PlayerPrefs.SetInt ("CoinCount", m_CoinCount);
	}
	public static void DownCoin(int v)
	{
		// Subtracts and floors at 0: with a balance of 30, DownCoin(50) stores 0. It never
		// refuses, so code that must block an unaffordable purchase has to compare against
		// CoinCount first.
		m_CoinCount = CoinCount - v ;
		if(m_CoinCount<0){
			m_CoinCount = 0 ;
		}
		PlayerPrefs.SetInt ("CoinCount", m_CoinCount);
	}

	private static int m_SpecailCoin = 0;
	public static int SpecailCoin
	{
		get{ 
			m_SpecailCoin = PlayerPrefs.GetInt ("SpecailCoin",0);
			return m_SpecailCoin;
		}
	}
	public static void AddSpecail(int v)
	{
		// Same add and floored-subtract pattern as coins, kept under its own key.
		m_SpecailCoin = SpecailCoin + v ;
		PlayerPrefs.SetInt ("SpecailCoin", m_SpecailCoin);
	}
	public static void DownSpecail(int v)
	{
		m_SpecailCoin = SpecailCoin - v ;
		if(m_SpecailCoin<0){
			m_SpecailCoin = 0 ;
		}
		PlayerPrefs.SetInt ("SpecailCoin", m_SpecailCoin);
	}


	//------ThemeInfo



	//------Get

	public static ThemeInfo GetThemeInfo()
	{
		// Reads the theme ID from PlayerPrefs on each call, so the result follows the last
		// SetCurrentTheme.
		return LoadGameConfigDB.Instance.GetThemeInfo (  CurrentTheme );
	}
	public static ThemeInfo GetThemeInfoByID(int id)
	{
		return LoadGameConfigDB.Instance.GetThemeInfo (  id );
	}
	public static GameUIDataTable GetUIConfig()
	{
		// Relies on LoadGameConfigDB.Instance being set; unlike the role lookups further down,
		// these UI getters do not check it for null.
		return LoadGameConfigDB.Instance.m_GameUIDataTable ;
	}
	public static Color GetButtonOnDownColor()
	{
		return LoadGameConfigDB.Instance.m_GameUIDataTable.ButtonOnDown;
	}
	public static Color GetShopLockMaskColor()
	{
		return LoadGameConfigDB.Instance.m_GameUIDataTable.ShopLockMaskColor;
	}
	public static int GetRoleLowestPrice()
	{
		// Returns 10000 when every shop role is already owned. Otherwise it returns the price of
		// the first unowned role in the order GetShopRoleAll yields them, not a minimum taken over
		// the list.
		int price = 10000;
		List<ShopBuyRoleInfo> list = PlayerAccountDB.GetRoleList_DidNotBuy ();
		if(list.Count>0){
			price = list [0].Price;
		}
		return price;
	}
	private static List<ShopBuyRoleInfo> GetRoleList_DidNotBuy()
	{
		List<ShopBuyRoleInfo> list = new List<ShopBuyRoleInfo> ();
		// Owned IDs; any role whose ID appears here is skipped, leaving only the roles not yet
		// bought.
		List<int> lockIDList = PlayerAccountDB.GetShopRoleUnlockList();
		List<ShopBuyRoleInfo> allList = LoadGameConfigDB.Instance.GetShopRoleAll();
		for(int i=0;i < allList.Count;i++)
		{
			ShopBuyRoleInfo itemInfo = allList[i];
			if(lockIDList.Contains(itemInfo.ID)){
				continue;
			}
			list.Add (itemInfo);
		}
		return list ;
	}

	public static List<int> GetShopRoleUnlockList()
	{
		// The getter already appends the default gift role, so the check below adds nothing while
		// that holds.
		List<int> list = PlayerAccountDB.CurrentShopBuyRole;

		if(!list.Contains(AppConfig.DefaultGiftRoleID))
		{
			list.Add(AppConfig.DefaultGiftRoleID);
		}

		int id = AppConfig.DefaultGiftRoleID ;
		// A count of 1 means only the default role is owned. In that case the role is written back
		// as bought and saved as the role in use, so each such call resets the in-use role to the
		// default.
		if(list.Count == 1 ){
			PlayerAccountDB.BuyShopRole(id);
			PlayerAccountDB.SaveCurrentUseRoleID (id);
		}
		return list ;
	}

	public static List<int> CurrentShopBuyRole{
		get{ 
			List<int> list = new List<int> ();
			// When nothing is saved, the default is the gift role ID followed by a comma, the same
			// format BuyShopRole writes.
			string save = PlayerPrefs.GetString ("CurrentShopBuyRole",AppConfig.DefaultGiftRoleID+",") ;
			// A saved string with no comma is ignored entirely and yields only the default role.
			if(save.Contains(",")){
				string[] spl =  save.Split(',');
				if(spl.Length >0){
					for(int i=0; i < spl.Length ;i++)
					{
						string txt = spl[i];
						// Empty pieces, such as the one after the trailing comma, are skipped. For
						// a non-numeric piece, int.TryParse leaves v at 0, so that piece becomes
						// ID 0.
						if(!string.IsNullOrEmpty(txt) )
						{
							int v = 0 ;
							int.TryParse(txt,out v );
							// Duplicates are dropped and first-seen order is kept.
							if(!list.Contains(v))
							{
									list.Add(v);
							}
						}
					}
				}
			}

			if(!list.Contains(AppConfig.DefaultGiftRoleID) ){
				list.Add (AppConfig.DefaultGiftRoleID);
			}
			return list;
		}
	}
	public static void BuyShopRole(int roleID)
	{
		List<int> list= CurrentShopBuyRole ;
		// The whole string is rebuilt from the parsed list, which normalizes it on every purchase:
		// "1,5," plus roleID 7 becomes "1,5,7,". Buying a role already owned rewrites the same
		// set.
		if(!list.Contains(roleID)){
			list.Add (roleID);
		}

		StringBuilder sb = new StringBuilder ();
		for(int i=0;i<list.Count;i++){
			sb.Append (list[i]);
			sb.Append(",");
		}
		PlayerPrefs.SetString("CurrentShopBuyRole",sb.ToString());
	}
	public static bool IsEverBought(int roleID)
	{
		// Parses the saved string again on every call.
		return CurrentShopBuyRole.Contains(roleID);
	}


	public static int CurrentUseRoleID{
		get{ 
			// Defaults to 1 when unsaved, independently of AppConfig.DefaultGiftRoleID.
			return PlayerPrefs.GetInt ("CurrentUseRoleID", 1);
		}
	}
	public static void SaveCurrentUseRoleID(int id)
	{
		PlayerPrefs.SetInt ("CurrentUseRoleID", id);
	}
	public static ShopBuyRoleInfo GetCurrentUseRoleInfo()
	{
		ShopBuyRoleInfo itemInfo = new ShopBuyRoleInfo();
		// When the config singleton is absent, a default-constructed ShopBuyRoleInfo is returned
		// instead of a looked-up one.
		if (LoadGameConfigDB.Instance != null) {
			itemInfo = LoadGameConfigDB.Instance.GetShopBuyRoleInfo (CurrentUseRoleID);
		}
		return itemInfo;
	}
	public static ShopBuyRoleInfo GetRoleInfo(int id)
	{
		ShopBuyRoleInfo itemInfo = new ShopBuyRoleInfo();
		if (LoadGameConfigDB.Instance != null) {
			itemInfo = LoadGameConfigDB.Instance.GetShopBuyRoleInfo (id);
		}
		return itemInfo;
	}

}
