/*
 * Keeps the player's gold and prop count in PlayerPrefs, read and written on every access, both
 * defaulting to 0.
 */
using System;
using UnityEngine;

public class ChampionshipCtrl : MonoBehaviour
{
	public static int Gold
	{
		get
		{
			return PlayerPrefs.GetInt("Gold", 0);
		}
		set
		{
			PlayerPrefs.SetInt("Gold", value);
		}
	}

	public static int PropNum
	{
		get
		{
			return PlayerPrefs.GetInt("PropNum", 0);
		}
		set
		{
			PlayerPrefs.SetInt("PropNum", value);
		}
	}
}
