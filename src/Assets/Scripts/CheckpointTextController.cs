/*
 * Makes a sprite rise at riseRate units per second while its alpha fades linearly to zero over
 * fadePeriod seconds, then destroys it.
 */
using UnityEngine;

public class CheckpointTextController : MonoBehaviour {

	private SpriteRenderer _sr;

	private float fadeTimer = 2;
	public float fadePeriod = 2;
	public float riseRate = 1;


	// Use this for initialization
	void Start () {
		_sr = gameObject.GetComponent<SpriteRenderer>();
		fadeTimer = fadePeriod;
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + riseRate * Time.deltaTime, gameObject.transform.position.z);

		fadeTimer -= Time.deltaTime;
		// Alpha is the remaining fraction of fadePeriod: with fadePeriod 2, it is 0.5 after one
		// second.
		_sr.color = new Vector4(_sr.color.r, _sr.color.g, _sr.color.b, fadeTimer/fadePeriod);
		if(_sr.color.a <= 0){
			Destroy(gameObject);
		}
	}
}
