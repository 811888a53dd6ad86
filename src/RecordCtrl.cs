/*
 * Keeps the highest score per draw count, under the key MaxScore1 or MaxScore3.
 */
using System;
using UnityEngine;

public class RecordCtrl : MonoBehaviour
{
	public static void CheckRecord(int score)
	{
		if (score > PlayerPrefs.GetInt("MaxScore" + GameCtrl.Draw, 0))
		{
			PlayerPrefs.SetInt("MaxScore" + GameCtrl.Draw, score);
		}
	}
}
