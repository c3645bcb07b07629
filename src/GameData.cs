/// <summary>
/// The saved game. Materials 0–5 and the items 99 potion, 98 food and 97 water are counted in
/// playerMaterialHave. A new game owns weapons 0, 1 and 2 with the loadout {0, 1, 2}.
/// </summary>
[System.Serializable]
public class GameData {

	public int[] playerMaterialHave = new int[100];
	public int[] playerItemHave = new int[100];
	public bool[] playerWeaponHave = { true, true, true, false, false };
	public int[] playerWeaponLv = new int[5];
	public int[] playerWeaponInven = { 0, 1, 2 };
	public bool[] playerCarHave = new bool[3];
	public int gold;
	public int UserData_KilledMonster;
	public int UserData_MaxKilledMonster;
	public int UserData_SurvivalTime;
	public int UserData_MaxSurvivalTime;
}
