/*
 * Keeps the player's health and stamina, and publishes position in the static playerPos read by
 * bosses, projectiles and aiming code. Changes arrive through EffectHealth and EffectStamina.
 * Update regenerates stamina at 8 per second and caps both values at 100, with health also floored
 * at 0.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour
{
	// set stamina and health
	public float stamina = 100f;
	public float health = 100f;

	private float attkDamage;
	private float attkSpeed;
	public static Vector3 playerPos;

	private float lastPlay;

	public void EffectHealth(float amount)
	{
		health += amount;
		// Health is clamped only later in Update, so it may briefly leave 0–100. The hurt sound
		// plays at most once per second, at a pitch between 0.7 and 1.3.
		if (amount < 0 && Time.time > lastPlay + 1.0f)
		{
			GetComponent<AudioSource>().pitch = Random.Range(0.7f,1.3f);
			GetComponent<AudioSource>().Play();
			lastPlay = Time.time;
		}
	}

	public void EffectSpeed()
	{

	}

	public void EffectStamina(float amount)
	{
		// A drain larger than what remains leaves stamina at 0 rather than negative.
		if (stamina + amount < 0)
		{
			stamina = 0;
		}
		else
		{
			stamina += amount;
		}
	}

	public void Start()
	{
	}

	public void Update() 
	{
		playerPos = transform.position;

		//regenerates stamina each cycle
		EffectStamina(8 * Time.deltaTime);
		
		if(stamina > 100f) 
		{
			stamina = 100f;
		}
		
		if (health < 0f)
		{
			health = 0f;
		}
		
		if(health > 100f)
		{
			health = 100f;
		}
	}

	public float GetHealth() { return health; }
	public float GetStamina() { return stamina; }
}
