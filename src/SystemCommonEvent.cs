/*
 * Static event bus. One instance is created when the type loads and holds a UnityEvent for each
 * channel. The serializable subclasses below give each generic UnityEvent a fixed argument type.
 */
using UnityEngine.Events;

public class SystemCommonEvent{
    public static SystemCommonEvent Instance = new SystemCommonEvent();
    public GameLog UEvent_GameLog = new GameLog();
    public GameFightEvent GameFightUnityEvent = new GameFightEvent();
    public GameEggLottery GameEggLotteryEvent = new GameEggLottery();
	public GameAD GameUnityADEvent = new GameAD();
	public GameUI GameUIEvent = new GameUI();
    public UpdateUILanguage UpdateUILanguageEvent = new UpdateUILanguage();
}

[System.Serializable]
public class UpdateUILanguage : UnityEvent<OpenCloseSettign> { }

[System.Serializable]
public class GameUI : UnityEvent<UIParameterInfo> { }

[System.Serializable]
public class GameLog : UnityEvent<SystemCommonEventParameterInfo> { }

[System.Serializable]
public class GameFightEvent : UnityEvent<EventFightInfo> { }

[System.Serializable]
public class GameEggLottery : UnityEvent<int> { }

[System.Serializable]
public class GameAD : UnityEvent<ShowResult> { }
