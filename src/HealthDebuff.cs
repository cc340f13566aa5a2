/*
 * Drains the PlayerScript on the same object by damagePerSecond, scaled by frame time.
 */
using UnityEngine;

public class HealthDebuff : MonoBehaviour {

	public float damagePerSecond = 17f;
	
	void Update () {
		transform.GetComponent<PlayerScript>().EffectHealth(-damagePerSecond * Time.deltaTime);
	}
}
