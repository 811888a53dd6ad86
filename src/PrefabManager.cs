/*
 * Keeps a static key-to-prefab table that Init fills from the paired keys and prefabs arrays, and
 * hands out stored prefabs or new instances by key.
 */
using System;
using System.Collections;
using UnityEngine;

public class PrefabManager : MonoBehaviour
{
	private void Awake()
	{
		PrefabManager.Instance = this;
	}

	public void Init()
	{
		for (int i = 0; i < this.prefabs.Length; i++)
		{
			// keys needs at least as many entries as prefabs, and a repeated key keeps the last
			// prefab.
			PrefabManager.Prefabs[this.keys[i]] = this.prefabs[i];
		}
	}

	public static GameObject[] GetAll()
	{
		GameObject[] all = new GameObject[PrefabManager.Prefabs.Count];
		int index = 0;
		foreach (object prefab in PrefabManager.Prefabs.Values)
		{
			all[index++] = (GameObject)prefab;
		}
		return all;
	}

	public static GameObject Load(string key)
	{
		return (GameObject)PrefabManager.Prefabs[key];
	}

	public static GameObject New(string key)
	{
		// Appends the extension, so New("Card") instantiates the entry keyed Card.prefab.
		return UnityEngine.Object.Instantiate<GameObject>(PrefabManager.Load(key + ".prefab"));
	}

	public static PrefabManager Instance;

	public const string FileName = "PrefabList";

	public const string Filter = "prefab";

	public GameObject[] prefabs;

	public string[] keys;

	private static Hashtable Prefabs = new Hashtable();
}
