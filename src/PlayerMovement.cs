/*
 * Turns WASD, sprint and dodge keys into a local-space target velocity, then eases the rigidbody
 * toward it each frame. Height is pinned to the starting y. Stamina comes from the linked
 * PlayerScript: sprinting drains it and dodging spends a lump.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour {
	
	public PlayerScript PS;

	// set it to walk speed in start
	// set run speed to 8
	// set walk speed to 5
	public float runSpeed = 8f;
	public float walkSpeed = 5f;
	public float currentSpeed;

	public float dodgeSpeed;

	public float jumpHeight;

	public float accelSpeed;

	Vector3 movementVector = new Vector3();

	bool running;

	Vector3 startinPos;

	void Start () {
		currentSpeed = walkSpeed;

		startinPos = transform.position;
	}
	
	void Update () {
		inputControl();

		ApplyMovementVector();

		transform.position = new Vector3(transform.position.x, startinPos.y, transform.position.z);
	}

	void inputControl ()
	{
		Vector3 speedVector = Vector3.zero;

		if (Input.GetKey(KeyCode.W))
		{
			speedVector.z = currentSpeed;
		}
		if (Input.GetKey(KeyCode.S))
		{
			// Checked after W, as D is after A, so holding both keys of a pair moves backward or
			// right.
			speedVector.z = -currentSpeed;
		}
		if (Input.GetKey(KeyCode.A))
		{
			speedVector.x = -currentSpeed;
		}
		if (Input.GetKey(KeyCode.D))
		{
			speedVector.x = currentSpeed;
		}

		// Normalizing keeps diagonals at the same speed: W+D at 5 gives (5,0,5), length about
		// 7.07, rescaled to 5. The speed used is the one chosen on the previous frame.
		movementVector = speedVector.normalized * currentSpeed;

		if (Input.GetKey(KeyCode.LeftShift) && PS.GetStamina() > 0)
		{
			running = true;

			currentSpeed = runSpeed;

			// Sprinting drains 15 per second against PlayerScript's regen of 8, a net loss of 7
			// per second.
			PS.EffectStamina(-15 * Time.deltaTime);
		}
		else
		{
			running = false;

			currentSpeed = walkSpeed;
		}

		if (Input.GetKeyDown(UserInputs.Dodge) && !running && PS.GetStamina() > 0)
		{
			dodge();
		}
	}

	void dodge()
	{
		// Needs stamina above 35. The push is the current move direction in world space, so a
		// dodge while standing still spends stamina but adds no velocity.
		if (PS.GetStamina() - 35 > 0)
		{
			rigidbody.velocity += transform.TransformDirection(movementVector) * 1;
			PS.EffectStamina(-35);
		}
	}

	void ApplyMovementVector()
	{
		rigidbody.velocity = Vector3.Lerp(rigidbody.velocity, transform.TransformDirection(movementVector), Time.deltaTime * accelSpeed);
	}
}
