/*
 * Publishes this component through a static field so other scripts can play one-shot clips on its
 * AudioSource, picking clips from soundEffects.
 */
using UnityEngine;

public class AudioController : MonoBehaviour {

	public static AudioController audioController;

	private AudioSource _as;

	public AudioClip[] soundEffects = new AudioClip[3];

	void Awake () {
		audioController = gameObject.GetComponent<AudioController>();
		_as = gameObject.GetComponent<AudioSource>();
	}

	public void playSoundEffect(AudioClip clip, float loudness){
		_as.PlayOneShot(clip, loudness);
	}

	void Update () {
	
	}
}
