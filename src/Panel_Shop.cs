/*
 * Shows the saved coin count in the shop's Text, first when the component starts and again on each
 * RefreshGoldRMB call.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 商店界面：显示金币余额
/// </summary>
public class Panel_Shop : MonoBehaviour
{
	public static Panel_Shop Instance = null;
	public Text m_TextGold;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		RefreshGoldRMB();
	}

	public void RefreshGoldRMB()
	{
		m_TextGold.text = PlayerAccountDB.CoinCount.ToString();
	}
}
