/*
 * Exposes the time-attack HUD's score and countdown labels and its game-over container with its
 * score labels, through a static accessor that returns whichever instance ran Awake last.
 */
using System;
using iGUI;
using UnityEngine;

/// <summary>
/// The time-attack HUD (score, countdown) and its game-over panel.
/// </summary>
[Serializable]
public class iGUICode_TimeAttack : MonoBehaviour
{
	static iGUICode_TimeAttack instance;

	[HideInInspector]
	public iGUILabel score;
	[HideInInspector]
	public iGUILabel countdown;
	[HideInInspector]
	public iGUIContainer gameOver;
	[HideInInspector]
	public iGUILabel scoreLabel;
	[HideInInspector]
	public iGUILabel bestScoreLabel;
	[HideInInspector]
	public iGUILabel newHighScoreLabel;

	void Awake() {
		instance = this;
	}

	public static iGUICode_TimeAttack getInstance() {
		return instance;
	}
}
