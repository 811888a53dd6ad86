/*
 * Swaps the background sprite whenever ThemeCtrl raises CheckTheme, and listens only while
 * enabled; theme ID 3 loads the sprite keyed Theme/BackGround/3.png.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class BackGround : MonoBehaviour
{
	private void Awake()
	{
		this.BGImg = base.GetComponent<Image>();
	}

	private void OnEnable()
	{
		ThemeCtrl.CheckTheme += this.CheckTheme;
	}

	private void OnDisable()
	{
		ThemeCtrl.CheckTheme -= this.CheckTheme;
	}

	private void CheckTheme()
	{
		this.BGImg.sprite = SpriteManager.Load(string.Format("Theme/BackGround/{0}.png", ThemeCtrl.BGThemeID));
	}

	private Image BGImg;
}
