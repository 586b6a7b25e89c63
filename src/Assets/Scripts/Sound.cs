using UnityEngine;

public class Sound : MonoBehaviour {

	public AudioSource soundPlayer;
	public AudioClip clawClamp;
	public AudioClip evilLaugh;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Both methods share one source, so Snap and Laugh cut each other off.
	/// </summary>
	public void Snap(){
		soundPlayer.clip = clawClamp;
		soundPlayer.Play();
	}

	public void Laugh(){
		soundPlayer.clip = evilLaugh;
		soundPlayer.Play();
	}
}
