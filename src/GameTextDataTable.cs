/*
 * ScriptableObject asset of localized texts, keyed by GameTextGUID and holding per-language
 * strings.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameTextDataTable : ScriptableObject
{
    public List<GameTextDataTableInfo> TextDataTable = new List<GameTextDataTableInfo>();
}

[System.Serializable]
public class GameTextDataTableInfo
{
    [Tooltip("文本Id")]
    public int GameTextGUID;
    public string LaunguageEN = string.Empty;
    public string LaunguageCH = string.Empty;
    [Tooltip("文本内容0=en 1=ch")]
    public List<string> GameTextLst = new List<string>();
}
