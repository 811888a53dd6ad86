/*
 * Redeems a typed gift code. CheckPassword looks for one of three fixed prefixes, strips it, and
 * requires the rest to be an integer from 1 to 5000. Each prefix maps to a reward that GameManager
 * records, so that reward can be claimed once. Errors show on promptText for one second and
 * results on infiText for two.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GiftPackageCtrl : MonoBehaviour
{
	private void Awake()
	{
		this.promptText.text = "请在下方输入兑换码";
	}

	private void OnEnable()
	{
		this.promptText.text = "请在下方输入兑换码";
	}

	private void OnDisable()
	{
		this.inputField.text = string.Empty;
	}

	public void CheckPassword()
	{
		string code = this.inputField.text;
		// Contains and Replace match anywhere in the text, so the prefix need not come first and
		// every copy is removed: prefix plus 42 yields 42.
		if (!code.Contains("AHXDZJL") && !code.Contains("RHvschainA") && !code.Contains("RHvschainB"))
		{
			base.StartCoroutine(this.ShowPrompt("兑换码错误！"));
			return;
		}
		string key;
		string numberText;
		if (code.Contains("AHXDZJL"))
		{
			key = "1";
			numberText = code.Replace("AHXDZJL", string.Empty);
		}
		else if (code.Contains("RHvschainA"))
		{
			key = "2";
			numberText = code.Replace("RHvschainA", string.Empty);
		}
		else if (code.Contains("RHvschainB"))
		{
			key = "3";
			numberText = code.Replace("RHvschainB", string.Empty);
		}
		else
		{
			key = string.Empty;
			numberText = string.Empty;
		}
		int num;
		try
		{
			// Empty text, letters, or a value outside the int range throw here and take the error
			// path.
			num = int.Parse(numberText);
		}
		catch (Exception ex)
		{
			base.StartCoroutine(this.ShowPrompt("兑换码错误！"));
			Debug.Log("兑换码数字错误" + ex);
			return;
		}
		// The number is only range-checked: any value from 1 to 5000 gives the same reward, while
		// 0 or 5001 is rejected.
		if (num >= 1 && num <= 5000)
		{
			if (key != null)
			{
				if (key != "1")
				{
					if (key != "2")
					{
						if (key != "3")
						{
							base.StartCoroutine(this.ShowPrompt("兑换码错误！"));
						}
						else if (!GameManager.IsGiftPackage(key + "1"))
						{
							ChampionshipCtrl.PropNum += 10;
							PlayerPrefs.SetInt("OwnTheme7", 0);
							GameManager.SetGiftPackage("31", "true");
							base.StartCoroutine(this.ShowInfo("恭喜,领取成功"));
						}
						else
						{
							base.StartCoroutine(this.ShowInfo("你已经兑换过了"));
						}
					}
					else if (!GameManager.IsGiftPackage(key + "1"))
					{
						ChampionshipCtrl.Gold += 500;
						ChampionshipCtrl.PropNum += 10;
						GameManager.SetGiftPackage("21", "true");
						base.StartCoroutine(this.ShowInfo("恭喜，领取成功"));
					}
					else
					{
						base.StartCoroutine(this.ShowInfo("你已经兑换过了"));
					}
				}
				else if (!GameManager.IsGiftPackage(key + "1"))
				{
					ChampionshipCtrl.Gold += 500;
					ChampionshipCtrl.PropNum += 10;
					GameManager.SetGiftPackage("11", "true");
					base.StartCoroutine(this.ShowInfo("恭喜，领取成功"));
				}
				else
				{
					base.StartCoroutine(this.ShowInfo("你已经兑换过了"));
				}
			}
			return;
		}
		base.StartCoroutine(this.ShowPrompt("兑换码错误！"));
	}

	private IEnumerator ShowPrompt(string str)
	{
		this.promptText.text = str;
		yield return new WaitForSeconds(1f);
		this.promptText.text = "请在下方输入兑换码";
	}

	private IEnumerator ShowInfo(string str)
	{
		this.infiText.text = str;
		yield return new WaitForSeconds(2f);
		this.infiText.text = "请在下方输入兑换码";
	}

	public void CLosePanel()
	{
		base.gameObject.SetActive(false);
	}

	public Text promptText;

	public InputField inputField;

	public Text infiText;
}
