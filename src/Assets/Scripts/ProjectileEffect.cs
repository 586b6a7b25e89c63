/*
 * Plays a sound on spawn and on every collision. The first Enemy hit adds scorePerEnemyHit, takes
 * 5 from that enemy's health, shows a plus5 popup and bounces the projectile upward. Hitting an
 * Enemy or the Ground starts a diePeriod countdown, after which the projectile is destroyed.
 */
using UnityEngine;

public class ProjectileEffect : MonoBehaviour {
	
	private Rigidbody2D _rb;

	public float diePeriod;
	private bool shouldDie;
	private float dieTimer;

	private bool canDamage = true;

	private ScoreController SC;
	private AudioController AC;

	public GameObject plus5;

	// Use this for initialization
	void Start () {
		AC = AudioController.audioController;

		AC.playSoundEffect(AC.soundEffects[2],1f);
		SC = ScoreController.SC;
		_rb = gameObject.GetComponent<Rigidbody2D>();
	}
	
	// Update is called once per frame
	void Update () {
		if(shouldDie){
			dieTimer += Time.deltaTime;
			if(dieTimer > diePeriod){
				Destroy (gameObject);
			}
		}
	}
	
	void OnCollisionEnter2D(Collision2D other){
		if(other.gameObject.CompareTag("Enemy") && canDamage){
			SC.increaseScoreLevel(SC.scorePerEnemyHit);
			other.gameObject.GetComponent<EnemyController>().health -= 5;
			Instantiate(plus5, other.gameObject.transform.position + new Vector3(0,3f,0), Quaternion.identity);
			// canDamage, together with turning the collider into a trigger, stops one projectile
			// from scoring more than once.
			canDamage = false;
			gameObject.GetComponent<CircleCollider2D>().isTrigger = true;
			_rb.velocity = new Vector2(_rb.velocity.x, 15);
			shouldDie = true;
		}
		if(other.gameObject.CompareTag("Ground")){
			_rb.velocity = new Vector2(_rb.velocity.x, 15);
			shouldDie = true;
		}
		AC.playSoundEffect(AC.soundEffects[2],1f);
	}
}
