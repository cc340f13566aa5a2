/*
 * Declares DamageDealer and implements it for a shriek, a flat wave that moves forward at 25 units
 * per second while its scale grows toward 10 by 1. It hurts the player once for 20 on bounds
 * overlap and expires after 0.75 seconds of real time.
 */
using UnityEngine;

public interface DamageDealer
{
	int GetDamage();

	int GetType();
}

public class Shriek : MonoBehaviour, DamageDealer
{
	int damage;
	float duration;
	int type = 1;

	Vector3 forwardpos;
	float mag;
	bool washit;

	GameObject player;

	int DamageDealer.GetType() { return type; }


	void Start () 
	{
		duration = Time.realtimeSinceStartup + 0.75f;
		damage = 20;
		// Undoes the inherited pitch so the wave travels level even when fired at a player above
		// or below.
		transform.Rotate(new Vector3(transform.rotation.eulerAngles.x * -1, 0 ,0));
		forwardpos = transform.forward;
		mag = Mathf.Abs(PlayerScript.playerPos.magnitude - transform.position.magnitude);
		washit = false;

		player = GameObject.Find ("PlayerMain");
	}
	
	void Update () 
	{
		transform.position += transform.forward * 25 * Time.deltaTime;
		transform.localScale = Vector3.MoveTowards(transform.localScale, new Vector3(10f, .1f, 1f), 12 * Time.deltaTime);
	
		if (transform.GetComponent<Collider>().bounds.Intersects(player.GetComponent<Collider>().bounds) && !washit)
		{
			// washit limits each shriek to one hit, however long the overlap lasts.
			washit = true;
			player.GetComponent<PlayerScript>().EffectHealth(-damage);
		}

		if (Time.realtimeSinceStartup >= duration)
		{
			Destroy(gameObject);
		}
	}

	public int GetDamage() { return damage; }
}
