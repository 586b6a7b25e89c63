/*
 * Places the crosshair 12 units from (-26, -11, 0), pointing from the catapault toward the mouse,
 * with the mouse's world x clamped to at least -26.
 */
using UnityEngine;

public class CrossHair : MonoBehaviour {

	Vector3 firstTargetPos;
	Vector3 position;

	public GameObject catapault;

	void Start () {
	
	}
	
	void Update () {
		firstTargetPos = Input.mousePosition;
		firstTargetPos.z = 10;
		firstTargetPos = Camera.main.ScreenToWorldPoint(firstTargetPos);

		if(firstTargetPos.x < -26){
			firstTargetPos.x = -26;
		}

		position = (firstTargetPos - catapault.transform.position).normalized * 12;

		gameObject.transform.position = position + new Vector3(-26, -11, 0);
	}
}
