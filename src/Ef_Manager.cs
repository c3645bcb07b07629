using UnityEngine;

/// <summary>
/// In-game sounds and effects. SFX_ETC: 0 jump, 1 potion, 2 food, 3 water, 6 ammo, 7 weapon
/// change. SFX_GUNFIRE: one per weapon.
/// </summary>
public class Ef_Manager : MonoBehaviour {

	public static Ef_Manager instance;

	public AudioClip[] SFX_ETC;
	public AudioClip[] SFX_GUNFIRE;
	public GameObject EF_BLOOD;
	public GameObject OB_ATMELEE;
	private AudioSource Source;

	void Awake () {
		instance = this;
		Source = GetComponent<AudioSource>();
	}

	public void PLAY_SFX_ETC(int i) {
		Source.PlayOneShot(SFX_ETC[i]);
	}

	public void PLAY_SFX_GUNFIRE(int weapon) {
		Source.PlayOneShot(SFX_GUNFIRE[weapon]);
	}
}
