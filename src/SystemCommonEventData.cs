/*
 * Event payloads: a log string with a command, a button command number, and a fight command with
 * an egg ID.
 */
using UnityEngine;

public class SystemCommonEventParameterInfo{
    public string GameLog
    {
        get;
        set;
    }
    public int CMD
    {
        get;
        set;
    }
}
public class UIParameterInfo
{
    public int ButtonCMD{get;set;}
}
public class EventFightInfo
{
    public EnumFightCMD CMD = EnumFightCMD.PlayEggAnimation;
    public int EggID;
}
