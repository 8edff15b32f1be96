/*
 * Handles shared events for the scene. Start subscribes to the UI-button, settings-toggle and
 * ad-result channels of SystemCommonEvent, and OnDestroy removes the same three handlers. It
 * applies the saved music and sound settings by enabling or disabling the two AudioSources. Button
 * commands start play or reload Level_01. Update maps function keys to theme changes, coin grants
 * and clearing PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HandleSystemCommonEvent : MonoBehaviour {

    //0静音 1播放
    public AudioSource AudioSourceMusic;
    public AudioSource AudioSourceSound;

    void Start ()
    {
        // SystemCommonEvent.Instance is static and outlives the scene. The matching RemoveListener
        // calls in OnDestroy keep a reloaded Level_01 from leaving handlers on destroyed objects.
        SystemCommonEvent.Instance.GameUIEvent.AddListener(OnEvent_Click);
        SystemCommonEvent.Instance.UpdateUILanguageEvent.AddListener(OnLanguageEvent_Click);
        SystemCommonEvent.Instance.GameUnityADEvent.AddListener(OnADEvent);

        // Applies the stored settings as soon as the scene starts.
        Open_AudioSourceMusic();
        Open_AudioSourceSound();

        PlayerAccountDB.GetShopRoleUnlockList();                          //用于保存角色启动
    }

    void OnDestroy()
    {
        SystemCommonEvent.Instance.GameUIEvent.RemoveListener(OnEvent_Click);
        SystemCommonEvent.Instance.GameUnityADEvent.RemoveListener(OnADEvent);
        SystemCommonEvent.Instance.UpdateUILanguageEvent.RemoveListener(OnLanguageEvent_Click);
    }

    // The ad-result handler: after any ad result the music plays again, unless its setting is off.
    void OnADEvent(ShowResult arg0)
    {
        if (PlayerAccountDB.SettingMusic != 0)
        {
            // This enables FyberUIManger's m_bgMusic, not AudioSourceMusic.
            FyberUIManger.Instance.SetCanPlay();
        }
    }

	void OnEvent_Click(UIParameterInfo arg0)
	{
		// Button_1_StartGame starts the game with its first boss wave, and Button_5_GoMainPage loads
		// Level_01 anew. Button_101 only logs, and Button_4 is not matched.
		if (arg0.ButtonCMD == AppConfig.Button_1_StartGame)
        {
            // Setting IsStart lets GameElement.Update move elements. The boss wave that follows
            // ends by starting the power-grid wave.
            GameController.Instence.IsStart = true;
            CreatOtherElement.Instence.CreatBossBeforePower();
        }
        else if (arg0.ButtonCMD == AppConfig.Button_2_GameSetting)
        {

        }
        else if (arg0.ButtonCMD == AppConfig.Button_3_Shop)
        { 

        }
        else if (arg0.ButtonCMD == AppConfig.Button_5_GoMainPage)
        {
            SceneManager.LoadScene("Level_01");
        }
		else if (arg0.ButtonCMD == AppConfig.Button_101_OpenADforShop)
		{
				Debug.LogFormat("{0} open ad", Time.time);
		}
	}

    private void Open_AudioSourceMusic()
    {
        if (AudioSourceMusic != null)
        {
            // A setting of 0 disables the source and any other value enables it. A missing source
            // is skipped.
            if (PlayerAccountDB.SettingMusic == 0)
            {
                if (AudioSourceMusic.enabled)
                {
                    AudioSourceMusic.enabled = false;
                }
            }
            else
            {
                if (!AudioSourceMusic.enabled)
                {
                    AudioSourceMusic.enabled = true;
                }
            }
        }
    }
    private void Open_AudioSourceSound()
    {
        if (AudioSourceSound != null)
        {
            if (PlayerAccountDB.SettingSound == 0)
            {
                if (AudioSourceSound.enabled)
                {
                    AudioSourceSound.enabled = false;
                }
            }
            else
            {
                if (!AudioSourceSound.enabled)
                {
                    AudioSourceSound.enabled = true;
                }
            }
        }
    }
    /// <summary>
    /// Despite its name, it handles the settings toggles. Sound or Music reapplies that setting,
    /// and any other value is ignored.
    /// </summary>
    private void OnLanguageEvent_Click(OpenCloseSettign arg0)
    {
        if (arg0 == OpenCloseSettign.Sound)
        {
            Open_AudioSourceSound();
        }
        else if (arg0 == OpenCloseSettign.Music)
        {
            Open_AudioSourceMusic();
        }
    }

    void Update()
    {
        // F1 to F4 select themes 1 to 4.
        if (Input.GetKeyDown(KeyCode.F1))
        {
            PlayerAccountDB.SetCurrentTheme(1);
        }
        if (Input.GetKeyDown(KeyCode.F2))
        {
            PlayerAccountDB.SetCurrentTheme(2);
        }
        if (Input.GetKeyDown(KeyCode.F3))
        {
            PlayerAccountDB.SetCurrentTheme(3);
        }
        if (Input.GetKeyDown(KeyCode.F4))
        {
            PlayerAccountDB.SetCurrentTheme(4);
        }

        if (Input.GetKeyDown(KeyCode.F5))
        {
            // F5 adds one coin and then refreshes the shop's gold display.
            PlayerAccountDB.AddCoin(1);
            Panel_Shop.Instance.RefreshGoldRMB();
        }

        if (Input.GetKeyDown(KeyCode.F7))
        {
            // F7 deletes every PlayerPrefs key.
            PlayerPrefs.DeleteAll();
            Debug.LogFormat("{0} Delete All PlayerPrefs!", Time.time);
        }
    }
}
