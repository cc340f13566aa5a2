/*
 * Draws player and boss bars each GUI pass, and when either health reaches zero it pauses play and
 * shows an end screen whose button resets values and reloads scene 0.
 */
using UnityEngine;

public class InGameGUI : MonoBehaviour {
	public PlayerScript PS;
	public Boss_1 Boss_1;

	public InGameGUI () {
	}
	
	public void Start () {
		// The cursor stays hidden and locked during play, and the end screens release it.
		Screen.showCursor = false;
		Screen.lockCursor = true;
	}

	public void OnGUI () {
		if (PS.GetHealth () <= 0f) {
			Screen.showCursor = true;
			Screen.lockCursor = false;

			// game pauses
			Time.timeScale = 0;
			GUI.Box (new Rect (10, 10, Screen.width - 20, Screen.height - 20), "GameOver");
			if (GUI.Button (new Rect (10, 50, 100, 100), "Restart")) {
				Screen.showCursor = false;
				Screen.lockCursor = true;
				PS.EffectHealth (100f);
				Boss_1.effectHealth (100f);
				PS.EffectStamina (100f);
				// Time scale is global and outlasts the scene load, so it goes back to 1 before
				// reloading.
				Time.timeScale = 1;
				
				Application.LoadLevel (0);
			}
		}
		if (Boss_1.GetHealth () <= 0f) {
			Screen.showCursor = true;
			Screen.lockCursor = false;
			
			// game pauses
			Time.timeScale = 0;
			GUI.Box (new Rect (10, 10, Screen.width - 20, Screen.height - 20), "GameOver");
			if (GUI.Button (new Rect (10, 50, 100, 100), " Winner ")) {
				Screen.showCursor = false;
				Screen.lockCursor = true;
				PS.EffectHealth (100f);
				Boss_1.effectHealth (100f);
				PS.EffectStamina (100f);
				Time.timeScale = 1;
				
				Application.LoadLevel (0);
			}
		} else {
			// Each point is four pixels wide, so 100 health draws a 400-pixel bar. These bars
			// depend only on the boss check, so they also draw behind the player-loss screen.
			GUI.Box (new Rect (10, 10, PS.GetHealth () * 4f, 20), "HealthBar");
			GUI.Box (new Rect (10, 40, PS.GetStamina () * 4f, 20), "Stamina");
			GUI.Box (new Rect (10, 70, Boss_1.GetHealth () * 4f, 20), "Enemy");
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
