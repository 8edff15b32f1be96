/*
 * Keeps per-level integers for levels 1 to 40 in PlayerPrefs under levelTimeKey, as one
 * comma-separated string of values. SaveTime writes that string via GetTxtByList and immediately
 * returns GetDict, so the returned dictionary reflects what was stored rather than the input.
 * GetDict begins with every level at 100000 from GetEmptyDict and then overwrites levels in the
 * order the values appear. ClearAll empties the string, which restores all defaults on the next
 * read.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using UnityEngine;

public class PlayerLevelTimeDB
{
	public PlayerLevelTimeDB()
	{}
	private const int AllLevelCountForPlayer = 40;
	public const string levelTimeKey = "LevelTimeDataTable";
	public Dictionary < int,int > SaveTime( Dictionary < int,int> currentDict )
	{

		string txt = GetTxtByList(currentDict);
		PlayerPrefs.SetString (levelTimeKey,txt);
		return GetDict ();
	}

	public string GetTxtByList(Dictionary < int,int> dict)
	{
		StringBuilder sb = new StringBuilder ();
		if(dict.Count>0){
			foreach(KeyValuePair<int,int>  pair in dict ){
				// Keys are not written, so only the order of values matters: {1:12, 2:20} becomes
				// "12,20," and reads back with the same keys.
				sb.Append (pair.Value);
				sb.Append (",");
			}
		}
		return sb.ToString ();
	}

	public Dictionary<int,int>  GetDict()
	{
		Dictionary<int,int>  dict = GetEmptyDict();
		string fc = PlayerPrefs.GetString(levelTimeKey);
		if(string.IsNullOrEmpty(fc)){
			return dict;
		}
		//------整理数据--
		List<int> tempList = new List<int> ();
		// The trailing comma leaves an empty last piece; the loop that fills dict stops before it,
		// so it never overwrites a level.
		string[] strArr = fc.Split (',');
		if(strArr.Length>0){
			for(int i = 0 ; i < strArr.Length;i++){
				string intTxt =  strArr[i];
				int  intTime = 10000;
				// A non-numeric piece parses as 0 because TryParse resets intTime on failure.
				int.TryParse(intTxt, out intTime);
				tempList.Add(intTime);
			}
		}
		//--
		for (int i = 0 ; i < tempList.Count - 1  ; i ++) {
			int seconds = tempList [i];
			// Only the first 40 values are used; any extra values are ignored.
			if (i < PlayerLevelTimeDB.AllLevelCountForPlayer ) {
				dict [ i + 1] = seconds ;
			}
		}
		return dict;
	}

	private Dictionary<int,int> GetEmptyDict()
	{
		Dictionary<int,int>  dict = new Dictionary<int,int> ();
		int taskLongTime = 100000;
		dict.Add ( 1, taskLongTime );
		dict.Add ( 2, taskLongTime );
		dict.Add ( 3, taskLongTime );
		dict.Add ( 4, taskLongTime );
		dict.Add ( 5, taskLongTime );

		dict.Add ( 6, taskLongTime );
		dict.Add ( 7, taskLongTime );
		dict.Add ( 8, taskLongTime );
		dict.Add ( 9, taskLongTime );
		dict.Add ( 10, taskLongTime );

		dict.Add ( 11, taskLongTime );
		dict.Add ( 12, taskLongTime );
		dict.Add ( 13, taskLongTime );
		dict.Add ( 14, taskLongTime );
		dict.Add ( 15, taskLongTime );

		dict.Add ( 16, taskLongTime );
		dict.Add ( 17, taskLongTime );
		dict.Add ( 18, taskLongTime );
		dict.Add ( 19, taskLongTime );
		dict.Add ( 20, taskLongTime );

		dict.Add ( 21, taskLongTime );
		dict.Add ( 22, taskLongTime );
		dict.Add ( 23, taskLongTime );
		dict.Add ( 24, taskLongTime );
		dict.Add ( 25, taskLongTime );

		dict.Add ( 26, taskLongTime );
		dict.Add ( 27, taskLongTime );
		dict.Add ( 28, taskLongTime );
		dict.Add ( 29, taskLongTime );
		dict.Add ( 30, taskLongTime );

		dict.Add ( 31, taskLongTime );
		dict.Add ( 32, taskLongTime );
		dict.Add ( 33, taskLongTime );
		dict.Add ( 34, taskLongTime );
		dict.Add ( 35, taskLongTime );

		dict.Add ( 36, taskLongTime );
		dict.Add ( 37, taskLongTime );
		dict.Add ( 38, taskLongTime );
		dict.Add ( 39, taskLongTime );
		dict.Add ( 40, taskLongTime );
		return dict;
	}
	public void ClearAll()
	{
		PlayerPrefs.SetString(levelTimeKey,string.Empty);
	}

	public static PlayerLevelTimeDB Instance = new PlayerLevelTimeDB();

}
