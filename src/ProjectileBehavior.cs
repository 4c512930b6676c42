/*
 * Drives the projectile's physics. Before a throw it is pinned to the launch position; after the
 * throw it faces its velocity and loses speed to drag. When an obstacle contact drops its speed
 * below 0.1, it either spends one boostedShootsThanksToAdWatechd as a revive impulse or starts the
 * manager's stop coroutine.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;


public class ProjectileBehavior : MonoBehaviour {
	[Header ("Game Manager Script référence")]
	public GameManagerScript GMS;

	[Header ("Particle on death")]
	public GameObject particleOnDeath;

	[Header ("Variables")]
	public bool isThrown = false;
	public bool isBeingThrown = false;
	public bool isBeingStop = false;


	private Rigidbody rb;
	private PhysicMaterial pm;

	public float Speed{
		get{
			return (rb.velocity.magnitude);
		}
	}

	public Vector3 Direction {
		get{
			return (rb.velocity.normalized);
		}
	}

	public float DistanceReached{
		get {
			return (transform.position.x - GMS.canon.shootingPoint.position.x);
		}
	}
	void Awake () {
		rb = GetComponent<Rigidbody>();
		pm = GetComponent<SphereCollider> ().material;
	}

	private void Update()
	{
		if (isThrown == false)
		{
			rb.velocity = Vector3.zero;
			transform.position = GMS.projectilePosition.position;
		}
		else
		{
			transform.rotation = Quaternion.LookRotation(rb.velocity);

			// Drag of about 1% per second comes first, then a climb term: with deltaTime 0.02,
			// heading straight up gives a factor of 0.998 and heading straight down gives 1.002,
			// so the projectile gains speed while descending.
			MultiplySpeed (1 - 0.01f * Time.deltaTime);
			MultiplySpeed (1 - (Direction.y * 0.1f * Time.deltaTime));
		}
	}
	public void MultiplySpeed(float factor){
		rb.velocity *= factor;
	}

	private void CheckForStop(){
		if (Speed < 0.1f) {
			// A revive needs a boosted shot left and no revive used yet this round. It resets
			// energy to one use and pushes the projectile up and forward with an impulse of 10
			// plus the throwing force.
			if (GMS.boostedShootsThanksToAdWatechd > 0 && !GMS.hasReviveThisRound) {
				GMS.boostedShootsThanksToAdWatechd--;
				GMS.shootingExplosion.transform.position = transform.position;
				GMS.shootingExplosion.Play ();
				GMS.explosionShootAudio.Play ();
				GMS.hasReviveThisRound = true;
				GMS.energy = GMS.EnergyCostPerUse;
				float reviveForce = 10f + GMS.ThrowingForce;
				GetComponent<Rigidbody> ().AddForce(new Vector3 (0.5f,0.5f,0)*reviveForce,ForceMode.Impulse);
			} else {
				StartCoroutine (GMS.StopProjectile ());
			}
		}
			
	}

	public void PlayParticleOnDeath(){
		particleOnDeath.transform.position = transform.position;
		particleOnDeath.SetActive (true);
	}

	private void OnCollisionEnter (Collision collision)
	{
		if (collision.gameObject.tag == "Obstacle" && isThrown) {

			ObjectPooler.Instance.SpawnFromPool ("SolImpact", transform.position, GMS.solImpact.transform.rotation);

			MultiplySpeed (GMS.BounceResistance);
			CheckForStop ();
		}
	}
	private void OnCollisionStay (Collision collision) {
		if (collision.gameObject.tag == "Obstacle" && isThrown) {
			// This runs on every physics step while contact lasts, so rolling on an obstacle loses
			// 10% per step until the stop check fires.
			MultiplySpeed (0.9f);
			CheckForStop ();
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Speed Bonus") {
			rb.velocity *= 10f;
		}

		if (other.tag == "Monster") {
			StartCoroutine(other.gameObject.GetComponent<MonsterBehavior> ().Attacked (Speed));
			ObjectPooler.Instance.SpawnFromPool ("MonsterImpact", transform.position, this.transform.rotation);

			// StartCoroutine has already run Attacked up to its first yield, so hp is read after
			// that part has run. Speed then drops by hp, floored at zero: a speed of 12 with hp 5
			// leaves 7, and hp 15 leaves 0.
			float monsterHp = other.gameObject.GetComponent<MonsterBehavior> ().hp;
			rb.velocity = rb.velocity.normalized * Mathf.Max( 0, rb.velocity.magnitude - monsterHp);
		}
	}
}
