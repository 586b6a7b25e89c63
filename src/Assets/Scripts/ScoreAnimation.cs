using UnityEngine;

public class ScoreAnimation : MonoBehaviour {

	/// <summary>
	/// No behaviour; exposes a single inspector flag.
	/// </summary>
	public bool scoreIncrease;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
