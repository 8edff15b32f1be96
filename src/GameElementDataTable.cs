/*
 * ScriptableObject asset that lists per-element settings, edited in the Inspector.
 * GameElement.StartSetValueForProperty copies an entry's type, scale, speed, follow distance,
 * limit, timing and wave fields into a live element. Id, Name, ElementPrefab and PlayerPrefabList
 * are not copied.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameElementDataTable : ScriptableObject {
    public List<GameElementDataTableInfo> ElementDataTable = new List<GameElementDataTableInfo>();
}

[System.Serializable]
public class GameElementDataTableInfo {

    [Tooltip("元素Id")]
    public int Id;

    [Tooltip("元素类型")]
    public GameElementType elementType;

    [Tooltip("元素预制体")]
    public GameObject ElementPrefab;

    [Tooltip("元素名称")]
    public string Name = "Player";

    [Tooltip("元素大小")]
    public int Scale = 100;

	[Tooltip("角色预制体列表")]
	public List<GameObject> PlayerPrefabList;

    [Tooltip("距离多少开始追踪")]
    public int DisTenceFollow = 5;

    [Tooltip("元素移动速度")]
    public float MoveSpeed = 1.0f;

    [Tooltip("限制个数")]
    public int LimitCount;

    [Tooltip("下一个间隔的时长")]
    public int IntervalTime = 1;

    [Tooltip("每次出现的数量")]
    public int WaveNumber = 1;

    [Tooltip("电网缺口更换间隔")]
    public int GayIntervalTime = 1;

    [Tooltip("第一次出现的时间")]
    public int FirstShowTime;
}
