/*
 * ReCheck replaces a Text's Chinese string with the same row's column LanaguageID. Text that has
 * no row in the table is left unchanged.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LanguageCtrl : MonoBehaviour
{
	public void ReCheck()
	{
		Text text = base.GetComponent<Text>();
		foreach (string[] entry in LanguageCtrl.Table)
		{
			if (entry[0] == text.text)
			{
				text.text = entry[SetCtrl.LanaguageID];
				return;
			}
		}
	}

	private static string[][] Table = new string[][]
	{
		new string[] { "恭喜获得魔法棒x1", "Magic wand x1 received" },
		new string[] { "恭喜您解锁了所有主题", "All themes unlocked" }
	};
}
