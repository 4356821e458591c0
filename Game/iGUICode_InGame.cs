using System;
using iGUI;
using UnityEngine;

/// <summary>
/// The in-game controls; the round's end makes its pause button passive.
/// </summary>
[Serializable]
public class iGUICode_InGame : MonoBehaviour
{
	static iGUICode_InGame instance;

	[HideInInspector]
	public iGUIButton pauseButton;

	void Awake() {
		instance = this;
	}

	public static iGUICode_InGame getInstance() {
		return instance;
	}
}
