/*
 * Runtime descriptor of an element with its own GameElementConfig. SetPropertyInfo forwards a
 * table entry to GameElement.StartSetValueForProperty, and it returns without doing anything when
 * the entry is null.
 */
using UnityEngine;

public class GameElementInfo {
    public int GameRoleId
    {
        get;
        set;
    }
    public GameElementType elementType
    {
        get;
        set;
    }
    public GameObject ElementPrefab
    {
        get;
        set;
    }
    public GameElementConfig PropertyInfo = new GameElementConfig();
	/// <summary>
	/// 属性赋值方法
	/// </summary>
	/// <param name="configInfo"></param>
	/// <param name="gameElement"></param>
	public void SetPropertyInfo(GameElementDataTableInfo configInfo, GameElement gameElement)
	{
		if (configInfo == null)
		{
			return;
		}
		gameElement.StartSetValueForProperty(configInfo);
	}
}
