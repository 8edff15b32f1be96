/*
 * Calls the player-data classes, the level-time tables, the time gates and the event hub as the
 * game's panels do, and checks what comes back. Several tests write PlayerPrefs keys directly to
 * play the part of data from an earlier run, then check how the classes read them. All saved
 * values live in the stub's PlayerPrefs file, which the constructor empties before each test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

/// <summary>The player data and the event hub, through their public calls as the game's panels make them.</summary>
public class DataTests
{
	/// <summary>
	/// xUnit makes a new instance for every test, so this wipe runs before each one and no test
	/// sees keys another left behind.
	/// </summary>
	public DataTests()
	{
		PlayerPrefs.DeleteAll();
	}

	[Fact]
	public void ElementConfigRowStandsOnTheElementAndANullRowChangesNothing()
	{
		GameObject go = new GameObject("Element");
		GameElement element = go.AddComponent<GameElement>();
		GameElementDataTableInfo row = new GameElementDataTableInfo
		{
			elementType = GameElementType.HoriPower, Scale = 50, DisTenceFollow = 8, MoveSpeed = 2.5f, LimitCount = 3,
			FirstShowTime = 4, IntervalTime = 5, WaveNumber = 6, GayIntervalTime = 7
		};
		GameElementInfo info = new GameElementInfo();
		info.SetPropertyInfo(row, element);
		// The null row comes second, so the nine copied values surviving it show that a null row
		// is ignored rather than clearing the fields.
		info.SetPropertyInfo(null, element);

		Assert.Equal(new object[] { GameElementType.HoriPower, 50, 8, 2.5f, 3, 4, 5, 6, 7 }, new object[] {
			element.elementType, element.Scale, element.DisTenceFollow, element.MoveSpeed, element.LimitCount,
			element.FirstShowTime, element.IntervalTime, element.WaveNumber, element.GayIntervalTime });
	}

	[Fact]
	public void WalletAddsAndSpendsButNeverGoesBelowZero()
	{
		Assert.Equal(0, PlayerAccountDB.CoinCount);
		PlayerPrefs.SetInt("CoinCount", 40);				// saved by an earlier run and not read since
		// AddCoin adds to the stored count read at call time: 40 plus 30 gives 70, not 30.
		PlayerAccountDB.AddCoin(30);
		Assert.Equal(70, PlayerAccountDB.CoinCount);
		PlayerPrefs.SetInt("CoinCount", 30);
		PlayerAccountDB.DownCoin(10);
		Assert.Equal(20, PlayerAccountDB.CoinCount);
		// Spending more than is held stops at zero: 20 minus 50 gives 0, and the special coins
		// below do the same, 3 minus 9 giving 0.
		PlayerAccountDB.DownCoin(50);
		Assert.Equal(0, PlayerAccountDB.CoinCount);

		Assert.Equal(0, PlayerAccountDB.SpecailCoin);
		PlayerPrefs.SetInt("SpecailCoin", 4);
		PlayerAccountDB.AddSpecail(5);
		Assert.Equal(9, PlayerAccountDB.SpecailCoin);
		PlayerPrefs.SetInt("SpecailCoin", 5);
		PlayerAccountDB.DownSpecail(2);
		Assert.Equal(3, PlayerAccountDB.SpecailCoin);
		PlayerAccountDB.DownSpecail(9);
		Assert.Equal(0, PlayerAccountDB.SpecailCoin);
	}

	[Fact]
	public void ShopRolesAreSavedAndPricedAndRowsComeFromTheShippedTable()
	{
		// Building the scene creates LoadGameConfigDB.Instance, whose tables the role, theme and
		// UI asserts below compare against.
		Level_01.Start();
		Assert.Equal(new[] { 4 }, PlayerAccountDB.GetShopRoleUnlockList());
		Assert.Equal(200, PlayerAccountDB.GetRoleLowestPrice());
		// A second purchase of role 2 adds nothing, so the saved list reads 4,2, with a comma
		// after each id.
		PlayerAccountDB.BuyShopRole(2);
		PlayerAccountDB.BuyShopRole(2);
		Assert.Equal("4,2,", PlayerPrefs.GetString("CurrentShopBuyRole"));
		Assert.True(PlayerAccountDB.IsEverBought(2));
		Assert.False(PlayerAccountDB.IsEverBought(3));
		// Once roles 1 to 6 are all owned, the lowest price read becomes 10000.
		foreach (int id in new[] { 1, 3, 5, 6 })
		{
			PlayerAccountDB.BuyShopRole(id);
		}
		Assert.Equal(10000, PlayerAccountDB.GetRoleLowestPrice());

		// With nothing saved, role 4 is in use and the theme is the one named 冬天; SetCurrentTheme
		// then changes what GetThemeInfo returns.
		Assert.Equal(4, PlayerAccountDB.GetCurrentUseRoleInfo().ID);
		Assert.Equal(AppConfig.BuyRolePrice, PlayerAccountDB.GetRoleInfo(5).Price);
		Assert.Equal("冬天", PlayerAccountDB.GetThemeInfo().Name);
		PlayerAccountDB.SetCurrentTheme(2);
		Assert.Equal(2, PlayerAccountDB.GetThemeInfo().ID);
		Assert.Equal("秋天", PlayerAccountDB.GetThemeInfoByID(3).Name);
		Assert.Same(LoadGameConfigDB.Instance.m_GameUIDataTable, PlayerAccountDB.GetUIConfig());
		Assert.Equal(Color.gray, PlayerAccountDB.GetButtonOnDownColor());
		Assert.Equal(Color.gray, PlayerAccountDB.GetShopLockMaskColor());
	}

	[Fact]
	public void OwnedRolesListSkipsBadPiecesAndAlwaysHoldsTheGiftRole()
	{
		PlayerPrefs.SetString("CurrentShopBuyRole", "2,x,2,,5,");
		// Worked from the asserts: x reads as 0, the repeated 2 and the empty piece add nothing
		// new, and the missing gift role 4 is appended; a lone 3 with no comma after it gives only
		// 4.
		Assert.Equal(new[] { 2, 0, 5, 4 }, PlayerAccountDB.CurrentShopBuyRole);
		PlayerPrefs.SetString("CurrentShopBuyRole", "3");
		Assert.Equal(new[] { 4 }, PlayerAccountDB.CurrentShopBuyRole);

		// Role 2 is owned here, so refreshing the unlock list leaves it as the role in use.
		PlayerPrefs.SetString("CurrentShopBuyRole", "2,4,");
		PlayerAccountDB.SaveCurrentUseRoleID(2);
		PlayerAccountDB.GetShopRoleUnlockList();
		Assert.Equal(2, PlayerAccountDB.CurrentUseRoleID);
	}

	[Fact]
	public void ProgressAndStatisticsAreSavedAndKeepTheirRules()
	{
		// Each pair is a setter that replaces the stored value, checked below by setting 2, then
		// 7, and reading 7.
		var overwritten = new (Action<int> set, Func<int> get)[]
		{
			(PlayerAccountDB.SetSettingSound, () => PlayerAccountDB.SettingSound),
			(PlayerAccountDB.SetSettingMusic, () => PlayerAccountDB.SettingMusic),
			(PlayerAccountDB.SetSettingLaunguage, () => PlayerAccountDB.SettingLaunguage),
			(PlayerAccountDB.SetCurrentTheme, () => PlayerAccountDB.CurrentTheme),
			(PlayerAccountDB.SetCurrentTaskAwardCoin, () => PlayerAccountDB.GetCurrentTaskAwardCoin),
			(PlayerAccountDB.SetHint, () => PlayerAccountDB.GetHint),
			(PlayerAccountDB.SetBestLongTime, () => PlayerAccountDB.BestLongTime),
			(PlayerAccountDB.SetCurrentLongTime, () => PlayerAccountDB.CurrentLongTime),
			(PlayerAccountDB.SetCurrentTaskCount, () => PlayerAccountDB.CurrentTaskCount),
			(PlayerAccountDB.SetCurrentTaskFinishCount, () => PlayerAccountDB.CurrentTaskFinishCount),
			(PlayerAccountDB.SetCurrentTaskFinish, () => PlayerAccountDB.CurrentTaskFinish),
			(PlayerAccountDB.SetTaskCannEW, () => PlayerAccountDB.TaskCannEW),
			(PlayerAccountDB.SetTaskId, () => PlayerAccountDB.TaskId),
			(PlayerAccountDB.SetCurrentLevel, () => PlayerAccountDB.CurrentLevel),
			(PlayerAccountDB.SetAGetAward, () => PlayerAccountDB.AGetAward),
			(PlayerAccountDB.SetCanShowAlert, () => PlayerAccountDB.CanShowAlert),
			(PlayerAccountDB.SetCurrentSelectRoleGUID, () => PlayerAccountDB.CurrentSelectRoleGUID),
			(TaskBarDB.SetAllLifeTime, () => TaskBarDB.GetAllLifeTime),
			(TaskBarDB.SetAllCoin, () => TaskBarDB.GetAllCoin),
			(TaskBarDB.SetAllSpecailCoin, () => TaskBarDB.GetAllSpecailCoin),
			(TaskBarDB.SetAllEatSmall, () => TaskBarDB.GetAllEatSmall),
			(TaskFinishDB.SetDowmPathCount, () => TaskFinishDB.GetDownPath),
			(TaskFinishDB.SetDowmSuZiCount, () => TaskFinishDB.GetDownSuZi),
			(TaskFinishDB.SetRankList, () => TaskFinishDB.GetRankList),
		};
		// Each pair adds its argument to the stored total: 2 then 3 reads 5.
		var added = new (Action<int> add, Func<int> get)[]
		{
			(PlayerAccountDB.SetWinCount, () => PlayerAccountDB.GetWinCount),
			(PlayerAccountDB.AddPlayerDieCount, () => PlayerAccountDB.PlayerDieCount),
			(TaskFinishDB.SetAllLongTime, () => TaskFinishDB.GetAllLongTime),
			(TaskFinishDB.SetTaskFinishCount, () => TaskFinishDB.GetTaskFinishCount),
			(TaskFinishDB.SetLookAdCount, () => TaskFinishDB.GetLookAdCount),
			(TaskFinishDB.SetEscape, () => TaskFinishDB.GetEscape),
			(TaskFinishDB.SetShareGame, () => TaskFinishDB.GetShareGame),
			(TaskFinishDB.SetCommentOurGame, () => TaskFinishDB.GetCommentOurGame),
		};
		// Defaults before anything is saved: most read 1, the theme 4 and the rank list 9999.
		Assert.Equal(new[] { 1, 1, 1, 4, 1, 1, 1, 9999 }, new[] { PlayerAccountDB.SettingSound, PlayerAccountDB.SettingMusic,
			PlayerAccountDB.SettingLaunguage, PlayerAccountDB.CurrentTheme, PlayerAccountDB.TaskCannEW, PlayerAccountDB.TaskId,
			PlayerAccountDB.CurrentLevel, TaskFinishDB.GetRankList });
		foreach (var value in overwritten)
		{
			value.set(2);
			value.set(7);
			Assert.Equal(7, value.get());
		}
		foreach (var value in added)
		{
			Assert.Equal(0, value.get());
			value.add(2);
			value.add(3);
			Assert.Equal(5, value.get());
			PlayerPrefs.DeleteAll();					// the total the next add starts from is the stored one
			value.add(4);
			Assert.Equal(4, value.get());
		}

		// Setting either first-time flag to 0 still reads back 1.
		PlayerAccountDB.SetFirstEnter(0);
		PlayerAccountDB.SetFirstPlayGame(0);
		Assert.Equal(1, PlayerAccountDB.FirstEnter);
		Assert.Equal(1, PlayerAccountDB.FirstPlayGame);
		// Lower bounds: adding minus 1 leaves the die count at 0 and a coin total set to minus 5
		// reads 0; the selected role id is kept within 1 to 23, so 30 gives 23 and 0 gives 1.
		PlayerAccountDB.AddPlayerDieCount(-1);
		Assert.Equal(0, PlayerAccountDB.PlayerDieCount);
		TaskBarDB.SetAllCoin(-5);
		Assert.Equal(0, TaskBarDB.GetAllCoin);
		PlayerAccountDB.SetCurrentSelectRoleGUID(30);
		Assert.Equal(23, PlayerAccountDB.CurrentSelectRoleGUID);
		PlayerAccountDB.SetCurrentSelectRoleGUID(0);
		Assert.Equal(1, PlayerAccountDB.CurrentSelectRoleGUID);

		// The win-or-lose value still reads 1 after PlayerPrefs is wiped, so it is not read back
		// from there, while the hint falls back to 0.
		PlayerAccountDB.SetGameWinOrLose(1);
		PlayerPrefs.DeleteAll();
		Assert.Equal(1, PlayerAccountDB.GetGameWinOrLose);
		Assert.Equal(0, PlayerAccountDB.GetHint);
	}

	[Fact]
	public void LevelTimesAreReadBackByLevelAndTheTwoTablesStayApart()
	{
		// With nothing saved, the best-time table holds 40 entries, each 100000.
		Dictionary<int, int> times = PlayerLevelTimeDB.Instance.GetDict();
		Assert.Equal(40, times.Count);
		Assert.All(times.Values, t => Assert.Equal(100000, t));
		times[2] = 60;
		times[40] = 90;
		// SaveTime returns the dictionary it saved, and a save to one table leaves the other at
		// 100000.
		Assert.Equal(60, PlayerLevelTimeDB.Instance.SaveTime(times)[2]);
		Assert.Equal(90, PlayerLevelTimeDB.Instance.GetDict()[40]);
		Assert.Equal(100000, PlayerLevelCurrentTimeDB.Instance.GetDict()[2]);

		Dictionary<int, int> current = PlayerLevelCurrentTimeDB.Instance.GetDict();
		current[1] = 30;
		PlayerLevelCurrentTimeDB.Instance.SaveTime(current);
		Assert.Equal(30, PlayerLevelCurrentTimeDB.Instance.GetDict()[1]);
		Assert.Equal(100000, PlayerLevelTimeDB.Instance.GetDict()[1]);

		PlayerLevelTimeDB.Instance.ClearAll();
		Assert.Equal(100000, PlayerLevelTimeDB.Instance.GetDict()[2]);
		Assert.Equal(30, PlayerLevelCurrentTimeDB.Instance.GetDict()[1]);
		PlayerLevelCurrentTimeDB.Instance.ClearAll();
		Assert.Equal(100000, PlayerLevelCurrentTimeDB.Instance.GetDict()[1]);
	}

	[Fact]
	public void LevelTimesParseBadPiecesAsZeroAndIgnoreAllPastForty()
	{
		// The string holds 42 pieces, 5, x and forty 7s: level 1 gets 5, level 2 gets 0 from x,
		// levels 3 to 40 take the first 38 sevens, and the count of 40 shows the two left over are
		// dropped.
		PlayerPrefs.SetString(PlayerLevelTimeDB.levelTimeKey, "5,x," + string.Concat(Enumerable.Repeat("7,", 40)));
		Dictionary<int, int> times = PlayerLevelTimeDB.Instance.GetDict();
		Assert.Equal(40, times.Count);
		Assert.Equal(new[] { 5, 0, 7 }, new[] { times[1], times[2], times[40] });
	}

	[Fact]
	public void TimeGatesCountDownTheCooldownAndAskForACommentOnceADay()
	{
		// Nothing saved gives no cooldown, the ad gate open (1) and the comment prompt due.
		PlayerTimeCtrl time = PlayerTimeCtrl.Instace;
		Assert.Equal(0, time.GetTaskFlashdown());
		Assert.Equal(1, time.IsCanOpenAD_OneHour());
		time.SaveTaskFinishTime();
		// Two seconds of slack allow for the clock moving between the save and the read.
		Assert.InRange(time.GetTaskFlashdown(), AppConfig.TaskFlashTotalSeconds - 2, AppConfig.TaskFlashTotalSeconds);
		Assert.Equal(0, time.IsCanOpenAD_OneHour());
		time.SavaEmpty();
		Assert.Equal(0, time.GetTaskFlashdown());
		Assert.Equal(1, time.IsCanOpenAD_OneHour());

		Assert.Equal(1, time.GetCommentDate());
		time.SaveConmentDate();
		Assert.Equal(0, time.GetCommentDate());
	}

	[Fact]
	public void TimeGatesOpenOnceTheTimeIsUpAndOnAnotherDay()
	{
		// A start time written as DateTime.ToString text, five seconds past the full cooldown,
		// gives a count of 0 and an open gate.
		PlayerPrefs.SetString(PlayerTimeCtrl.SaveKey, DateTime.Now.AddSeconds(-AppConfig.TaskFlashTotalSeconds - 5).ToString());
		Assert.Equal(0, PlayerTimeCtrl.Instace.GetTaskFlashdown());
		Assert.Equal(1, PlayerTimeCtrl.Instace.IsCanOpenAD_OneHour());
		// A saved date of yesterday makes the comment prompt due again.
		PlayerPrefs.SetString("Today", DateTime.Now.AddDays(-1).ToString());
		Assert.Equal(1, PlayerTimeCtrl.Instace.GetCommentDate());
	}

	[Fact]
	public void EventHubHandsEachPayloadToItsListenersAtOnce()
	{
		// Each listener records its payload in one shared list, so the order heard shows each send
		// reaching its listener before the next send starts.
		List<object> heard = new List<object>();
		// The listeners are kept in variables so the finally block can remove the same delegates.
		UnityAction<SystemCommonEventParameterInfo> log = p => heard.Add(p.GameLog);
		UnityAction<EventFightInfo> fight = p => heard.Add(p.EggID);
		UnityAction<UIParameterInfo> ui = p => heard.Add(p.ButtonCMD);
		UnityAction<OpenCloseSettign> setting = p => heard.Add(p);
		UnityAction<ShowResult> ad = p => heard.Add(p);
		SystemCommonEvent hub = SystemCommonEvent.Instance;
		hub.UEvent_GameLog.AddListener(log);
		hub.GameFightUnityEvent.AddListener(fight);
		hub.GameUIEvent.AddListener(ui);
		hub.UpdateUILanguageEvent.AddListener(setting);
		hub.GameUnityADEvent.AddListener(ad);
		try
		{
			SendCommonEvent.Instance.SendEvent_GameLog("hello");
			SendCommonEvent.Instance.SendEvent_GameFight(new EventFightInfo { EggID = 3 });
			SendCommonEvent.Instance.Send_GameUIEvent(new UIParameterInfo { ButtonCMD = 2 });
			SendCommonEvent.Instance.Send_UpdateUILanguageEvent(OpenCloseSettign.Sound);
			SendCommonEvent.Instance.SendEvent_AD(ShowResult.Failed);
			Assert.Equal(new object[] { "hello", 3, 2, OpenCloseSettign.Sound, ShowResult.Failed }, heard);
		}
		finally
		{
			// Removed whatever the asserts do, so no listener added here stays on the hub after
			// this test.
			hub.UEvent_GameLog.RemoveListener(log);
			hub.GameFightUnityEvent.RemoveListener(fight);
			hub.GameUIEvent.RemoveListener(ui);
			hub.UpdateUILanguageEvent.RemoveListener(setting);
			hub.GameUnityADEvent.RemoveListener(ad);
		}
	}
}
