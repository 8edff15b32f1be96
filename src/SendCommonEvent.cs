/*
 * Sending side of the event bus. Each method invokes one SystemCommonEvent channel, and
 * UnityEvent.Invoke runs every listener before returning. SendEvent_GameLog first wraps its string
 * in a new SystemCommonEventParameterInfo.
 */
using UnityEngine;
public class SendCommonEvent
{
    public static SendCommonEvent Instance = new SendCommonEvent();

    public void SendEvent_GameLog(string log)
    {
        SystemCommonEventParameterInfo p = new SystemCommonEventParameterInfo();
        p.GameLog = log;
        SystemCommonEvent.Instance.UEvent_GameLog.Invoke(p);
    }
    public void Send_UpdateUILanguageEvent(OpenCloseSettign cmd)
    {
        SystemCommonEvent.Instance.UpdateUILanguageEvent.Invoke(cmd);
    }

    public void SendEvent_GameFight(EventFightInfo info)
    {
        SystemCommonEvent.Instance.GameFightUnityEvent.Invoke(info);
    }

	public void SendEvent_AD(ShowResult show)
	{
		// FyberUIManger's ad listeners report through this method, and
		// HandleSystemCommonEvent.OnADEvent receives the result.
		SystemCommonEvent.Instance.GameUnityADEvent.Invoke(show);
	}

    public void Send_GameUIEvent(UIParameterInfo msg)
    {
        SystemCommonEvent.Instance.GameUIEvent.Invoke(msg);
    }
}
