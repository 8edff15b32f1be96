/*
 * ScriptableObject asset listing tasks. Each entry holds its description in two languages, a
 * required count, a coin reward, save and progress-bar flags, and the TaskEnum that defaults to
 * SingleEatSmall.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameTaskDataTable : ScriptableObject {
    public List<GameTaskDataTableInfo> TaskDataTable = new List<GameTaskDataTableInfo>();
}

[System.Serializable]
public class GameTaskDataTableInfo {
    [Tooltip("任务Id")]
    public int Id;

    [Tooltip("中文描述")]
    public string ChDirection;

    [Tooltip("英文描述")]
    public string EnDirection;

    [Tooltip("总的要求情况")]
    public int NeedFinishCount;

    [Tooltip("奖励金币数量")]
    public int AwardCoinCount;

    [Tooltip("是否需要保存")]
    public bool IsNeedSave;

    [Tooltip("是否需要进度条")]
    public bool IsNeedSlider;

    [Tooltip("获得该角色条件类型")]
    public TaskEnum m_TaskEnum = TaskEnum.SingleEatSmall;
}
