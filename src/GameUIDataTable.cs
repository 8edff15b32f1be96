/*
 * ScriptableObject asset for UI content. It holds the prefabs for the setting, shop and other-game
 * panels. It also holds the colours used for shop buttons and lock masks, a list of themes with
 * their sprites and effects, and the list of roles for sale.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameUIDataTable : ScriptableObject
{
    [Tooltip("Setting")]
    public GameObject UISetting_Prefab;

    [Tooltip("Shop")]
    public GameObject UIShop_Prefab;

    [Tooltip("Other Game")]
    public GameObject UIOtherGame_Prefab;

    public List<ThemeInfo> ThemeList = new List<ThemeInfo>();

    public Color ButtonOnDown = Color.gray;                         //商店角色选择播放按钮的按下小时颜色

    public Color ShopLockMaskColor = Color.gray;                    //商店角色解锁遮罩的颜色

    public List<ShopBuyRoleInfo> ShopRoleList = new List<ShopBuyRoleInfo>();
}

[System.Serializable]
public class ShopBuyRoleInfo
{
    [Tooltip("Role Prefab")]
    public GameObject RolePrefab;

    public int ID = 1;

    [Tooltip("价钱")]
    public int Price = AppConfig.BuyRolePrice;                //商店角色购买价格
}

[System.Serializable]
public class ThemeInfo
{
    [Tooltip("主题背景")]
    public Sprite BgImage;

    [Tooltip("主题背景动画")]
    public GameObject AnimPrefab;

    /// <summary>
    /// ThemeInfo.ID is the number that PlayerAccountDB.SetCurrentTheme receives from the F1–F4 keys
    /// in HandleSystemCommonEvent.
    /// </summary>
    public int ID = 1;

    [Tooltip("主题名")]
    public string Name = "春天";

    [Tooltip("解锁的关卡")]
    public int UnlockLevel = 1;

    [Tooltip("地图背景")]
    public Sprite MapBgImage;

    [Tooltip("格子图片")]
    public Sprite GeZiImage;

    [Tooltip("显示路径图片")]
    public Sprite ShowPathImage;

    [Tooltip("提示路径图片")]
    public Sprite TiShiImage;

    [Tooltip("特殊背景")]
    public Sprite SpecialBgImage;

    [Tooltip("路标图片")]
    public Sprite LuBiaoImage;

    [Tooltip("盖子图片")]
    public Sprite GaiziImage;

    [Tooltip("特效预制体")]
    public GameObject EffextPrefab;
}
