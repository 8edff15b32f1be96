/*
 * ScriptableObject asset of display data for each element. Each entry holds an Id, a portrait
 * sprite, and a name and description in both Chinese and English.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameElementDirctionDataTable : ScriptableObject {

    public List<GameElementDirctionDataTableInfo> ElementDirctionDataTable = new List<GameElementDirctionDataTableInfo>();
}

[System.Serializable]
public class GameElementDirctionDataTableInfo {
    [Tooltip("元素Id")]
    public int Id;

    [Tooltip("头像")]
    public Sprite Picture;

    [Tooltip("元素中文名称")]
    public string ChName = "吃胖";

    [Tooltip("元素英文名称")]
    public string EnName = "pang";

    [Tooltip("中文描述")]
    public string ChDirction;

    [Tooltip("英文描述")]
    public string EnDirction;

}
