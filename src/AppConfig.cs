/*
 * Holds game-wide tuning values as mutable static ints and floats rather than constants. Other
 * classes read them at runtime, for example as button command numbers and as the default shop
 * price.
 */
using UnityEngine;

public class AppConfig {

    //常量
    public static int BuyRolePrice = 200;                           //用于购买角色的价钱
    /// <summary>
    /// 25 × 60 gives 1500 seconds.
    /// </summary>
    public static int TaskFlashTotalSeconds = 25 * 60;              //每次试用角色的时间
    /// <summary>
    /// 24 × 60 × 60 gives 86400 seconds.
    /// </summary>
    public static int OneDayTotalSeconds = 24 * 60 * 60;            //一昼夜的总秒数
    public static int TargetFrameRateIOS = 30;                      //iOS特殊的帧数30FPS
    public static float GamePortal_Start = 0.33f;
    public static float GamePortal_End = 0.6f;
    public static int DefaultGiftRoleID = 4;                        //首次启动礼物角色ID
    public static int DefaultGiftThemeID = 4;                       //首次启动礼物皮肤ID

    /// <summary>
    /// HandleSystemCommonEvent.OnEvent_Click compares UIParameterInfo.ButtonCMD against these
    /// numbers, so each command needs a distinct value.
    /// </summary>
    public static int Button_1_StartGame = 1;                       //登录界面按钮
    public static int Button_2_GameSetting = 2;                     //游戏界面按钮
    public static int Button_3_Shop = 3;
    public static int Button_4_OtherGame = 4;
    public static int Button_5_GoMainPage = 5;
    public static int Button_101_OpenADforShop = 101;

    public static int ShopMaxRoleCount = 6;                         //商店最大角色数量
}
