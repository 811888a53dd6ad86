/*
 * Records a win: it counts wins and keeps the lowest time and step count and the highest score. A
 * loss changes nothing.
 */
using System;
using UnityEngine;

public class StatisticsCtrl : MonoBehaviour
{
	public static void ReFresh(bool win, int time, int step, int score)
	{
		if (win)
		{
			PlayerPrefs.SetInt("WinCount", PlayerPrefs.GetInt("WinCount", 0) + 1);
			// The HasKey checks let the first win set these values. Without them, a missing key
			// would read 0 and no later time or step count would be lower.
			if (!PlayerPrefs.HasKey("BestTime") || time < PlayerPrefs.GetInt("BestTime"))
			{
				PlayerPrefs.SetInt("BestTime", time);
			}
			if (!PlayerPrefs.HasKey("LeastStep") || step < PlayerPrefs.GetInt("LeastStep"))
			{
				PlayerPrefs.SetInt("LeastStep", step);
			}
			if (score > PlayerPrefs.GetInt("BestScore", 0))
			{
				PlayerPrefs.SetInt("BestScore", score);
			}
		}
	}
}
