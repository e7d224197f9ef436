using UnityEngine;

// The player's script; the result pages play their button sounds through it.
public class InputControl : MonoBehaviour {
	public AudioClip[] clips;
	private AudioSource source;

	// Plays clip idx.
	public void PlayOtherSound(int idx) {
		if (source == null) source = gameObject.AddComponent<AudioSource>();
		source.clip = clips[idx];
		source.Play();
	}
}
