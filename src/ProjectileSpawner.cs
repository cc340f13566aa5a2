/*
 * Aims at the player every frame. When Fire is called, it spawns a FireBall or Shriek prefab from
 * Resources with its own rotation, so projectiles leave heading toward the player. A state other
 * than 0 or 1, or a player out of range, spawns nothing.
 */
using UnityEngine;

public class ProjectileSpawner : MonoBehaviour
{
	void Update()
	{
		transform.LookAt(PlayerScript.playerPos);
	}

	/// <summary>
	/// State 0 fires a fireball if the player is beyond 3; state 1 a shriek only between 6 and 12.
	/// </summary>
	public void Fire (int state)
	{
		GameObject go;

		if (state == 0)
		{
			if ((transform.position - PlayerScript.playerPos).magnitude > 3f)
			{
				go = (GameObject)Instantiate(Resources.Load("FireBall"));
				go.transform.position = transform.position;
				go.transform.rotation = transform.rotation;
			}
		}
		else if (state == 1)
		{
			if ((transform.position - PlayerScript.playerPos).magnitude > 6f && (transform.position - PlayerScript.playerPos).magnitude < 12f)
			{
				go = (GameObject)Instantiate(Resources.Load("Shriek"));
				// The shriek's height is taken from this object's local scale y, not its position.
				go.transform.position = new Vector3(transform.position.x, transform.localScale.y, transform.position.z);
				go.transform.rotation = transform.rotation;
			}
		}
	}
}
