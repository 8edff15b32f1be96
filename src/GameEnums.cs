/// <summary>
/// 游戏里用到的枚举。
/// </summary>
public enum GameElementType
{
	/// <summary>
	/// Members take the values 0 to 4 in this order; moving one changes which member a given number
	/// means.
	/// </summary>
	Boss,
	Big,
	HoriPower,                      //水平电网
	VerPower,                       //竖直电网
	SpecailCoin
}

public enum GetFishNeedEnum
{
	Coin
}

public enum TaskEnum
{
	SingleEatSmall
}

//设置界面的开关
public enum OpenCloseSettign
{
	Sound,
	Music
}

public enum EnumFightCMD
{
	PlayEggAnimation
}

//广告结果
public enum ShowResult
{
	Finished,
	Failed
}
