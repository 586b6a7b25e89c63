/*
 * Loads a scene by its build index, or quits the application.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeScene : MonoBehaviour {
	public void ChangeToScene(int sceneToChangeTo)
	{
		Application.LoadLevel(sceneToChangeTo);
	}
	
	public void ExitGame()
	{
		Application.Quit();
	}
}
