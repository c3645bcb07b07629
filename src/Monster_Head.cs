using UnityEngine;

/// <summary>
/// The Head-tagged part of a monster passes its hits on to the monster.
/// </summary>
public class Monster_Head : MonoBehaviour {

	void Hit(int Damage) {
		transform.parent.gameObject.SendMessage("Hit", Damage);
	}
}
