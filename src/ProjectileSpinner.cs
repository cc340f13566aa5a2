/*
 * Keeps the object turned toward the player, rotating about the vertical axis only.
 */
using UnityEngine;

public class ProjectileSpinner : MonoBehaviour {
	
	void Update () {
		transform.LookAt(PlayerScript.playerPos);
		transform.localEulerAngles = new Vector3(0, transform.localEulerAngles.y, 0);
	}
}
