/*
 * Holds a hit sound clip set in the inspector and has no behavior of its own.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {
	public AudioClip hitSound;
}
