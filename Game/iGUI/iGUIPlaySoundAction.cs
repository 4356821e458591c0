/*
 * Plays the configured clip on the caller's audio source, adding a non-autoplaying source at init
 * if one is missing.
 */
using UnityEngine;
using iGUI;

namespace iGUI {
	public class iGUIPlaySoundAction:iGUIAction {
		
		public AudioClip clip;
		
		public iGUIPlaySoundAction():base()
		{
		}
		
		public override void init(iGUIElement caller)
		{
			base.init(caller);
			if(caller.gameObject.audio == null) {
				caller.gameObject.AddComponent<AudioSource>();
				caller.gameObject.audio.playOnAwake = false;
				caller.gameObject.audio.clip = clip;
			}
		}
		
		public override void act(iGUIElement caller)
		{
			// Reassigned on every trigger, since a pre-existing source may hold a different clip.
			caller.gameObject.audio.clip = clip;
			caller.gameObject.audio.Play();
		}
	}
}
