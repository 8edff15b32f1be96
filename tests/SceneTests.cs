/*
 * Drives the Level_01 scene through xunit tests. The constructor clears saved data and starts the
 * level, and each test then steps frames, sends UI commands or debug keys, and asserts on
 * positions, saved PlayerPrefs values, audio source states and console output. Helpers find
 * objects by name, filter GameElement components by type, advance frames at the level's fixed
 * FrameTime, and capture Console output while restoring the earlier writer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

// PlayerPrefs, the event hub and the singletons are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The scene, run as the example runs Level_01 on the stand-in engine.</summary>
public class SceneTests
{
	public SceneTests()
	{
		// Clearing PlayerPrefs before starting makes saved coins, settings, themes and roles begin
		// empty, so each test sees a first-run scene rather than what an earlier test saved.
		PlayerPrefs.DeleteAll();
		Level_01.Start();
	}

	/// <summary>
	/// First throws when no object has that name, so a destroyed or renamed object fails the test
	/// here; with duplicate names the earliest in Engine.Objects wins.
	/// </summary>
	static GameObject Find(string name) => Engine.Objects.First(go => go.name == name);

	/// <summary>
	/// Objects without a GameElement are dropped before the type check, and the array is a snapshot
	/// that later spawns or removals do not change.
	/// </summary>
	static GameElement[] Elements(GameElementType type) =>
		Engine.Objects.Select(go => go.GetComponent<GameElement>()).Where(e => e != null && e.elementType == type).ToArray();

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			// Every frame advances by the same FrameTime, so tests expect MoveSpeed * FrameTime of
			// movement per frame.
			Engine.Frame(Level_01.FrameTime);
		}
	}

	static void Button(int cmd) => SendCommonEvent.Instance.Send_GameUIEvent(new UIParameterInfo { ButtonCMD = cmd });

	static string Output(Action action)
	{
		// Restoring the saved writer in finally keeps later output going to the real console even
		// when the action throws.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	static AudioSource Music => Find("Audio").GetComponent<HandleSystemCommonEvent>().AudioSourceMusic;
	static AudioSource Sound => Find("Audio").GetComponent<HandleSystemCommonEvent>().AudioSourceSound;

	[Fact]
	public void SceneStartLoadsTablesAppliesSavedSettingsAndGivesTheGiftRole()
	{
		PlayerAccountDB.SetSettingMusic(0);
		Assert.Equal(0, PlayerAccountDB.CoinCount);
		PlayerAccountDB.AddCoin(7);
		// This second Start reads the music setting and coin saved just above, so the music source
		// is disabled and the shop text shows 7.
		Level_01.Start();

		LoadGameConfigDB config = LoadGameConfigDB.Instance;
		Assert.Equal(new[] { 1, 2, 3, 4 }, config.m_GameUIDataTable.ThemeList.Select(t => t.ID));
		Assert.Equal(AppConfig.ShopMaxRoleCount, config.m_GameUIDataTable.ShopRoleList.Count);
		Assert.Equal(new[] { GameElementType.Boss, GameElementType.HoriPower, GameElementType.VerPower },
			config.m_GameElementDataTable.ElementDataTable.Select(row => row.elementType));
		Assert.False(Music.enabled);
		Assert.True(Sound.enabled);
		Assert.Equal(AppConfig.DefaultGiftRoleID, PlayerAccountDB.CurrentUseRoleID);
		// The bought-role list is saved as a comma-terminated string and holds one entry after a
		// first start.
		Assert.Equal("4,", PlayerPrefs.GetString("CurrentShopBuyRole"));
		Assert.Equal("7", Find("Shop").GetComponent<Text>().text);
	}

	[Fact]
	public void AudioSettingsSwitchTheirSourceAtOnce()
	{
		PlayerAccountDB.SetSettingMusic(0);
		// The setting is saved before the event is sent, and only the source the event names
		// changes: sound stays on after a music switch.
		SendCommonEvent.Instance.Send_UpdateUILanguageEvent(OpenCloseSettign.Music);
		Assert.False(Music.enabled);
		Assert.True(Sound.enabled);
		PlayerAccountDB.SetSettingSound(0);
		SendCommonEvent.Instance.Send_UpdateUILanguageEvent(OpenCloseSettign.Sound);
		Assert.False(Sound.enabled);
		PlayerAccountDB.SetSettingMusic(1);
		SendCommonEvent.Instance.Send_UpdateUILanguageEvent(OpenCloseSettign.Music);
		Assert.True(Music.enabled);
		Assert.False(Sound.enabled);
	}

	[Fact]
	public void StartButtonStartsTheGameAndNothingMovesBefore()
	{
		Vector3 big = Find("Big").transform.position, coin = Find("SpecailCoin").transform.position;
		// Thirty frames without the start button must leave everything in place, because movement
		// waits for the game to start.
		Frames(30);
		Assert.Equal(big, Find("Big").transform.position);
		Assert.Equal(coin, Find("SpecailCoin").transform.position);
		Assert.Empty(Elements(GameElementType.Boss));

		Button(AppConfig.Button_1_StartGame);
		Assert.True(GameController.Instence.IsStart);
		// Start spawns two bosses at x = 33 at once, before any frame; one frame later each has
		// moved left.
		Assert.Equal(2, CreatOtherElement.Instence.BossCount);
		Assert.All(Elements(GameElementType.Boss), boss => Assert.Equal(33, boss.transform.position.x));
		Frames(1);
		Assert.All(Elements(GameElementType.Boss), boss => Assert.True(boss.transform.position.x < 33));
		Assert.NotEqual(coin, Find("SpecailCoin").transform.position);
	}

	[Fact]
	public void BossAndPowerGridWavesAlternate()
	{
		Button(AppConfig.Button_1_StartGame);
		int frames = 0;
		// The frames counter caps the wait at 1000 frames so a wave that never clears ends the
		// loop and fails the asserts instead of hanging; the same counter runs on to 2000 below.
		while (Elements(GameElementType.Boss).Length > 0 && frames++ < 1000)
		{
			Frames(1);
		}
		Assert.Equal(2, Elements(GameElementType.HoriPower).Length);
		Assert.Equal(2, Elements(GameElementType.VerPower).Length);
		Assert.Equal(4, CreatOtherElement.Instence.PowerCount);

		GameElement ver = Elements(GameElementType.VerPower)[0], hori = Elements(GameElementType.HoriPower)[0];
		Vector3 verAt = ver.transform.position, horiAt = hori.transform.position;
		Frames(1);
		// The vertical power element moves along +x and the horizontal one along +y.
		Assert.True(ver.transform.position.x > verAt.x);
		Assert.True(hori.transform.position.y > horiAt.y);

		while (Elements(GameElementType.HoriPower).Length + Elements(GameElementType.VerPower).Length > 0 && frames++ < 2000)
		{
			Frames(1);
		}
		Assert.Equal(2, Elements(GameElementType.Boss).Length);
	}

	[Fact]
	public void BigFishChasesNearbyPlayerAndWandersOtherwise()
	{
		GameElement big = Find("Big").GetComponent<GameElement>();
		// Setting IsStart directly skips the start button, so no bosses spawn and only the fish
		// and coin move.
		GameController.Instence.IsStart = true;
		float step = big.MoveSpeed * Level_01.FrameTime;

		big.transform.position = new Vector3(-3, 0, 0);
		Frames(1);
		// The fish moves toward x = 0 by the fraction step of its distance: with step 0.1, x goes
		// from -3 to -2.7, and it turns to 180 degrees about y.
		Assert.Equal(-3 * (1 - step), big.transform.position.x, 4);
		Assert.Equal(180, big.transform.localEulerAngles.y);

		big.transform.position = new Vector3(20, 0, 0);
		big.OtherTarget = new Vector3(10, 4, 0);
		Frames(1);
		// At x = 20 it instead heads for OtherTarget by half that fraction: with step 0.1, (20, 0)
		// becomes (19.5, 0.2), facing 0 degrees.
		Assert.Equal(20 - 10 * step / 2, big.transform.position.x, 4);
		Assert.Equal(4 * step / 2, big.transform.position.y, 4);
		Assert.Equal(0, big.transform.localEulerAngles.y);
	}

	[Fact]
	public void SpecialCoinFallsFasterThanItsSpeedAndLeavesBelowTheBottom()
	{
		GameElement coin = Find("SpecailCoin").GetComponent<GameElement>();
		// Together these checks require MoveSpeed to be a whole number from 1 to 5.
		Assert.InRange(coin.MoveSpeed - 1, 0, 4);
		Assert.Equal(Math.Floor(coin.MoveSpeed), coin.MoveSpeed);
		GameController.Instence.IsStart = true;

		float y = coin.transform.position.y;
		Frames(1);
		Assert.Equal(y - coin.MoveSpeed * Level_01.FrameTime, coin.transform.position.y, 4);
		// From just above -15 one frame's fall carries the coin past the bottom, and it is then
		// removed from Engine.Objects.
		coin.transform.position = new Vector3(0, -14.99f, 0);
		Frames(1);
		Assert.DoesNotContain(coin.gameObject, Engine.Objects);
	}

	[Fact]
	public void UICommandsReloadTheLevelOrLogAndOthersChangeNothing()
	{
		Button(AppConfig.Button_1_StartGame);
		// The count is taken after start, so the settings, shop and other-game buttons must create
		// and destroy nothing and leave the game running.
		int count = Engine.Objects.Count;
		Button(AppConfig.Button_2_GameSetting);
		Button(AppConfig.Button_3_Shop);
		Button(AppConfig.Button_4_OtherGame);
		Assert.True(GameController.Instence.IsStart);
		Assert.Equal(count, Engine.Objects.Count);

		Assert.EndsWith(" open ad" + Environment.NewLine, Output(() => Button(AppConfig.Button_101_OpenADforShop)));
		// The main-page command reloads Level_01, which stops the game and clears the bosses; the
		// shop text then shows the empty coin count.
		Assert.Contains("Level_01", Output(() => Button(AppConfig.Button_5_GoMainPage)));
		Assert.False(GameController.Instence.IsStart);
		Assert.Empty(Elements(GameElementType.Boss));
		Frames(1);
		Assert.Equal("0", Find("Shop").GetComponent<Text>().text);
	}

	[Fact]
	public void DebugKeysSaveThemesAddACoinAndEraseEverything()
	{
		KeyCode[] keys = { KeyCode.F1, KeyCode.F2, KeyCode.F3, KeyCode.F4 };
		for (int i = 0; i < keys.Length; i++)
		{
			// F1 to F4 save themes 1 to 4, F5 adds one coin, and F7 erases saved data back to zero
			// coins and the default gift theme; each key takes effect on the next frame.
			Engine.PressKey(keys[i]);
			Frames(1);
			Assert.Equal(i + 1, PlayerAccountDB.CurrentTheme);
		}
		Engine.PressKey(KeyCode.F5);
		Frames(1);
		Assert.Equal(1, PlayerAccountDB.CoinCount);
		Assert.Equal("1", Find("Shop").GetComponent<Text>().text);

		Engine.PressKey(KeyCode.F7);
		Frames(1);
		Assert.Equal(0, PlayerAccountDB.CoinCount);
		Assert.Equal(AppConfig.DefaultGiftThemeID, PlayerAccountDB.CurrentTheme);
	}

	/// <summary>
	/// Reloads the scene with a listener ahead of the game's own ad-result handler, plays, and gives
	/// each ad result with whether music was on when it came.
	/// </summary>
	static List<(ShowResult, bool)> AdResults(Action<FyberUIManger> play)
	{
		List<(ShowResult, bool)> results = new List<(ShowResult, bool)>();
		// Each result is stored with the music state at the moment it arrives.
		UnityAction<ShowResult> note = result => results.Add((result, Music.enabled));
		// Adding the listener before the reload lets it read Music.enabled before the game's
		// handler changes it.
		SystemCommonEvent.Instance.GameUnityADEvent.AddListener(note);
		try
		{
			Level_01.Start();
			play(Find("Ads").GetComponent<FyberUIManger>());
		}
		finally
		{
			// The event is static, so removing the listener keeps it from recording results in
			// later tests.
			SystemCommonEvent.Instance.GameUnityADEvent.RemoveListener(note);
		}
		return results;
	}

	[Fact]
	public void AdMutesMusicAndItsResultTurnsMusicBackOn()
	{
		// Music is off when the result arrives and on afterwards: the ad muted it and the handler
		// restored it.
		Assert.Equal(new[] { (ShowResult.Finished, false) }, AdResults(ads => ads.InterstitialAdsOnclick()));
		Assert.True(Music.enabled);
	}

	[Fact]
	public void FailedAdReportsFailedAndMusicStaysOffWhenItsSettingIsOff()
	{
		Assert.Equal(new[] { (ShowResult.Failed, false) }, AdResults(ads =>
		{
			// With started false the ad is reported as Failed, and the handler still turns music
			// back on.
			Heyzap.HeyzapAds.started = false;
			ads.InterstitialAdsOnclick();
		}));
		Assert.True(Music.enabled);

		// With the music setting at 0, the handler leaves music off after the ad.
		PlayerAccountDB.SetSettingMusic(0);
		Assert.Equal(new[] { (ShowResult.Finished, false) }, AdResults(ads => ads.InterstitialAdsOnclick()));
		Assert.False(Music.enabled);
	}

	[Fact]
	public void BannerShowsAtTheBottomReplacingTheEarlierOneAndIsDestroyedOnRequest()
	{
		FyberUIManger ads = Find("Ads").GetComponent<FyberUIManger>();
		ads.BannerAdsDestoryButtonOnclick();
		string output = Output(() =>
		{
			ads.BannerAdsButtonOnclick();
			ads.BannerAdsButtonOnclick();
			ads.BannerAdsDestoryButtonOnclick();
		});
		// The second show destroys the first banner before showing its own; Substring(16) strips
		// the "[Heyzap] banner " prefix.
		Assert.Equal(new[] { "shown at bottom", "destroyed", "shown at bottom", "destroyed" },
			output.Split(Environment.NewLine).Where(line => line.StartsWith("[Heyzap] banner ")).Select(line => line.Substring(16)));
	}

	[Fact]
	public void RandomAdPlaysARewardedOneOnlyWhenOneIsAvailable()
	{
		FyberUIManger ads = Find("Ads").GetComponent<FyberUIManger>();
		Heyzap.HeyzapAds.started = false;
		// Twenty random tries should reach each branch; with started false the log line checked
		// below never appears and music stays on.
		string output = Output(() => Enumerable.Range(0, 20).ToList().ForEach(i => ads.RandomPlayAd()));
		Assert.DoesNotContain("触发不可跳过广告", output);
		Assert.True(Music.enabled);

		Heyzap.HeyzapAds.started = true;
		// With started true, the twenty tries are expected to show both a rewarded and a plain
		// video ad, which depends on the random choice.
		output = Output(() => Enumerable.Range(0, 20).ToList().ForEach(i => ads.RandomPlayAd()));
		Assert.Contains("[Heyzap] rewarded video ad shown", output);
		Assert.Contains("[Heyzap] video ad shown", output);
	}
}
