/*
 * Runs the time-attack mode. A countdown runs down each frame while score builds per second, and
 * each goal adds both score and time. When time runs out, the game freezes, listeners are told,
 * the results and high-score flag are shown, the score is submitted and recording stops. AddScore
 * animates the on-screen score with a tween, and Update leaves the label alone while that tween
 * runs. There are also helpers that disable the keeper or shrink the defenders for a set time.
 */
using UnityEngine;
using System.Collections;
using iGUI;
using System;

public class TimeAttackController : SingletonBehaviour<TimeAttackController>
{		
	[NonSerialized]
	public bool isOutOfTime = false;

	public float remainingTime = 30;
	public float scorePerSeconds = 1;
	public float scorePerGoals = 10;
	public float timeBonusPerGoals = 10;

	public event Action OnOutOfTime = delegate {};

	private float score;

	private int m_displayedScore;
	/// <summary>
	/// The setter also refreshes the label with five padded digits, so 42 shows as "00042".
	/// </summary>
	public int displayedScore {
		get {
			return m_displayedScore;
		}
		set {
			m_displayedScore = value;
			iGUICode_TimeAttack.getInstance().score.label.text = m_displayedScore.ToString("00000");
		}
	}

	void Start() {
		GoalDetector.Instance.OnGoalScored += GoalScored;
		DifficultyController.Instance.setDifficulty(0);
	}

	void GoalScored() {
		remainingTime += timeBonusPerGoals;
		AddScore(scorePerGoals);
	}

	GoTween scoreTween;

	void Update() {
		// Once out of time, Update returns at once, so OutOfTime runs only once.
		if (isOutOfTime) {
			return;
		}

		remainingTime -= Time.deltaTime;
		score += Time.deltaTime * scorePerSeconds;

		if (remainingTime < 0) {
			OutOfTime();
		}

		// Setting the value here only while no score tween is running keeps the tween's animated
		// count from being overwritten.
		if (scoreTween == null || scoreTween.state != GoTweenState.Running) {
			displayedScore = Mathf.RoundToInt(score);	
		}

		// The countdown rounds up, so 4.2 seconds left shows as 5.
		iGUICode_TimeAttack.getInstance().countdown.label.text = Utils.ToTimeString(Mathf.CeilToInt(remainingTime));
		
	}

	[NonSerialized]
	public bool isSubmittingScore = false;
	
	void OutOfTime() {
		Time.timeScale = 0f;
		isOutOfTime = true;
		remainingTime = 0;

		OnOutOfTime();

		// The local best is compared before submission, so the label shows whether this run beats
		// it.
		if (ParseController.Instance.MaxScoreLocal < Mathf.RoundToInt(score)) {
			iGUICode_TimeAttack.getInstance().newHighScoreLabel.enabled = true;
		}
		else {
			iGUICode_TimeAttack.getInstance().newHighScoreLabel.enabled = false;
		}

		iGUICode_TimeAttack.getInstance().scoreLabel.label.text = Mathf.RoundToInt(score).ToString();
		iGUICode_TimeAttack.getInstance().bestScoreLabel.label.text = ParseController.Instance.MaxScoreLocal.ToString();

		// The flag stays set until ScoreSubmitted clears it; it is false when the submit call
		// returns false.
		if (ParseController.Instance.submitTimeAttackScore(Mathf.RoundToInt(score), ScoreSubmitted)) {
			isSubmittingScore = true;
		}
		else {
			isSubmittingScore = false;
		}

		iGUICode_TimeAttack.getInstance().gameOver.setEnabled(true);
		
		iGUICode_InGame.getInstance().pauseButton.passive = true;

		var everyplayParameters = new System.Collections.Generic.Dictionary<string, object>();
		everyplayParameters.Add("Game Name", "Header World Soccer");
		everyplayParameters.Add("Score", displayedScore);

		EveryplayController.Instance.stopRecording(everyplayParameters);
	}

	void ScoreSubmitted(System.Threading.Tasks.Task task) {
		isSubmittingScore = false;
	}

	public void AddScore(float scoreToAdd) {

		score += scoreToAdd;

		// The running tween is destroyed so that a new one can restart from the current displayed
		// value.
		if (scoreTween != null) {
			scoreTween.destroy();
		}
		scoreTween = Go.to(this, 1, new GoTweenConfig()
		                   .intProp("displayedScore", Mathf.RoundToInt(score))
		                   .setEaseType(GoEaseType.QuadOut));

		// Difficulty follows the total score; for example, 2500 points gives setDifficulty(2.5).
		DifficultyController.Instance.setDifficulty(score / 1000);
	}

	public void AddTime(float timeToAdd) {
		remainingTime += timeToAdd;

	}

	public void DisableKeeper(int disableTime) {
		GameObject.Find("GoalKeeper").GetComponent<KeeperAI>().isKeeperDisabled = true;
		// The coroutine is started by name so that it can be stopped by name; a new call restarts
		// the timer instead of stacking.
		StopCoroutine("waitForKeeperDisable");
		StartCoroutine("waitForKeeperDisable", disableTime);


	} 

	private IEnumerator waitForKeeperDisable(int dt)
	{
		GoalkeeperLookAtController.Instance.enabled = false;
		yield return new WaitForSeconds(dt);
		GoalkeeperLookAtController.Instance.enabled = true;
		GameObject.Find("GoalKeeper").GetComponent<KeeperAI>().isKeeperDisabled = false;
	}


	public void FlydefendersScript(int flyTime) {
				StopCoroutine ("waitForFlyDefender");
				StartCoroutine("waitForFlyDefender", flyTime);
		}

		/// <summary>
		/// The heads are made kinematic and each defender shrinks to 0.7 over one second. After dt
		/// seconds they grow back over one second, and physics returns once that regrowth has had
		/// its second.
		/// </summary>
		private IEnumerator waitForFlyDefender(int dt)
		{

				for (int i = 0; i < LevelDataLoader.Instance.defenders.Length; i ++) {
						LevelDataLoader.Instance.defenders[i].transform.FindChild ("Head").rigidbody.isKinematic = true;
			           	 
						LevelDataLoader.Instance.defenders[i].transform.scaleTo (1f, new Vector3 (0.7f, 0.7f, 0.7f), false);
				}
				yield return new WaitForSeconds (dt);

				for (int i = 0; i < LevelDataLoader.Instance.defenders.Length; i ++) {
						LevelDataLoader.Instance.defenders[i].transform.scaleTo (1f, new Vector3 (1f, 1f, 1f), false);
				}
				yield return new WaitForSeconds (1f);

				for (int i = 0; i < LevelDataLoader.Instance.defenders.Length; i ++) {
						LevelDataLoader.Instance.defenders[i].transform.FindChild ("Head").rigidbody.isKinematic = false;
				}
		}

}
