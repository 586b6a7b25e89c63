/*
 * Runs the waves as a repeating cycle of six levels. Update starts the current level's coroutine
 * only while busy is false. Each coroutine clears busy only after its five waves and the
 * levelDelay pause, so only one level runs at a time. A wave is requested by passing a count to
 * WaveSpawner. Every level except the first also shows a plus1000 popup and adds scorePerLevel
 * when it starts. After the sixth level, level returns to 0 and the cycle repeats with the
 * shortened waveFrequency.
 */
using UnityEngine;
using System.Collections;

public class LevelController : MonoBehaviour {

	private int level;
	private bool busy;
	private ScoreController SC;
	public int levelDelay = 15;
	public float waveFrequency = 8;
	public GameObject waveSpawner;
	public GameObject plus1000;

	// Use this for initialization
	void Start () {
		SC = ScoreController.SC;
	}

	// Update is called once per frame
	void Update () {
		// busy blocks restarts while a coroutine runs, and level changes only inside the
		// coroutines, so at most one branch matches in a frame.
		if(!busy){
			if(level == 5){
				busy = true;
				// Coroutines are started by name string, so renaming a spawnSingleWave method
				// stops it from starting without any compile error.
				StartCoroutine("spawnSingleWave6");
				Instantiate(plus1000, new Vector3(-31f, -2.6f,0f), Quaternion.identity);
				SC.increaseScoreLevel(SC.scorePerLevel);
			}
			if(level == 4){
				busy = true;
				StartCoroutine("spawnSingleWave5");
				Instantiate(plus1000, new Vector3(-31f, -2.6f,0f), Quaternion.identity);
				SC.increaseScoreLevel(SC.scorePerLevel);
			}
			if(level == 3){
				busy = true;
				StartCoroutine("spawnSingleWave4");
				Instantiate(plus1000, new Vector3(-31f, -2.6f,0f), Quaternion.identity);
				SC.increaseScoreLevel(SC.scorePerLevel);
			}
			if(level == 2){
				busy = true;
				StartCoroutine("spawnSingleWave3");
				Instantiate(plus1000, new Vector3(-31f, -2.6f,0f), Quaternion.identity);
				SC.increaseScoreLevel(SC.scorePerLevel);
			}
			if(level == 1){
				busy = true;
				StartCoroutine("spawnSingleWave2");
				Instantiate(plus1000, new Vector3(-31f, -2.6f,0f), Quaternion.identity);
				SC.increaseScoreLevel(SC.scorePerLevel);
			}
			if(level == 0){
				busy = true;
				StartCoroutine("spawnSingleWave1");


			}
		}
	}


	void increaseFrequency(){
		if(waveFrequency > 0){
			waveFrequency -= 0.5f;
		}
	}

	/// <summary>
	/// Only raises the request; WaveSpawner moves out and spawns sNumb enemies (1 to 3) on later
	/// frames.
	/// </summary>
	void spawnWave(int sNumb){
		waveSpawner.GetComponent<WaveSpawner>().spawnNumber = sNumb;
		waveSpawner.GetComponent<WaveSpawner>().initiateSpawnSequence = true;
	}

	void winning(){
		
	}

	IEnumerator spawnSingleWave1() {

		yield return new WaitForSeconds(waveFrequency);
		spawnWave(1);
		yield return new WaitForSeconds(waveFrequency);
		spawnWave(1);
		yield return new WaitForSeconds(waveFrequency);
		spawnWave(2);
		yield return new WaitForSeconds(waveFrequency);
		spawnWave(2);
		yield return new WaitForSeconds(waveFrequency);
		spawnWave(3);
		// level advances before the levelDelay pause, but Update cannot start the next level until
		// busy is cleared.
		level++;
		yield return new WaitForSeconds(levelDelay);
		busy = false;
		print(level);
	}

	IEnumerator spawnSingleWave2() {
		
		yield return new WaitForSeconds(waveFrequency);
		spawnWave(1);
		yield return new WaitForSeconds(waveFrequency);
		spawnWave(2);
		yield return new WaitForSeconds(waveFrequency);
		spawnWave(2);
		yield return new WaitForSeconds(waveFrequency);
		spawnWave(3);
		yield return new WaitForSeconds(waveFrequency);
		spawnWave(3);
		level++;
		// The gap between waves drops by 2, or becomes 0.5 once it is 2 or less. From the default
		// 8, it is 6 after this level, 4 after spawnSingleWave4, 2 after spawnSingleWave6, and 0.5
		// from the next cycle onward.
		if(waveFrequency > 2){
			waveFrequency -= 2;
		}
		else{
			waveFrequency = 0.5f;
		}
		yield return new WaitForSeconds(levelDelay);
		busy = false;
		print(level);
	}

	IEnumerator spawnSingleWave3() {
		
		yield return new WaitForSeconds(waveFrequency);
		spawnWave(2);
		yield return new WaitForSeconds(waveFrequency);
		spawnWave(2);
		yield return new WaitForSeconds(waveFrequency);
		spawnWave(2);
		yield return new WaitForSeconds(waveFrequency);
		spawnWave(3);
		yield return new WaitForSeconds(waveFrequency);
		spawnWave(3);
		level++;
		yield return new WaitForSeconds(levelDelay);
		busy = false;
		print(level);
	}
	
	IEnumerator spawnSingleWave4() {
		
		yield return new WaitForSeconds(waveFrequency);
		spawnWave(2);
		yield return new WaitForSeconds(waveFrequency);
		spawnWave(2);
		yield return new WaitForSeconds(waveFrequency);
		spawnWave(3);
		yield return new WaitForSeconds(waveFrequency);
		spawnWave(3);
		yield return new WaitForSeconds(waveFrequency);
		spawnWave(3);
		level++;
		if(waveFrequency > 2){
			waveFrequency -= 2;
		}
		else{
			waveFrequency = 0.5f;
		}
		yield return new WaitForSeconds(levelDelay);
		busy = false;
		print(level);
	}

	IEnumerator spawnSingleWave5() {
		
		yield return new WaitForSeconds(waveFrequency);
		spawnWave(1);
		yield return new WaitForSeconds(waveFrequency);
		spawnWave(1);
		yield return new WaitForSeconds(waveFrequency);
		spawnWave(2);
		yield return new WaitForSeconds(waveFrequency);
		spawnWave(2);
		yield return new WaitForSeconds(waveFrequency);
		spawnWave(3);
		level++;
		yield return new WaitForSeconds(levelDelay);
		busy = false;
		print(level);
	}

	IEnumerator spawnSingleWave6() {
		
		yield return new WaitForSeconds(waveFrequency);
		spawnWave(3);
		yield return new WaitForSeconds(waveFrequency);
		spawnWave(3);
		yield return new WaitForSeconds(waveFrequency);
		spawnWave(3);
		yield return new WaitForSeconds(waveFrequency);
		spawnWave(3);
		yield return new WaitForSeconds(waveFrequency);
		spawnWave(3);
		// Returns to the first level. waveFrequency is not restored, so the next cycle runs
		// faster.
		level = 0;
		if(waveFrequency > 2){
			waveFrequency -= 2;
		}
		else{
			waveFrequency = 0.5f;
		}
		yield return new WaitForSeconds(levelDelay);
		busy = false;
		print(level);
	}

}
