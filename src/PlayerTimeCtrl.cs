/*
 * Records timestamps in PlayerPrefs as DateTime.Now strings and answers cooldown and once-per-day
 * questions from them. SaveTaskFinishTime starts a window of AppConfig.TaskFlashTotalSeconds under
 * SaveKey. GetTaskFlashdown reports the seconds left in that window, and IsCanOpenAD_OneHour
 * returns 1 once it has passed; both treat an empty record as expired. SaveConmentDate and
 * GetCommentDate do the same for a calendar day under a separate key.
 */
using System;
using UnityEngine;

public class PlayerTimeCtrl
{
	public const string SaveKey = "TimeCtrlOneHour";

	public PlayerTimeCtrl()
	{
	}

	public void SaveTaskFinishTime()
	{
		DateTime time = DateTime.Now;
		// ToString and DateTime.Parse both use the current culture, so saving and reading must run
		// under the same culture settings.
		PlayerPrefs.SetString (SaveKey, time.ToString ());
	}
	public void SavaEmpty()
	{
		PlayerPrefs.SetString (SaveKey, string.Empty);
	}


	public int GetTaskFlashdown(){
		int second = AppConfig.TaskFlashTotalSeconds ;
		string lastTime = PlayerPrefs.GetString (SaveKey) ;
		if (string.IsNullOrEmpty (lastTime)) {
			second = 0 ;
		} else {
			DateTime dt = DateTime.Parse (lastTime).AddSeconds (AppConfig.TaskFlashTotalSeconds);
			DateTime now = DateTime.Now;
			if (now >= dt) {
				second = 0 ;
			} else {
				// Example: with a 60-second window, saved at 12:00:00 and read at 12:00:20, dt is
				// 12:01:00 and the result is 40.
				second = (int)(dt - now).TotalSeconds;
			}
		}
		return second;
	}

	public int IsCanOpenAD_OneHour()
	{
		int isShow = 1;
		string lastTime = PlayerPrefs.GetString (SaveKey) ;

		if (string.IsNullOrEmpty (lastTime)) {
			isShow = 1;
		} else {
			DateTime fdt = DateTime.Parse (lastTime) ;
			DateTime cdt = DateTime.Now ;

			if((cdt - fdt).TotalSeconds > AppConfig.TaskFlashTotalSeconds ){
				isShow = 1 ;
			}else{
				isShow = 0 ;
			}
		}
		return isShow ;
	}



	public void SaveConmentDate()
	{
		DateTime time = DateTime.Now;
		PlayerPrefs.SetString ("Today", time.ToString ());
	}
	public int GetCommentDate()
	{
		string dt = PlayerPrefs.GetString ("Today",null);
		Debug.Log ( dt);
		if (string.IsNullOrEmpty (dt))
		{
			return 1 ;
		}else{
			DateTime d = DateTime.Parse (dt ); 
			Debug.Log ( d.Date);
			DateTime now = DateTime.Now;
			// Only year, month and day are compared, so a record from earlier today yields 0 and
			// one from any other day yields 1.
			if(d.Year != now.Year || d.Month != now.Month || d.Day != now.Day){
				return 1 ;
			}else{
				return 0 ;
			}
		}
	}

	public static PlayerTimeCtrl Instace = new PlayerTimeCtrl();
}
