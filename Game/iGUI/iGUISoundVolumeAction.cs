using UnityEngine;
using System;
using System.Reflection;

namespace iGUI
{
	/// <summary>
	/// This action sets all volume of AudioSource playing in current scene.
	/// </summary>
	public class iGUISoundVolumeAction : iGUIAction
	{
		public float startVolume = 1;
		
		/// <summary>
		/// -100 marks that no volume has been applied yet; the first act replaces it with
		/// startVolume before any scaling.
		/// </summary>
		private float lastVolume = -100;
		private bool isSlider = false;
		private bool isFloat = false;
		
		private void Start()
		{
			/* Detect slider existence */
			iGUIElement element = gameObject.GetComponent<iGUIElement>();
			Type elementType = element.GetType();
			if (elementType == typeof(iGUIFloatHorizontalSlider) ||
				elementType == typeof(iGUIFloatVerticalSlider) ||
				elementType == typeof(iGUIIntHorizontalSlider) ||
				elementType == typeof(iGUIIntVerticalSlider))
			{
				isSlider = true;
				if (elementType.Name.Contains("Float"))
				{
					isFloat = true;
					// Sliders start at max so the first reading maps to full volume.
					elementType.GetField("value").SetValue(element, element.GetType().GetField("max").GetValue(element));
				}
				else
				{
					isFloat = false;
					elementType.GetField("value").SetValue(element, element.GetType().GetField("max").GetValue(element));
				}
			}
		}
		
		public override void act(iGUIElement caller)
		{
			/* Calculate volume */
			float volume;
			if (isSlider)
			{
				if (isFloat)
				{
					float min = (float)caller.GetType().GetField("min").GetValue(caller);
					float max = (float)caller.GetType().GetField("max").GetValue(caller);
					float value = (float)caller.GetType().GetField("value").GetValue(caller);
					// Normalises the slider to 0..1, e.g. min 0, max 10, value 5 gives 0.5; equal
					// min and max divides by zero.
					volume = (value - min) / (max - min);
				}
				else
				{
					int min = (int)caller.GetType().GetField("min").GetValue(caller);
					int max = (int)caller.GetType().GetField("max").GetValue(caller);
					int value = (int)caller.GetType().GetField("value").GetValue(caller);
					// The cast to float comes before the division so integer sliders do not
					// truncate to 0 or 1.
					volume = (float)(value - min) / (max - min);
				}
			}
			else
			{
				// Without a slider each act toggles; a muted state is stored as 0.05 after
				// clamping, so the next press restores 1.
				if (Mathf.Approximately(lastVolume, 0.05f))
				{
					volume = 1;
				}
				else
				{
					volume = 0;
				}
			}
			// Volume never drops below 0.05, so the divisor lastVolume stays non-zero in later
			// rescaling.
			if (volume < 0.05f)
			{
				volume = 0.05f;
			}
			
			/* Calculate lastVolume */
			if (lastVolume < -99.0f)
			{
				lastVolume = startVolume;
			}
			
			/* Find all AudioSource and change its volume */
			UnityEngine.Object[] objs = UnityEngine.Object.FindObjectsOfType(typeof(AudioSource));
			foreach (AudioSource obj in objs)
			{
				// Values under 0.06 count as silence; sources are muted, and scaled to that level
				// too, so unmuting rescales them from it to the new level.
				if (volume < 0.06f)
				{
					obj.mute = true;
					obj.audio.volume = obj.audio.volume / lastVolume * volume;
				}
				else if (lastVolume < 0.06f)
				{
					// Coming back from mute unmutes and rescales from the muted level.
					obj.mute = false;
					obj.audio.volume = obj.audio.volume / lastVolume * volume;
				}
				else
				{
					// Rescales each source relative to the last applied level, e.g. 0.8 at level
					// 0.5 becomes 0.4 at level 0.25, preserving per-source balance.
					obj.audio.volume = obj.audio.volume / lastVolume * volume;
				}
			}
			
			/* Change lastVolume */
			lastVolume = volume;
		}
	}
}
