using UnityEngine;

public class CastleController : MonoBehaviour {

	public float health;

	// Update is called once per frame
	void Update () {
		// Zero or below destroys the castle, so damage that goes past zero still counts.
		if(health <= 0){
			Destroy(gameObject);
		}
	}
}
