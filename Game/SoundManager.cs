/*
 * Plays named sound effects from AudioSources that are created at startup on this object. Awake
 * builds one source per variation of each AudioItem and indexes the items by clipName, so Play and
 * PlayLoop can look them up by name. Each call picks a random variation. If that source is already
 * busy, the sound goes to the first idle source in a small shared pool of extra slots. When a
 * level loads, all item sources are stopped.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class AudioItem
{
	public string clipName;
	
	[System.NonSerialized]
	public AudioSource[] sources;
	/// <summary>
	/// Play and PlayLoop draw a random volume between minVolume and maxVolume only when the caller
	/// passes a volume below -0.5.
	/// </summary>
	public float minVolume = 1.0f;
	public float maxVolume = 1.0f;
	/// <summary>
	/// Number of AudioSources built for this item; each one gets its own clip.
	/// </summary>
	public int variations = 1;
}

public class SoundManager : LanlemexSingletonBehaviour<SoundManager>
{
    public AudioItem[] audioItems;
	public Dictionary<string, AudioItem> audioItemMap = new Dictionary<string, AudioItem>();

	/// <summary>
	/// Size of the overflow pool that is used when the randomly chosen source is busy.
	/// </summary>
	public int extraSlotsCount   = 2;
	private AudioSource[] extraSlots;

	public bool mute = false;

	protected override void Awake()
	{
		// Sources are built only when no Instance exists yet, and this happens before base.Awake
		// runs.
		if(Instance == null)
		{
			InitRoutine();
		}
		
		base.Awake();
	}
	
	private void InitRoutine()
	{
		GameObject go = this.gameObject;
		
		foreach(AudioItem item in audioItems)
		{
			item.sources = new AudioSource[item.variations];
			for(int i = 0; i < item.variations; i++)
			{
				item.sources[i] = go.AddComponent<AudioSource>();
				
				if(i == 0)
				{
					// Variation clips are loaded by suffix: with variations = 3 and clipName
					// "hit", the clips are "hit", "hit1" and "hit2".
					item.sources[i].clip = Resources.Load<AudioClip>(item.clipName);
				}
				else
				{
					item.sources[i].clip = Resources.Load<AudioClip>(item.clipName + i);
				}
			}
			
			// Dictionary.Add throws if two items share a clipName.
			audioItemMap.Add(item.clipName, item);
		}

		extraSlots = new AudioSource[extraSlotsCount];
		for (int i = 0; i < extraSlotsCount; i++) 
		{
			extraSlots [i] = go.AddComponent<AudioSource> ();
		}
	}

	private void OnLevelWasLoaded()
	{
		foreach(AudioItem item in audioItems)
		{
			for(int i = 0; i < item.variations; i++)
			{
				if(item != null && item.sources != null && item.sources[i] != null)
				{
					item.sources[i].Stop();
				}
			}
		}
	}
	
	/// <summary>
	/// A name missing from audioItemMap throws a KeyNotFoundException. Random.Range with ints
	/// excludes its max, so the index runs from 0 to variations - 1.
	/// </summary>
	public void Play(string name, float volume = -1, float pitch = 1)
	{
		if (mute) 
			return;
		
		AudioItem item = audioItemMap[name];
		int index = Random.Range(0, item.variations);
		AudioSource source = item.sources[index];
		
		if(!source.isPlaying)
		{
			source.pitch = pitch;
			
			// The default of -1 selects a random volume; for example, passing 0.3 uses 0.3
			// exactly.
			if(volume < -0.5f)
			{
				source.volume = Random.Range (item.minVolume, item.maxVolume);
			}
			else
			{
				source.volume = volume;
			}
			
			source.loop = false;
			source.Play();
		}
		else
		{
			PlayOnExtraSlot(name, volume, pitch);
		}
    }

	public void PlayLoop(string name, float volume = -1, float pitch = 1)
	{
		if (mute) 
			return;
		
		AudioItem item = audioItemMap[name];
		int index = Random.Range(0, item.variations);
		AudioSource source = item.sources[index];
		
		if(!source.isPlaying)
		{
			source.pitch = pitch;
			
			if(volume < -0.5f)
			{
				source.volume = Random.Range(item.minVolume, item.maxVolume);
			}
			else
			{
				source.volume = volume;
			}
			
			source.loop = true;
			source.Play();
		}
		else
		{
			PlayOnExtraSlot(name, volume, pitch);
		}
    }

	/// <summary>
	/// The sound is dropped if every extra slot is playing. The slot always plays once without
	/// looping, even when called from PlayLoop.
	/// </summary>
	private void PlayOnExtraSlot(string name, float volume, float pitch)
	{
		if (mute) 
			return;

		AudioItem item = audioItemMap[name];
		int index = Random.Range(0, item.variations);
		AudioSource originSource = item.sources[index];

		for (int i = 0; i < extraSlotsCount; i++) 
		{
			if (extraSlots[i].isPlaying)
				continue;
			
			AudioSource targetSource = extraSlots[i];
			targetSource.clip   = originSource.clip;
			targetSource.pitch  = pitch;
			targetSource.volume = volume < -0.5f ? Random.Range(item.minVolume, item.maxVolume) : volume;
			targetSource.loop   = false;
			
			targetSource.Play();
			
			break;
		}
	}
}
