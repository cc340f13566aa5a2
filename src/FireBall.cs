/*
 * Launches along its facing at 35 units per second and hurts the player by 100 health per second
 * while their bounds overlap. It removes itself after 5 seconds.
 */
using UnityEngine;

public class FireBall : MonoBehaviour {
	private GameObject player;
	private float spawntime;

	void Start () 
	{
		spawntime = Time.time;
		player = GameObject.Find("PlayerMain");
		transform.rigidbody.velocity = transform.forward * 35f;
	}

	void Update () 
	{
		if (transform.collider.bounds.Intersects(player.collider.bounds))
		{
			player.GetComponent<PlayerScript>().EffectHealth(-100 * Time.deltaTime);
		}

		if (Time.time > spawntime + 5)
		{
			Destroy(gameObject);
		}
	}
}
