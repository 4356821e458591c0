namespace iGUI {
	using System.Collections.Generic;
	using UnityEngine;
	/// <summary>
	/// iGUI animations base class
	/// </summary>
	public abstract class iGUITweenActionBase:iGUIAction {
		/// <summary>
		/// The time of tweening.
		/// </summary>
		public float time = 1;
		/// <summary>
		/// The easing type.
		/// </summary>
		public iTweeniGUI.EaseType easeType = iTweeniGUI.EaseType.linear;
		/// <summary>
		/// The loop type.
		/// </summary>
		public iTweeniGUI.LoopType loopType = iTweeniGUI.LoopType.none;
		/// <summary>
		/// Actions will be triggered when tweening completes.
		/// </summary>
		public iGUIAction[] onComplete = new iGUIAction[0];
		/// <summary>
		/// Whether call onComplete when current tween is halted by another tween action.
		/// </summary>
		public bool completeOnInterrupt = true;
		protected System.Collections.Hashtable ht;
		/// <summary>
		/// Init the current action.
		/// </summary>
		/// <param name="caller">Caller element.</param>
		public override void init(iGUIElement caller) {
			base.init(caller);
			if(!Application.isPlaying) {
				return;
			}
			if(targets.Length == 0) {
				targets = new iGUIElement[1];
				targets[0] = caller;
			}
			caller.initActions(onComplete);
		}
		/// <summary>
		/// Act on the specified target.
		/// </summary>
		public abstract void act(iGUIElement target, System.Collections.Hashtable ht);
		/// <summary>
		/// Act on all elements.
		/// </summary>
		public override void act(iGUIElement caller) {
			readyToExecute = true;
			if(easeType == iTweeniGUI.EaseType.punch) {
				easeType = iTweeniGUI.EaseType.easeInOutElastic;
			}
			foreach(iGUIElement target in targets) {
				ht = new System.Collections.Hashtable();
				ht.Add("time", time);
				ht.Add("ignoretimescale", true);
				ht.Add("easetype", easeType);
				ht.Add("looptype", loopType);
				ht.Add("oncomplete", "completed");
				ht.Add("oncompletetarget", caller.gameObject);
				ht.Add("oncompleteparams", this);
				if(completeOnInterrupt) {
					ht.Add("ondestroy", "completed");
					ht.Add("ondestroytarget", caller.gameObject);
					ht.Add("ondestroyparams", this);
				}
				act(target, ht);
			}
		}
		/// <summary>
		/// Tweens the complete method.
		/// </summary>
		public virtual void tweenComplete() {
		}
		/// <summary>
		/// Call this method after all tweening finished.
		/// </summary>
		public void completed() {
			if(readyToExecute) {
				tweenComplete();
				caller.executeActions(onComplete);
				readyToExecute = false;
			}
		}
		private bool readyToExecute = false;
	}
}
