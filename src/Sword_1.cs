/*
 * Drives a held sword through a three-state swing: 0 idle, 1 moving toward EndingLocation, 2
 * returning to StartingLocation. Pressing the attack key while idle starts the swing. If the sword
 * is then within 3 of the boss's static position, it deals AttkDamage at once, so damage lands at
 * press time, not during the motion. It also implements DamageDealer with a flat 25 that
 * DepressionBoss reads on trigger contact.
 */
using UnityEngine;

public class Sword_1 : MonoBehaviour, DamageDealer {

	private bool PlayerHeld = true;

	public GameObject StartingLocation;
	public GameObject EndingLocation;

	public float AttkDamage = 0.3f;
	public float AttkSpeed = 1.3f;

	public Boss_1 Boss_1;

	public PlayerScript player;

	public bool ForwardThrustBool;
	public bool ResetBool;

	public int state = 0;

	/// <summary>
	/// The explicit implementation returns 0, setting sword damage apart from the shriek's 1.
	/// </summary>
	int DamageDealer.GetType() { return 0; }
	
	// Use this for initialization
	void Start () {
		player = GameObject.Find("PlayerMain").GetComponent<PlayerScript>();
	}
	
	// Update is called once per frame
	void Update () {
		Attack ();
	}
	

	private void Attack()
	{
		// Each press costs 10 stamina and hides and locks the cursor. Presses are ignored until
		// state returns to 0, so one press gives at most one hit.
		if (PlayerHeld && Input.GetKeyDown(UserInputs.MainAttk) && state == 0)
		{
			state = 1;
			if((this.transform.position - Boss_1.Position).magnitude < 3)
			{
				Boss_1.effectHealth(-AttkDamage);
			}
			player.EffectStamina(-10);
			Screen.showCursor = false;
			Screen.lockCursor = true;
		}
		
		if(state == 1)
		{
			// Each frame covers Time.deltaTime * AttkSpeed of the remaining gap; at 60 fps and 1.3
			// that is about 2.2%, so the motion eases out.
			transform.localPosition = Vector3.Lerp(transform.localPosition, EndingLocation.transform.localPosition, Time.deltaTime * AttkSpeed);
			transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles, EndingLocation.transform.localEulerAngles, Time.deltaTime * AttkSpeed);

			// Compares the lengths of the two local positions rather than the distance between
			// them, with a 0.1 tolerance going out and a tighter 0.01 coming back.
			if(Mathf.Abs(this.transform.localPosition.magnitude - EndingLocation.transform.localPosition.magnitude) <= 0.1f)
			{
				state = 2;
			}
		}
		
		if(state == 2)
		{
			transform.localPosition = Vector3.Lerp(transform.localPosition, StartingLocation.transform.localPosition, Time.deltaTime * AttkSpeed);
			transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles, StartingLocation.transform.localEulerAngles, Time.deltaTime * AttkSpeed);
			
			if(Mathf.Abs(this.transform.localPosition.magnitude - StartingLocation.transform.localPosition.magnitude) <= 0.01f)
			{
				state = 0;
			}
		}
	}
	
	void ForwardThrust()
	{
		transform.position = Vector3.Lerp(transform.position, EndingLocation.transform.position, Time.deltaTime * AttkSpeed);
		transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles, EndingLocation.transform.localEulerAngles, Time.deltaTime * AttkSpeed);
	}
	
	void Reset()
	{
		transform.position = Vector3.Lerp(transform.position, StartingLocation.transform.position, Time.deltaTime * AttkSpeed);
		transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles, StartingLocation.transform.localEulerAngles, Time.deltaTime * AttkSpeed);
	}

	public int GetDamage() {
		return 25;
	}
}
