/*
 * Turns the body and its camera either from the mouse or toward Target, depending on target lock,
 * which its key toggles. Yaw belongs to this object and pitch to the camera, so each branch resets
 * the other axes after rotating. With no Target, the aim vector is zero.
 */
using UnityEngine;

public class LookScript : MonoBehaviour {

	public float mouseLookSpeed;
	
	public GameObject Target;
	
	public GameObject cameraMain;

	public bool TargetLock;

	Vector3 targetVectorDistance;
	
	void Start () {
	
	}
	
	void Update () {
		if (Target)
		{
			targetVectorDistance = Target.transform.position - transform.position;
		}
		else
		{
			targetVectorDistance = Vector3.zero;
		}

		if (Input.GetKeyDown(UserInputs.TargetLock))
		{
			TargetLock = !TargetLock;
		}

		if (TargetLock)
		{
			// Blends forward toward the target by Time.deltaTime each frame, about 1.7% of the gap
			// at 60 fps, then keeps only yaw.
			transform.forward = Vector3.Lerp(transform.forward, targetVectorDistance, Time.deltaTime * 1);
			transform.localEulerAngles = new Vector3(0, transform.localEulerAngles.y, 0);
			
			cameraMain.transform.forward = Vector3.Lerp(cameraMain.transform.forward, targetVectorDistance, Time.deltaTime * 1);
			cameraMain.transform.localEulerAngles = new Vector3(cameraMain.transform.localEulerAngles.x, 0, 0);
		}
		else
		{
			transform.localEulerAngles += new Vector3(0, Input.GetAxis("Mouse X") * mouseLookSpeed, 0);
			
			// Mouse Y is negated and not scaled by mouseLookSpeed, so moving the mouse up tilts
			// the camera up.
			cameraMain.transform.localEulerAngles += new Vector3(-Input.GetAxis("Mouse Y") , 0, 0);
			
		}
	}
}
