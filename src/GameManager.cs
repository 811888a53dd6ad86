/*
 * Starts the sound and prefab managers, then plays background music and runs the theme check if
 * one is set. Its static helpers read and write gift, game and counter values in PlayerPrefs.
 */
using System;
using UnityEngine;

public class GameManager : MonoBehaviour
{
	private void Start()
	{
		SoundManager.Instance.Init();
		PrefabManager.Instance.Init();
		SoundManager.PlayBGM();
		if (ThemeCtrl.CheckTheme != null)
		{
			ThemeCtrl.CheckTheme();
		}
	}

	public static bool IsGiftPackage(string key)
	{
		// Only the exact string "true" counts; a missing key reads as an empty string, which gives
		// false.
		return PlayerPrefs.GetString("GiftPackage" + key) == "true";
	}

	public static void SetGiftPackage(string key, string value)
	{
		PlayerPrefs.SetString("GiftPackage" + key, value);
	}

	public static bool IsGame()
	{
		// A missing key reads as an empty string, which is not "false", so it counts as a game.
		return PlayerPrefs.GetString("isgame") != "false";
	}

	public static int ChangeCardsNum
	{
		get
		{
			return PlayerPrefs.GetInt("ChangeCardsNum", 0);
		}
		set
		{
			PlayerPrefs.SetInt("ChangeCardsNum", value);
		}
	}

	public static int ADTimes
	{
		get
		{
			return PlayerPrefs.GetInt("ADTimes", 0);
		}
		set
		{
			PlayerPrefs.SetInt("ADTimes", value);
		}
	}
}
