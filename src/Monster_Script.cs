using UnityEngine;

/// <summary>
/// A monster: shots and swings lower its HP; at 0 it counts as a kill with its gold and is
/// removed. While the player is within Reach it hits the player once per AT_Speed seconds.
/// </summary>
public class Monster_Script : MonoBehaviour {

	public int HP = 100;
	public int Gold = 10;
	public int AT_Damage = 10;
	public float AT_Speed = 1f;
	public float Reach = 2f;
	private float at_speed_stream;

	void Update () {
		if (GameScript.game_state != 0)
			return;
		at_speed_stream += Time.deltaTime;
		Transform player = FPTController.instance.transform;
		if (at_speed_stream >= AT_Speed && Vector3.Distance(player.position, transform.position) <= Reach) {
			at_speed_stream = 0;
			player.gameObject.SendMessage("Hit", AT_Damage);
		}
	}

	void Hit(int Damage) {
		// A monster already at 0 is on its way out and counts no second kill.
		if (HP <= 0)
			return;
		HP -= Damage;
		if (HP <= 0) {
			GameScript.instance.KilledMon++;
			GameScript.instance.gold += Gold;
			Destroy(gameObject);
		}
	}
}
