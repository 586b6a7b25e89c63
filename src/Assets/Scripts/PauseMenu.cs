/*
 * Toggles pause on the Pause button. Each frame it shows or hides PauseUI and sets Time.timeScale
 * to 0 or 1 to match paused.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour {

	public GameObject PauseUI;
	bool paused;

	// Use this for initialization
	void Start () {
		PauseUI.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetButtonDown("Pause")){
			paused = !paused;
		}

		if(paused){
			PauseUI.SetActive(true);
			Time.timeScale = 0;
		}
		if(!paused){
			PauseUI.SetActive(false);
			Time.timeScale = 1;
		}
	}

	public void Resume(){
		paused = false;
	}
	
	public void Restart() {
		Application.LoadLevel (Application.loadedLevel);
	}
	public void MainMenu() {
		// timeScale survives a scene load, so it is set back to 1 before loading the menu.
		Time.timeScale = 1;
		Application.LoadLevel (0);
	}
	public void Quit() {
		Application.Quit ();
	}
}
