using UnityEngine;

/// <summary>
/// The melee swing's hit box: it hits each Enemy it enters with the player's AT_Damage and removes
/// itself after TimeActive seconds.
/// </summary>
public class Melee_Script : MonoBehaviour {

	public float TimeActive = 0.2f;
	private float TimeActive_Stream;

	void Update () {
		TimeActive_Stream += Time.deltaTime;
		if (TimeActive <= TimeActive_Stream)
			Destroy(gameObject);
	}

	void OnTriggerEnter(Collider other) {
		if (other.tag == "Enemy")
			other.gameObject.SendMessage("Hit", FPTController.instance.AT_Damage);
	}
}
