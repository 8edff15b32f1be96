/*
 * ScriptableObject asset listing the playable fish. Each entry holds a prefab, names and
 * descriptions in two languages, and a requirement to obtain it.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameFishDataTable : ScriptableObject {
    public List<GameFishDataTableInfo> FishDataTable = new List<GameFishDataTableInfo>();
}

[System.Serializable]
public class GameFishDataTableInfo {

    [Tooltip("元素Id")]
    public int Id;

    [Tooltip("主角预制体")]
    public GameObject Fishprefab;

    [Tooltip("鱼的中文名字")]
    public string ChFishName;

    [Tooltip("鱼的英文名字")]
    public string EnFishName;

    [Tooltip("中文描述")]
    public string ChDirection;

    [Tooltip("英文描述")]
    public string EnDirection;

    /// <summary>
    /// Read together with getFishNeedEnum below, which defaults to Coin and names the kind of
    /// requirement this count measures.
    /// </summary>
    [Tooltip("总的要求情况")]
    public int NeedFinishCount;

    [Tooltip("获得该角色条件类型")]
    public GetFishNeedEnum getFishNeedEnum = GetFishNeedEnum.Coin;
}
