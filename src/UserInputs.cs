/*
 * Holds the key bindings as static fields, read by the attack, dodge and target-lock code.
 */
using UnityEngine;

public class UserInputs : MonoBehaviour {

	public static KeyCode MainAttk = KeyCode.Mouse0;
	public static KeyCode Dodge = KeyCode.Space;
	public static KeyCode TargetLock = KeyCode.Q;
	
	void Start () {
	
	}
	
	void Update () {
	
	}
}
