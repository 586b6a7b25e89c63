/*
 * On spawn, pushes the projectile along ShootController's static shootDirection, with a force of
 * velocity scaled by the charge fraction plus a base of 200.
 */
using UnityEngine;

public class ProjectileController : MonoBehaviour {

	private Rigidbody2D _rb;
	public Vector3 shootDirection;
	public float velocity;

	void Awake () {
		_rb = gameObject.GetComponent<Rigidbody2D>();
		shootDirection = ShootController.shootDirection;
		velocity = velocity * ShootController.shootForcePercentage;
		_rb.AddForce(shootDirection * (velocity + 200));
	}
}
