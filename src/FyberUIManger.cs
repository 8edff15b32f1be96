/*
 * Wraps the Heyzap ad SDK. It shows a skippable video ad, an incentivized ad, or a banner. Before
 * a video or incentivized ad plays, it mutes background music by disabling m_bgMusic. Each
 * listener turns SDK display states into a ShowResult through SendCommonEvent.SendEvent_AD.
 * HandleSystemCommonEvent receives that result and turns the music back on. Awake publishes the
 * component as Instance, and Start initializes the SDK before any ad call.
 */
using Heyzap;
using UnityEngine;
using UnityEngine.UI;

public class FyberUIManger : MonoBehaviour
{
	/// <summary>
	/// Awake assigns this, so the last instance to wake is the one other scripts reach.
	/// </summary>
	public static FyberUIManger Instance = null;
	public AudioSource m_bgMusic;

  /// <summary>
  /// "hide" reports Finished, while "failed" and "fetch_failed" report Failed. The "show" and
  /// "click" states only log.
  /// </summary>
  HZVideoAd.AdDisplayListener listener = (adState, adTag) =>
    {
      if (adState.Equals("show"))
      {
        print("播放广告");
      }
      if (adState.Equals("hide"))
      {
				print("隐藏广告，准备触发结算页面");
				SendCommonEvent.Instance.SendEvent_AD(ShowResult.Finished);
				print("结算页面方法以触发");
      }
      if (adState.Equals("click"))
      {
        print("点击广告");
      }
      if (adState.Equals("failed"))
      {
        print("广告失败");
				SendCommonEvent.Instance.SendEvent_AD(ShowResult.Failed);
			}
      if (adState.Equals("fetch_failed"))
      {
        print("广告失败");
				SendCommonEvent.Instance.SendEvent_AD(ShowResult.Failed);
			}
    };

  /// <summary>
  /// Beyond the video states, both "incentivized_result_complete" and
  /// "incentivized_result_incomplete" report Finished. An incomplete view therefore counts the same
  /// as a finished one.
  /// </summary>
  HZIncentivizedAd.AdDisplayListener IncentivizedAdlistener = (adState, adTag) =>
  {
    if (adState.Equals("show"))
    {
      print("播放广告");
    }
    if (adState.Equals("hide"))
    {
			print("隐藏广告，准备触发结算页面");
			SendCommonEvent.Instance.SendEvent_AD(ShowResult.Finished);
				print("结算页面方法以触发");
    }
    if (adState.Equals("click"))
    {
      print("点击广告");
    }
    if (adState.Equals("failed"))
    {
      print("广告失败");
			SendCommonEvent.Instance.SendEvent_AD(ShowResult.Failed);
		}
    if (adState.Equals("fetch_failed"))
    {
      print("广告失败");
			SendCommonEvent.Instance.SendEvent_AD(ShowResult.Failed);
		}
    if (adState.Equals("incentivized_result_complete"))
    {
      print("广告结束");
			SendCommonEvent.Instance.SendEvent_AD(ShowResult.Finished);
		}
    if (adState.Equals("incentivized_result_incomplete"))
    {
			print("隐藏广告2，准备触发结算页面");
			SendCommonEvent.Instance.SendEvent_AD(ShowResult.Finished);
			print("结算页面方法以触发");
    }
  };
	// Use this for initialization
	void Awake ()
	{
		Instance = this;
	  
	}

    void Start()
    {
        HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
    }

	/// <summary>
	/// Music is switched by enabling the AudioSource component. This class never calls SetCanPlay
	/// itself; HandleSystemCommonEvent's ad-result handler does.
	/// </summary>
	public void SetCanPlay()
	{
		m_bgMusic.enabled = true;
	}
	public void NotCanPlay()
	{
		m_bgMusic.enabled = false;
	}
  void ShowMediationTestSuiteButtoncOnClick()
  {
    HeyzapAds.ShowMediationTestSuite();
  }

  public void  InterstitialAdsOnclick()
  {
	// Music stays off until an ad result reaches HandleSystemCommonEvent.OnADEvent.
	NotCanPlay();
    print("触发可跳过广告");
    HZVideoAd.SetDisplayListener(listener);
    HZVideoAd.Show();
  }

  void FetchVideoAdsButtonOnclick()
  {
    HZIncentivizedAd.Fetch();
    
  }

  void ShowVideoAdsButtonOnclick()
  {
  // When no incentivized ad is available, nothing happens and the music is left playing.
  if (HZIncentivizedAd.IsAvailable())
    {
      print("触发不可跳过广告");
		NotCanPlay();
		HZIncentivizedAd.SetDisplayListener(IncentivizedAdlistener);
      HZIncentivizedAd.Show();
    }
  }

  public void RandomPlayAd()
  {
    // Random.Range with int arguments excludes the upper bound, so r is 0 or 1 with equal odds.
    int r = Random.Range(0, 2);    //[,)
    if (r == 0)
    {
      InterstitialAdsOnclick();
    }
    else
    {
      ShowVideoAdsButtonOnclick();
    }
  }

  public void BannerAdsButtonOnclick()
  {
    // Destroys any current banner before showing a new one at the bottom.
    BannerAdsDestoryButtonOnclick();
    HZBannerAd.ShowWithOptions(new HZBannerShowOptions{
      Position = HZBannerShowOptions.POSITION_BOTTOM
    });
    print("获取banner广告方法以触发");
  }

  void BannerAdsHideButtonOnclick()
  {
    HZBannerAd.Hide();
  }

  public void BannerAdsDestoryButtonOnclick()
  {
    HZBannerAd.Destroy();
  }

  void BackButtonOnOnClick()
  {
    // If the SDK reports it handled the back press, nothing more is done; otherwise the
    // application quits.
    if (HeyzapAds.OnBackPressed())
    {
      return;
    }
    else
    {
      Application.Quit();
    }
  }


}
