/*
 * Fills a static key-to-sprite table from the paired inspector arrays during its own Awake, unlike
 * the prefab and sound managers. Load therefore works once this object has awoken, and a missing
 * key returns null.
 */
using System.Collections;
using UnityEngine;

public class SpriteManager : MonoBehaviour
{
	private void Awake()
	{
		SpriteManager.Instance = this;
		this.Init();
	}

	public void Init()
	{
		for (int i = 0; i < this.sprites.Length; i++)
		{
			// A repeated key keeps the last sprite.
			SpriteManager.Sprites[this.keys[i]] = this.sprites[i];
		}
	}

	public static Sprite[] GetAll()
	{
		Sprite[] all = new Sprite[SpriteManager.Sprites.Count];
		int index = 0;
		foreach (object sprite in SpriteManager.Sprites.Values)
		{
			all[index++] = (Sprite)sprite;
		}
		return all;
	}

	public static Sprite Load(string key)
	{
		return (Sprite)SpriteManager.Sprites[key];
	}

	public static SpriteManager Instance;

	public const string FileName = "SpriteList";

	public const string Filter = "jpg|png";

	public Sprite[] sprites;

	public string[] keys;

	private static Hashtable Sprites = new Hashtable();
}
