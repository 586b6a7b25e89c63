/*
 * Charges and fires projectiles with the mouse. Once rateOfFirePeriod has passed since the last
 * shot, holding Fire1 grows shootTimer toward maxShootTime, converts the mouse to a world point,
 * and lights power indicators by quarter of charge. On release it stores the aim direction and
 * charge fraction in static fields, then spawns the projectile. Those fields must be set before
 * Instantiate, because ProjectileController reads them in Awake.
 */
using UnityEngine;

public class ShootController : MonoBehaviour {

	public static Vector3 shootDirection;
	public static float shootForcePercentage;
	public GameObject projectile;
	public float maxShootTime;
	public float rateOfFirePeriod = 0.3f;

	private Vector3 firstTargetPos;
	private Vector3 secondTargetPos;

	private float shootTimer;
	private float rateOfFireTimer;

	public GameObject power1;
	public GameObject power2;
	public GameObject power3;
	public GameObject power4;
	public GameObject power5;
	public GameObject targetAim;

	void Start () {
		// The aim direction is measured from this start position, not from the current one.
		secondTargetPos = gameObject.transform.position;
	}
	
	void Update () {
		if(rateOfFireTimer > rateOfFirePeriod){
			setTargetPos();
		}
		rateOfFireTimer += Time.deltaTime;

		transform.right = targetAim.transform.position-this.gameObject.transform.position;

	}

	void setTargetPos(){
		if (Input.GetButton("Fire1")){
			if(shootTimer < maxShootTime){
				shootTimer += Time.deltaTime;
			}

			firstTargetPos = Input.mousePosition;
			firstTargetPos.z = 10;
			firstTargetPos = Camera.main.ScreenToWorldPoint(firstTargetPos);

			if(firstTargetPos.x < -26){
				firstTargetPos.x = -26;
			}

			// Example: with maxShootTime 2, holding for one second gives 0.5, which lights power1
			// to power3.
			shootForcePercentage = shootTimer/maxShootTime;

			if(shootForcePercentage != 0){
				if(shootForcePercentage > 0){
					power1.SetActive(true);
				}
				if(shootForcePercentage >= 0.25){
					power2.SetActive(true);
				}
				if(shootForcePercentage >= 0.5){
					power3.SetActive(true);
				}
				if(shootForcePercentage >= 0.75){
					power4.SetActive(true);
				}
				if(shootForcePercentage >= 1){
					power5.SetActive(true);
				}
			}
		}
		if (Input.GetButtonUp("Fire1")){
			shootDirection = (firstTargetPos - secondTargetPos).normalized;

			shootForcePercentage = shootTimer/maxShootTime;

			Instantiate(projectile, gameObject.transform.position, Quaternion.identity);
			shootTimer = 0;
			rateOfFireTimer = 0;
			
			power1.SetActive(false);
			power2.SetActive(false);
			power3.SetActive(false);
			power4.SetActive(false);
			power5.SetActive(false);
		}
	}
}
