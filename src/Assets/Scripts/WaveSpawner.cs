/*
 * When initiateSpawnSequence is set, moves right at speedForward until its x passes movementGoal,
 * then spawns enemies and clears the flag. With the flag clear, it moves left at speedBack back
 * toward its starting x.
 */
using UnityEngine;

public class WaveSpawner : MonoBehaviour {

	public float speedForward;
	public float speedBack;
	public bool initiateSpawnSequence;
	public float movementGoal;
	public float startingMovementPos;
	public GameObject enemy;

	public int spawnNumber = 3;

	// Use this for initialization
	void Start () {
		startingMovementPos = gameObject.transform.position.x;
	}
	
	// Update is called once per frame
	void Update () {
		if(initiateSpawnSequence){

			if(gameObject.transform.position.x <= movementGoal){
				move (speedForward);
			}
			
			if(gameObject.transform.position.x > movementGoal){
				spawnSequence();
			}
		}
		else{
			if(gameObject.transform.position.x >= startingMovementPos){
				move(-1*speedBack);
			}
		}
	}

	void move (float direction){
		gameObject.transform.position += new Vector3(direction, 0, 0) * Time.deltaTime;
	}

	void spawnSequence(){
		// Enemies appear 5.5 units below: the first to the left by 2 plus the x scale, the second
		// centred, and the third mirrored to the right. A spawnNumber of 1 gives only the left
		// one.
		Instantiate(enemy, gameObject.transform.position - new Vector3(2 + gameObject.transform.localScale.x, 5.5f, 0), Quaternion.identity);
		if(spawnNumber >= 2){
			Instantiate(enemy, gameObject.transform.position + new Vector3(0, -5.5f, 0), Quaternion.identity);
		}
		if(spawnNumber >= 3){
			Instantiate(enemy, gameObject.transform.position + new Vector3(gameObject.transform.localScale.x + 2, -5.5f, 0), Quaternion.identity);
		}
		initiateSpawnSequence = false;
	}
}
