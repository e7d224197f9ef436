using UnityEngine;

// The menu's background music.
public class MusicObject : MonoBehaviour {
	public AudioClip[] clips;
	private AudioSource source;

	// Plays clip idx looping, in place of what played before.
	public void PlayMusic(int idx) {
		if (source == null) source = gameObject.AddComponent<AudioSource>();
		source.clip = clips[idx];
		source.loop = true;
		source.Play();
	}
}
