/*
 * Runs a stationary boss that, each frame, publishes its position in a static field and fires from
 * its ProjectileSpawner every shotWait seconds. It also spawns a puddle when the player lingers
 * close. The static puddleState is shared with the puddle's script, which resets it to 0 when the
 * puddle expires, so a new puddle waits for the last one to go. Health falls through effectHealth;
 * once it reaches zero, Die runs every frame until the object is removed.
 */
using UnityEngine;

public class Boss_1 : MonoBehaviour
{
	private float timerForPuddleSpawn;
	public GameObject puddle;
	public static Vector3 Position;
	public static int puddleState = 0;

	public FireBall fireball;
	public ProjectileSpawner spawner;
	public float lastShot;

	public float shotWait = 2f;
	
	private float health = 100f;

	private float lastPlay;

	public AudioClip death;
	public AudioClip hit;

	public AudioSource source;

	public float timeofdeath;
	private bool DieBool = false;

	/// <summary>
	/// Positive amounts heal and negative ones damage. The hit clip plays at most once per second,
	/// at a random pitch between 0.9 and 1.15, so rapid damage is heard only once.
	/// </summary>
	public void effectHealth(float amount)
	{
		health += amount;
		if (amount < 0 && Time.time > lastPlay + 1.0f)
		{
			source.clip = hit;

			source.pitch = Random.Range(0.9f, 1.15f);
			source.Play();
			lastPlay = Time.time;
		}
	}

	public void Start ()
	{
		lastShot = 0;
		source = GetComponent<AudioSource>();
		timeofdeath = 0;
		// A reload destroys any puddle before it can clear the static flag.
		puddleState = 0;
	}

	void Update()
	{
		Position = transform.position;

		if (health <= 0)
		{
			Die();
		}
		
		// Staying within 4 of the boss for over 2 seconds triggers a puddle.
		if ((PlayerScript.playerPos - transform.position).magnitude < 4)
		{
			timerForPuddleSpawn += Time.deltaTime;
		}
		else
		{
			timerForPuddleSpawn = 0;
		}
		
		if (timerForPuddleSpawn > 2 && puddleState == 0)
		{
			PuddleAttack();
			puddleState = 1;
		}

		if (Time.time > lastShot + shotWait)
		{
			// Truncating gives 0 to 4, and 5 only at the exact maximum. Only 4 or more picks state
			// 1, so about one shot in five tries a shriek and the rest try a fireball.
			float projectileType = (int) Random.Range(0f, 5f);
			if (projectileType > 3)
			{
				spawner.Fire(1);
			}
			else
			{
				spawner.Fire(0);
			}
			lastShot = Time.time;
		}
	}

	/// <summary>
	/// The first call stores the time and plays the death clip. Later calls only wait, destroying
	/// the boss 5 seconds after that stored time.
	/// </summary>
	void Die()
	{
		if (!DieBool)
		{
			timeofdeath = Time.time;
			DieBool = true;
			source.clip = death;
			source.Play();
		}

		if (Time.time > timeofdeath + 5)
		{
			Destroy(gameObject);
		}
	}

	void PuddleAttack()
	{
		puddle = (GameObject)Instantiate(Resources.Load("Puddle"));
		puddle.transform.position = transform.position - new Vector3(0f, 3.4f, 0f);
	}

	void FireBall()
	{

	}

	public float GetHealth() { return health; }
}
