/*
 * Waits gracePeriod and then animPeriod seconds, then draws 0 to 2 from Random.Range(0,3). A 1
 * sets the Action1 animator bool, a 2 sets Action2, and a 0 does nothing, so the draw is retried
 * the next frame. A fired action resets both timers, and the following frame clears both bools, so
 * each action is raised for one frame only.
 */
using UnityEngine;

public class Main_Menu : MonoBehaviour {
	public Animator anim;
	public GameObject[] Buttons;

	float animTimer;
	public float animPeriod;
	public float gracePeriod;
	float graceTimer;
	int randNum;

	bool playingAnim;

	// Use this for initialization
	void Start () {
		playingAnim = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(graceTimer >= gracePeriod){
			if(!playingAnim){
				if(animTimer >= animPeriod){
					randomAnim();
				}
				else{
					animTimer = animTimer + Time.deltaTime;
				}
			}
			else{
				anim.SetBool("Action1", false);
				anim.SetBool("Action2", false);
				playingAnim = false;
			}
		}
		else{
			graceTimer = graceTimer + Time.deltaTime;
		}
	}

	//Random animation
	void randomAnim(){
		randNum = Random.Range(0,3);
		if (randNum == 1){
			anim.SetBool("Action1", true);
			animTimer = 0f;
			graceTimer = 0f;
			playingAnim = true;
		}
		else if (randNum == 2){
			anim.SetBool("Action2", true);
			animTimer = 0f;
			graceTimer = 0f;
			playingAnim = true;
		}
		else{
			//nothing
		}
	}

	void delayTimer(){
		
	}
}
