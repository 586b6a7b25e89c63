/*
 * Walks an enemy along x until its trigger meets a Castle-tagged object, then stops and takes
 * damage from that object's CastleController health every attackPeriod seconds. Its own health is
 * lowered from outside, for example by ProjectileEffect. At zero health it plays the dying
 * animation and spawns a plus10 popup once. After deathPeriod seconds it adds scorePerEnemyKilled
 * and destroys itself. Score and sound go through the static handles that ScoreController and
 * AudioController set in Awake.
 */
using UnityEngine;

public class EnemyController : MonoBehaviour {

	private ScoreController SC;
	private AudioController AC;

	private Rigidbody2D myRigidbody;

	public float speed = -2;

	public float health = 10;
	private float damage = 5;
	private float attackTimer;
	public float attackPeriod = 1;
	private float deathTimer;
	public float deathPeriod;

	private GameObject wall;

	public Animator anim;

	private bool shouldDealDamage;
	private bool dying;

	public GameObject minus5;
	public GameObject plus10;

	// Use this for initialization
	void Start () {
		myRigidbody = GetComponent<Rigidbody2D> ();
		anim = GetComponent<Animator>();
		SC = ScoreController.SC;
		AC = AudioController.audioController;
	}

	// Update is called once per frame
	void Update () {
		HandleMovement (speed);
		attackTimer += Time.deltaTime;

		if(shouldDealDamage && !dying){
			dealDamage();
		}
		// die runs every frame once health is zero, so deathTimer builds up across frames; dying
		// stops the popup and sound from repeating.
		if(health <= 0){
			die ();
		}
	}

	void HandleMovement(float horizontal){
		myRigidbody.velocity = new Vector2 (horizontal, myRigidbody.velocity.y);
	}

	void dealDamage(){
		if((attackTimer > attackPeriod) && (wall != null)){
			attackTimer = 0;
			wall.GetComponent<CastleController>().health -= damage;
			Instantiate(minus5, wall.transform.position + new Vector3(0, 9,0), Quaternion.identity);
			AC.playSoundEffect(AC.soundEffects[0],1f);
			AC.playSoundEffect(AC.soundEffects[0],1f);
			AC.playSoundEffect(AC.soundEffects[0],1f);
		}
		// If the castle object is destroyed, the enemy goes back to walking at -2.
		if(wall == null){
			speed = -2;
			shouldDealDamage = false;
			anim.SetBool("isAttacking", false);
			anim.SetBool("isWalking", true);
		}
	}

	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.CompareTag("Castle")){
			wall = other.gameObject;
			shouldDealDamage = true;
			speed = 0;
			anim.SetBool("isAttacking", true);
			anim.SetBool("isWalking", false);
		}
	}

	void die(){
		anim.SetBool("isDying", true);
		anim.SetBool("isAttacking", false);
		anim.SetBool("isWalking", false);
		if(!dying){
			Instantiate(plus10, gameObject.transform.position + new Vector3(0,4.5f,0), Quaternion.identity);
			AC.playSoundEffect(AC.soundEffects[1],1f);
			dying = true;
		}
		deathTimer += Time.deltaTime;
		if(deathTimer > deathPeriod){
			SC.increaseScoreLevel(SC.scorePerEnemyKilled);
			Destroy(gameObject);
		}
	}
}
