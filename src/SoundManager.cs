/*
 * Plays sound effects and looping background music from a static key-to-clip table, with volume,
 * sound and music switches kept in PlayerPrefs. Awake stores Instance, and Init must run before
 * any Play because it creates the effect AudioSources and fills the table. Each setter clamps or
 * stores its value and then calls CheckBGM, which recomputes the music volume from all three
 * settings.
 */
using System;
using System.Collections;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	private void Awake()
	{
		SoundManager.Instance = this;
	}

	public void Init()
	{
		SoundManager.AS = base.gameObject.AddComponent<AudioSource>();
		SoundManager.hitAS = base.gameObject.AddComponent<AudioSource>();
		SoundManager.hitAS.volume = 0.45f;
		// Writes the default of 10 so the preference exists from the first run.
		if (!PlayerPrefs.HasKey("SoundValue"))
		{
			SoundManager.SoundValue = 10;
		}
		for (int i = 0; i < this.sounds.Length; i++)
		{
			SoundManager.Sounds[this.keys[i]] = this.sounds[i];
		}
	}

	public static AudioClip[] GetAll()
	{
		AudioClip[] all = new AudioClip[SoundManager.Sounds.Count];
		int index = 0;
		foreach (object clip in SoundManager.Sounds.Values)
		{
			all[index++] = (AudioClip)clip;
		}
		return all;
	}

	public static AudioClip Load(string key)
	{
		return (AudioClip)SoundManager.Sounds[key];
	}

	public static void Play(string key, float pitch = 1f)
	{
		// Nothing plays when sound is off or SoundValue is 0; otherwise the volume is SoundValue /
		// 10, so a value of 7 plays at 0.7.
		if (SoundManager.SoundState && SoundManager.SoundValue > 0)
		{
			if (key == string.Empty)
			{
				SoundManager.hitAS.volume = SoundManager.SoundValue / 10f;
				SoundManager.hitAS.pitch = pitch;
				SoundManager.hitAS.clip = SoundManager.Load(key);
				SoundManager.hitAS.Play();
			}
			else
			{
				SoundManager.AS.volume = SoundManager.SoundValue / 10f;
				SoundManager.AS.pitch = pitch;
				// PlayOneShot lets effects overlap on one source instead of cutting each other
				// off.
				SoundManager.AS.PlayOneShot(SoundManager.Load(key));
			}
		}
	}

	public static void Play(int type)
	{
		// Casts the index to SoundType and uses its name as the key, so 2 plays the clip keyed
		// shoot.
		SoundManager.Play(((SoundManager.SoundType)type).ToString(), 1f);
	}

	public static void PlayBGM()
	{
		// The music source is made once; after CloseBGM destroys it, the next call builds a new
		// one.
		if (SoundManager.BGMAS == null)
		{
			SoundManager.BGMAS = SoundManager.Instance.gameObject.AddComponent<AudioSource>();
			SoundManager.BGMAS.clip = SoundManager.Load(string.Empty);
			SoundManager.BGMAS.loop = true;
			SoundManager.BGMAS.Play();
			SoundManager.CheckBGM();
		}
	}

	public static void CloseBGM()
	{
		UnityEngine.Object.DestroyImmediate(SoundManager.BGMAS);
		SoundManager.BGMAS = null;
	}

	public static void CheckBGM()
	{
		if (SoundManager.BGMAS != null)
		{
			if (SoundManager.MusicState && SoundManager.SoundState && SoundManager.SoundValue > 0)
			{
				// Music runs at 80% of the effect volume, so SoundValue 5 gives 0.4.
				SoundManager.BGMAS.volume = SoundManager.SoundValue / 10f * 0.8f;
			}
			else
			{
				SoundManager.BGMAS.volume = 0f;
			}
		}
	}

	public static int SoundValue
	{
		get
		{
			return PlayerPrefs.GetInt("SoundValue", 10);
		}
		set
		{
			// Out-of-range values are clamped, so 15 stores 10 and -3 stores 0.
			PlayerPrefs.SetInt("SoundValue", Mathf.Clamp(value, 0, 10));
			SoundManager.CheckBGM();
		}
	}

	public static bool SoundState
	{
		get
		{
			return PlayerPrefs.GetInt("SoundState", 1) > 0;
		}
		set
		{
			if (value)
			{
				PlayerPrefs.SetInt("SoundState", 1);
				// AudioListener.volume mutes or restores all audio in the game, not just this
				// manager's sources.
				AudioListener.volume = 1f;
			}
			else
			{
				PlayerPrefs.SetInt("SoundState", 0);
				AudioListener.volume = 0f;
			}
			SoundManager.CheckBGM();
		}
	}

	public static bool MusicState
	{
		get
		{
			return PlayerPrefs.GetInt("MusicState", 1) > 0;
		}
		set
		{
			if (value)
			{
				PlayerPrefs.SetInt("MusicState", 1);
			}
			else
			{
				PlayerPrefs.SetInt("MusicState", 0);
			}
			SoundManager.CheckBGM();
		}
	}

	public static SoundManager Instance;

	public const string FileName = "SoundList";

	public const string Filter = "wav|mp3|ogg";

	public AudioClip[] sounds;

	public string[] keys;

	private static Hashtable Sounds = new Hashtable();

	private static AudioSource AS = null;

	private static AudioSource hitAS = null;

	private static AudioSource BGMAS = null;

	public enum SoundType
	{
		bubblepop,
		gameover2,
		shoot,
		thump2,
		click,
		click2,
		compliment,
		gong,
		peergynt,
		__martian__classic,
		__everheat__menusound3,
		bubblepop2,
		powerup2,
		__datasoundsample__glass,
		levelcompleted2,
		laser_shoot,
		laser_touch,
		laser_hum2,
		laser_activate1,
		unlock_world,
		spin2,
		purchase_confirmation,
		icebreaker2,
		click_prizewheel,
		birds,
		space,
		BGM,
		all
	}
}
