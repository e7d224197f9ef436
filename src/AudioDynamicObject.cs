using UnityEngine;

// A page's sound clips, played on demand.
public class AudioDynamicObject : MonoBehaviour {
	public AudioClip[] clips;

	// Plays clip idx on a new AudioSource of this object and returns the source for reuse.
	public AudioSource PlaySound(int idx) {
		AudioSource source = gameObject.AddComponent<AudioSource>();
		PlaySound(source, idx);
		return source;
	}

	public void PlaySound(AudioSource source, int idx) {
		source.clip = clips[idx];
		source.Play();
	}
}
