using UnityEngine;

/// <summary>
/// The weapon table. Weapon 0 is the melee weapon (type 0, one round that a swing never spends);
/// 1–4 are guns (type 1).
/// </summary>
public class DataBaseScript : MonoBehaviour {

	public static DataBaseScript instance;

	// damage, attack interval in seconds, clip size, type
	private float[,] WEAPON = {
		{ 50f, 0.5f, 1f, 0f },
		{ 20f, 0.15f, 30f, 1f },
		{ 35f, 0.3f, 20f, 1f },
		{ 60f, 0.8f, 8f, 1f },
		{ 100f, 1.2f, 5f, 1f },
	};

	void Awake () {
		instance = this;
	}

	/// <summary>
	/// {damage, attack interval, clip, type} at the level; each level adds a tenth of the base damage.
	/// </summary>
	public float[] DataGetWeapon(int weapon, int level) {
		return new float[] { WEAPON[weapon, 0] * (1f + level / 10f), WEAPON[weapon, 1], WEAPON[weapon, 2], WEAPON[weapon, 3] };
	}
}
