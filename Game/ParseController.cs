using UnityEngine;
using System;
using System.Threading.Tasks;
using Parse;

/// <summary>
/// Keeps the best time-attack score on the device and submits each round's score to the backend.
/// </summary>
public class ParseController : SingletonBehaviour<ParseController>
{
	private Task submitTask;

	public int MaxScoreLocal {
		get {
			return PlayerPrefs.GetInt("MaxScoreLocal", 0);
		}
	}

	/// <summary>
	/// False while an earlier submit is still running; otherwise saves the score and calls onDone when
	/// the backend answers.
	/// </summary>
	public bool submitTimeAttackScore(int score, Action<Task> onDone) {
		if (submitTask != null && !submitTask.IsCompleted) {
			return false;
		}
		if (score > MaxScoreLocal) {
			PlayerPrefs.SetInt("MaxScoreLocal", score);
		}
		ParseObject entry = new ParseObject("TimeAttackScore");
		entry["score"] = score;
		submitTask = entry.SaveAsync().ContinueWith(onDone, TaskContinuationOptions.ExecuteSynchronously);
		return true;
	}
}
