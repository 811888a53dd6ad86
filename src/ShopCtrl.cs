using System;
using UnityEngine;

public class ShopCtrl : MonoBehaviour
{
	public static int Shop1Chance
	{
		get
		{
			// Reads 10 until a value is first stored.
			return PlayerPrefs.GetInt("Shop1Chance", 10);
		}
		set
		{
			PlayerPrefs.SetInt("Shop1Chance", value);
		}
	}
}
