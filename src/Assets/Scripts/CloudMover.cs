/*
 * Drifts the object along x at speed units per second and snaps it back to startingPoint once it
 * passes maxPoint, so it loops.
 */
using UnityEngine;

public class CloudMover : MonoBehaviour {
	public float speed;
	public float maxPoint;
	public float startingPoint;
	public bool left;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.transform.position += new Vector3(speed * Time.deltaTime, 0, 0);
		// left chooses the passing test: below maxPoint when travelling toward negative x, above
		// it otherwise.
		if(left){
			if(gameObject.transform.position.x < maxPoint){
				gameObject.transform.position = new Vector3(startingPoint, gameObject.transform.position.y, gameObject.transform.position.z);
			}
		}
		else{
			if(gameObject.transform.position.x > maxPoint){
				gameObject.transform.position = new Vector3(startingPoint, gameObject.transform.position.y, gameObject.transform.position.z);
			}
		}
	}
}
