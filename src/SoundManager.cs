/*
 * Loads the clip Sounds/name on every call and plays it once on the serialized audio source.
 */
using UnityEngine;

/// <summary>Plays the game's sounds by name.</summary>
public class SoundManager : MonoBehaviour {

	public static SoundManager Instance;
	[SerializeField]
	private AudioSource audioSource;

	private void Awake () {
		Instance = this;
	}

	public void Play (string name) {
		audioSource.PlayOneShot (Resources.Load<AudioClip> ("Sounds/" + name));
	}
}
