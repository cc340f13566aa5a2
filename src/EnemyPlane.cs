/*
 * Turns to face the player about the vertical axis only, and removes itself once the linked boss's
 * health reaches zero.
 */
using UnityEngine;

public class EnemyPlane : MonoBehaviour
{
	public Boss_1 boss;

	void Update()
	{
		transform.LookAt(PlayerScript.playerPos);
		transform.localEulerAngles = new Vector3(0, transform.localEulerAngles.y, 0);
		if (boss.GetHealth() <= 0)
		{
			Destroy(gameObject);
		}
	}
}
