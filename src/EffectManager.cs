using UnityEngine;

/// <summary>
/// Interface sounds: 0 ok, 1 done, 2 refused, 3 item.
/// </summary>
public class EffectManager : MonoBehaviour {

	public static EffectManager instance;

	public AudioClip[] Clips;
	private AudioSource Source;

	void Awake () {
		instance = this;
		Source = GetComponent<AudioSource>();
	}

	public void AudioPlay(int i) {
		Source.PlayOneShot(Clips[i]);
	}
}
