/*
 * Drives the lobby's weapon and garage screens with messages to Weapon_Script and Garage_Script,
 * then checks labels, shown objects, the sounds heard and the Data fields. A later Start of the
 * lobby within one test reloads from the save, so the asserts after it check what was kept.
 */
using UnityEngine;
using Xunit;

public class LobbyTests : HostTest {
	const string Lobby = "9_Loading_tolobby";

	[Fact]
	public void WeaponScreenBrowsesWithStatsAndRecipes() {
		string said = Start(Lobby, "frames 1\nsend Weapon_Script toleft");
		Assert.Contains("sound refused", said);
		// At weapon 0 the step left is refused and the left button hidden.
		Assert.False(Shown("BTN_LEFT"));
		// Weapon 0's 50 damage and 1 round match the melee figures seen in the game.
		Assert.Equal(new[] { "LV. 0", "50", "0.5", "1" }, new[] { Label("LABEL_LV"), Label("LABEL_DAM"), Label("LABEL_FR"), Label("LABEL_AM") });
		Assert.Contains("sound ok", Run("send Weapon_Script toright\nsend Weapon_Script toright\nsend Weapon_Script toright"));
		Assert.True(Shown("WeaponModel3") && Shown("UI_LOCK") && !Shown("WeaponModel0"));
		Assert.Equal("0 / 4", Label("CraftLabel0"));
		// Weapons run from 0 to 4: the first step right reaches 4, the second is refused and the
		// right button is hidden.
		Assert.Contains("sound refused", Run("send Weapon_Script toright\nsend Weapon_Script toright"));
		Assert.False(Shown("BTN_RIGHT"));
		Assert.Equal("100", Label("LABEL_DAM"));
	}

	[Fact]
	public void CraftSpendsMaterialsOrRefusesAndSpendsNothing() {
		Start(Lobby, "frames 1");
		Data.playerMaterialHave[2] = 4; Data.playerMaterialHave[3] = 4; Data.playerMaterialHave[4] = 3;
		string said = Run("send Weapon_Script toright\nsend Weapon_Script toright\nsend Weapon_Script toright\nsend Weapon_Script tocraft");
		Assert.Contains("sound refused", said);
		// The craft below takes four of material 4 and only three are held, so nothing is spent.
		Assert.Equal(new[] { 0, 0, 4, 4, 3 }, Data.playerMaterialHave[..5]);
		Assert.False(Data.playerWeaponHave[3]);
		Data.playerMaterialHave[4] = 5;
		// Stepping left and back shows weapon 3 again; the craft then takes 4 each of materials 2,
		// 3 and 4, leaving 5 − 4 = 1 of material 4.
		said = Run("send Weapon_Script toleft\nsend Weapon_Script toright\nsend Weapon_Script tocraft");
		Assert.Contains("unlockAchievement ACHIEVEMENT_ID", said);
		Assert.Contains("Adbrix.firstTimeExperience WEAPON_CRAFT", said);
		Assert.Equal(new[] { 0, 0, 0, 0, 1 }, Data.playerMaterialHave[..5]);
		Assert.False(Shown("UI_LOCK"));
		Start(Lobby, "frames 1");
		Assert.True(Data.playerWeaponHave[3]);
	}

	[Fact]
	public void UpgradeCostsMoreEachLevelAndStopsAtTen() {
		Start(Lobby, "frames 1");
		Data.gold = 299;
		// The first upgrade costs 300, one more than this gold.
		Assert.Contains("sound refused", Run("send Weapon_Script toupgrade"));
		Data.gold = 100000;
		Run("send Weapon_Script toupgrade");
		Assert.Equal(100000 - 300, Data.gold);
		// Level 1 raises damage from 50 to 55 and sets the next price to 400.
		Assert.Equal(new[] { "LV. 1", "55", "400" }, new[] { Label("LABEL_LV"), Label("LABEL_DAM"), Label("Label_UpgradePrice") });
		Run("send Weapon_Script toupgrade"); // 300 + 100 × 1 × 1
		Assert.Equal(100000 - 700, Data.gold);
		Assert.Equal("700", Label("Label_UpgradePrice")); // 300 + 100 × 2 × 2
		// Eight more upgrades take weapon 0 from level 2 to 10.
		for (int i = 2; i < 10; i++) Run("send Weapon_Script toupgrade");
		Assert.Equal(10, Data.playerWeaponLv[0]);
		Assert.False(Shown("BTN_UPGRADE"));
	}

	[Fact]
	public void LoadoutSlotsSwapAndRefuseSlotZeroWeaponZeroAndUnowned() {
		Start(Lobby, "frames 1");
		// Weapon 0 is the one shown, and it cannot be put into a slot.
		Assert.Contains("sound refused", Run("send Weapon_Script ChangeWeapon 1"));
		Assert.Contains("sound refused", Run("send Weapon_Script toright\nsend Weapon_Script ChangeWeapon 0"));
		// Weapon 1 goes to slot 2 and the weapon there takes its old slot, so [0, 1, 2] becomes
		// [0, 2, 1].
		Run("send Weapon_Script ChangeWeapon 2");
		Assert.Equal(new[] { 0, 2, 1 }, Data.playerWeaponInven);
		Assert.Equal("W1", Get<UISprite>("Slot2").spriteName);
		// Weapon 3 is not owned.
		Assert.Contains("sound refused", Run("send Weapon_Script toright\nsend Weapon_Script toright\nsend Weapon_Script ChangeWeapon 1"));
		Assert.Equal(new[] { 0, 2, 1 }, Data.playerWeaponInven);
	}

	[Fact]
	public void GarageCraftsAndSelectsACarThatStaysSelected() {
		Start(Lobby, "frames 1");
		Assert.Contains("sound refused", Run("send Garage_Script tocraft"));
		Data.playerMaterialHave[1] = 5; Data.playerMaterialHave[3] = 5; Data.playerMaterialHave[5] = 5;
		// Five each of materials 1, 3 and 5 are enough to craft car 1.
		string said = Run("send Garage_Script toright\nsend Garage_Script tocraft");
		Assert.Contains("ACHIEVEMENT_FIRST_CAR_ID", said);
		Assert.Contains("CRAFT_CAR", said);
		Assert.True(Shown("UI_SELECTBTN") && !Shown("OB_LOCK") && Shown("CarModel1"));
		Run("send Garage_Script toselect");
		Assert.True(Shown("UI_SELECTEDBTN") && !Shown("UI_SELECTBTN"));
		// One of these two steps right runs past the last car and is refused.
		Assert.Contains("sound refused", Run("send Garage_Script toright\nsend Garage_Script toright"));
		Start(Lobby, "frames 1");
		Assert.True(Shown("CarModel1") && Shown("UI_SELECTEDBTN"));
		Assert.True(Data.playerCarHave[1]);
	}

	[Fact]
	public void SaveLastsAndAMissingSaveStartsANewGame() {
		Start(Lobby, "frames 1");
		Assert.Equal(new[] { 0, 1, 2 }, Data.playerWeaponInven);
		Assert.Equal(new[] { true, true, true, false, false }, Data.playerWeaponHave);
		Assert.Equal(0, Data.gold);
		Data.gold = 5000; Data.playerMaterialHave[5] = 7; Data.playerCarHave[2] = true;
		Run("send Weapon_Script toupgrade\nsend Weapon_Script toright\nsend Weapon_Script toright\nsend Weapon_Script ChangeWeapon 1");
		Start(Lobby, "frames 1");
		// 5000 less the 300 of the first upgrade; the values set straight on Data survive the
		// reload as well.
		Assert.Equal(4700, Data.gold);
		Assert.Equal(1, Data.playerWeaponLv[0]);
		Assert.Equal(7, Data.playerMaterialHave[5]);
		Assert.True(Data.playerCarHave[2]);
		Assert.Equal(new[] { 0, 2, 1 }, Data.playerWeaponInven);
	}
}
