/*
 * Enables one list of elements and disables another, each after its own delay. act starts both
 * coroutines, enable first. With zero delays both loops finish inside act, so an element in both
 * lists ends up disabled.
 */
using UnityEngine;
using System.Collections;
namespace iGUI
{
	public class iGUIEnableDisableAction : iGUIAction
	{
		public iGUIElement[] disableThese;
		public iGUIElement[] enableThese;
		
		public float disableDelay = 0f;
		public float enableDelay = 0f;
		
		public iGUIEnableDisableAction ()
		{
		}		
		public override void act (iGUIElement caller)
		{
			this.StartCoroutine(enableRoutine());
			this.StartCoroutine (disableRoutine());
		}
		IEnumerator enableRoutine()
		{
			// The delay is measured in real time, which ignores Time.timeScale, so it still runs
			// out while the game is paused.
			float timer = Time.realtimeSinceStartup + enableDelay;
			
			while (Time.realtimeSinceStartup < timer)
			{
				yield return null;
			}
			
			foreach(iGUIElement item in enableThese)
			{
				item.setEnabled(true);
			}
		}
		
		IEnumerator disableRoutine()
		{
			float timer = Time.realtimeSinceStartup + disableDelay;
			
			while (Time.realtimeSinceStartup < timer)
			{
				yield return null;
			}
			
			foreach(iGUIElement item in disableThese)
			{
				item.setEnabled(false);
			}
		}
	}
}
