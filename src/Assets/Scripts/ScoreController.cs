/*
 * Holds the running score behind the static SC handle, and other scripts add to it through
 * increaseScoreLevel. Each frame it writes the score to PlayerPrefs, refreshes both text labels,
 * and raises the saved HighScore when the score passes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreController : MonoBehaviour {

	public static ScoreController SC;

	public int score;
	public int highScore;

	public Text currentScoreUI;
	public Text highScoreUI;

	public int scorePerLevel = 1000;
	public int scorePerEnemyHit = 5;
	public int scorePerEnemyKilled = 10;

	void Awake () {
		SC = gameObject.GetComponent<ScoreController>();
	}

	void Update () {
		print(score);
		PlayerPrefs.SetInt("Score", score);
		currentScoreUI.text = "SCORE: " + PlayerPrefs.GetInt("Score");
		highScoreUI.text = "HIGHSCORE: " + PlayerPrefs.GetInt("HighScore");

		if(PlayerPrefs.GetInt("Score") > PlayerPrefs.GetInt("HighScore")){
			PlayerPrefs.SetInt("HighScore", score);
		}
	}

	public void increaseScoreLevel(int scoreToAdd){
		score += scoreToAdd;
	}
}
