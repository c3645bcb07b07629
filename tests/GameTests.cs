/*
 * Plays the Game scene through scripted touches and messages sent to named objects, then reads the
 * player controller, the game script, the monster and the UI. The helper properties look their
 * object up on every use, so they follow the scene after a restart. Walk and Swipe build input
 * scripts for the left and right touch areas, and the offsets and frame counts given to Walk are
 * what bring the player to the monster, the pickups or the car.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : HostTest {
	static FPTController P => FPTController.instance;
	static GameScript G => GameScript.instance;
	/// <summary>
	/// Indexed by the current WeaponInt, so after a weapon change it names a different weapon's
	/// data.
	/// </summary>
	static FPTController.WeaponDataClass Gun => P.PlayerWeaponData[P.WeaponInt];
	static Monster_Script Monster => Get<Monster_Script>("Monster");
	static bool Exists(string name) => Engine.objects.Any(o => o.name == name);
	// The left stick held at an offset for n frames, then released.
	static string Walk(int dx, int dy, int n) => "touch 0 Began 200 150\nframes 1\n" + Hold($"touch 0 Moved {200 + dx} {150 + dy}", n) + "touch 0 Ended 0 0\nframes 1\n";
	/// <summary>
	/// Touch 1 at x 600 is on the right half, moved by (dx, dy) in a single frame and then lifted.
	/// </summary>
	static string Swipe(int dx, int dy) => $"touch 1 Began 600 240\nframes 1\ntouch 1 Moved 600 240 {dx} {dy}\nframes 1\ntouch 1 Ended 600 240\nframes 1\n";

	[Fact]
	public void StickWalksSwipeTurnsAndCameraBobs() {
		Start("Game", "frames 1\ntouch 0 Began 200 150\nframes 1\n" + Hold("touch 0 Moved 200 250", 10));
		Assert.NotEqual(1.5f, Find("Eye").transform.localPosition.y);
		Run("touch 0 Ended 0 0\nframes 1\n" + Swipe(90, 60));
		Assert.Equal(1f, P.transform.position.z, 3);
		// A swipe turns by a third of its movement: 90 / 3 = 30° of yaw on the body, and 60 / 3 =
		// 20° of pitch up on the eye, which reads 360 − 20 = 340.
		Assert.Equal(30f, P.transform.rotation.eulerAngles.y, 2);
		Assert.Equal(340f, Find("Eye").transform.localEulerAngles.x, 2);
	}

	[Fact]
	public void JumpLeavesTheGroundAndComesBack() {
		string said = Start("Game", "frames 1\nsend Player Jump\nframes 10");
		Assert.Contains("sound jump", said);
		Assert.True(P.transform.position.y > 0.5f);
		Run("frames 60");
		Assert.Equal(0f, P.transform.position.y);
	}

	[Fact]
	public void ShotsTakeRoundsAndHitBodyHeadOrGround() {
		Start("Game", "frames 1\nsend Player changegun_right\nframes 10\nsend Player Fire\nframes 1");
		Assert.Equal("29/120", Label("Label_Bullet"));
		// One round went from a full 30-round clip; the head shot below takes 80 − 40 = 40, double
		// this body shot's 20.
		Assert.Equal(80, Monster.HP);
		Assert.True(Get<UISprite>("Aim").color == Color.red);
		// A swipe of 13 raises the aim by 13 / 3 ≈ 4.3°, onto the head.
		Run(Swipe(0, 13) + "frames 10\nsend Player Fire\nframes 1");
		Assert.Equal(40, Monster.HP); // a head shot does double
		// Aiming 20° down misses the monster, so the shot leaves a bullet mark and the aim turns
		// white again.
		Run(Swipe(0, -60) + "frames 10\nsend Player Fire\nframes 1");
		Assert.True(Exists("BulletMark(Clone)"));
		Assert.True(Get<UISprite>("Aim").color == Color.white);
	}

	[Fact]
	public void ReloadFillsFromSpareAfterTwoSecondsAndBlocksWeaponChange() {
		Start("Game", "frames 1\nsend Player changegun_right\nframes 1");
		Gun.WeaponNowBullet = 5; Gun.WeaponExtraBullet = 40;
		Run("send Player Reload\nframes 100\nsend Player changegun_right");
		Assert.Equal(1, P.WeaponInt);
		Assert.Equal(5, Gun.WeaponNowBullet);
		Run("frames 21");
		// By 121 frames the reload is done: the clip takes 25 from the spare, so 5 + 25 = 30 and
		// 40 − 25 = 15.
		Assert.Equal((30, 15), (Gun.WeaponNowBullet, Gun.WeaponExtraBullet));
		Gun.WeaponNowBullet = 0; Gun.WeaponExtraBullet = 10;
		Run("send Player Fire\nframes 121"); // an empty clip reloads itself, short of a full clip
		Assert.Equal((10, 0), (Gun.WeaponNowBullet, Gun.WeaponExtraBullet));
		Run("send Player changegun_left");
		Assert.Equal(0, P.WeaponInt);
	}

	[Fact]
	public void MeleeSwingHitsTheMonsterInFrontAndSpendsNoRound() {
		// Walking forward 58 frames brings the player within melee reach; the swing's Melee object
		// appears only between 17 and 19 frames after the Fire message.
		Start("Game", "frames 1\n" + Walk(0, 100, 58) + "send Player Fire\nframes 17");
		Assert.False(Exists("Melee(Clone)"));
		Run("frames 2");
		Assert.Equal(Find("ATPOS").transform.position, Find("Melee(Clone)").transform.position);
		// Weapon 0 deals 50, the damage the lobby shows for it, and its round count stays at 1.
		Assert.Equal(50, Monster.HP);
		Assert.Equal(1, Gun.WeaponNowBullet);
		Assert.Equal("0", Label("Label_Bullet"));
	}

	[Fact]
	public void PickupsGiveMaterialAndAmmoOnce() {
		Start("Game", "frames 1\nsend Player changegun_right");
		string said = Run(Walk(0, -100, 26));
		Assert.Contains("sound item", said);
		Assert.Equal(1, Mat_Manager.instance.MAT1HAVE[3]);
		Assert.True(Shown("UI_GETMAT"));
		Assert.Equal(("m3", "+1"), (Get<UISprite>("Sprite_GetMat").spriteName, Label("Label_GetMat")));
		Assert.Contains("sound ammo", Run(Walk(-100, 0, 26)));
		// The ammo pickup adds 30 to the 120 spare rounds of the gun chosen by changegun_right.
		Assert.Equal(150, Gun.WeaponExtraBullet);
		Assert.False(Exists("Ob_Item") || Exists("Ob_Item_2"));
	}

	[Fact]
	public void MonsterInReachHurtsUntilDeathCameraAndGameOver() {
		Start("Game", "frames 1\n" + Walk(0, 100, 62));
		// Reaching the monster costs 10 of the player's 100 HP.
		Assert.Equal(90, G.HP);
		Assert.True(Shown("UI_REDIMG"));
		Assert.Contains("triggers Shake", Run("show"));
		G.HP = 15;
		// With 15 HP left the next hits kill the player, the camera plays Death after Shake, and
		// game_state turns to 3, the game-over state.
		Assert.Contains("Shake,Death", Run("frames 150\nshow"));
		Assert.Equal(3, GameScript.game_state);
		Assert.True(Shown("UI_OVER"));
	}

	[Fact]
	public void KilledMonsterAddsKillAndGold() {
		// Five body shots of 20 remove the monster's 100 HP.
		Start("Game", "frames 1\nsend Player changegun_right\n" + string.Concat(Enumerable.Repeat("frames 10\nsend Player Fire\n", 5)) + "frames 1");
		Assert.False(Exists("Monster") || Exists("Head"));
		Assert.Equal((1, 10), (G.KilledMon, G.gold));
		Assert.Equal("10", Label("Label_Gold"));
	}

	[Fact]
	public void FoodAndWaterDrainAndEmptyEndsTheGame() {
		Start("Game", "frames 600");
		// 600 frames are 10 seconds here, and food and water each fall by 0.02 of the bar in that
		// time while HP stays full.
		Assert.Equal(0.98f, Get<UISlider>("Bar_FP").value, 3);
		Assert.Equal(0.98f, Get<UISlider>("Bar_WP").value, 3);
		Assert.Equal(1f, Get<UISlider>("Bar_HP").value);
		G.WP = 0.001f;
		Run("frames 2");
		Assert.Equal(3, GameScript.game_state);
	}

	[Fact]
	public void PauseStopsTimeAndBagShowsCounts() {
		Start("Game", "frames 1\nkey Escape\nframes 2");
		// Across these tests game_state 0 is play, 1 paused, 2 the bag and 3 game over; pausing
		// also writes the save file.
		Assert.Equal((1, 0f), (GameScript.game_state, Time.timeScale));
		Assert.True(Shown("UI_PAUSE") && System.IO.File.Exists(Application.persistentDataPath + "/gameData.xml"));
		Run("set BarSensi 1\nkey Escape\nframes 1");
		// Resuming applies the sensitivity bar, so a bar value of 1 gives a sensitivity of 30.
		Assert.Equal((0, 1f, 30f), (GameScript.game_state, Time.timeScale, G.ControllerS.Sensitivity.x));
		Data.playerMaterialHave[2] = 5;
		Run("send GameScript tobag\nframes 1");
		Data.playerMaterialHave[2] = 6; Data.playerItemHave[2] = 4; Data.playerMaterialHave[99] = 2;
		Run("frames 1");
		Assert.Equal("5", Label("Mat_BTN_1_2")); // as it was when the bag opened
		Run("send GameScript tobagstate 1\nframes 2");
		// Switching tab rebuilds the labels, so the item count set after the bag opened now shows.
		Assert.True(Shown("Bag1") && !Shown("Bag0") && Get<UISprite>("BagTab1").color == Color.green);
		Assert.Equal("4", Label("Mat_BTN_2_2"));
		Run("send GameScript tobagstate 2\nframes 2");
		Assert.Equal("2", Label("FOOD_BTN_99"));
		Run("send GameScript toresume\nframes 1");
		Assert.Equal(0, GameScript.game_state);
	}

	[Fact]
	public void ItemsHealUpToTheMaximumOrAreRefused() {
		Start("Game", "frames 1");
		G.HP = 90; G.FP = 50;
		Data.playerMaterialHave[99] = 1; Data.playerMaterialHave[98] = 1;
		// Item 99 restores HP and item 98 food: HP rises from 90 only to the cap of 100, FP from
		// 50 to 70.
		string said = Run("send GameScript tobag\nframes 1\nsend GameScript USEITEM 99\nsend GameScript tobag\nsend GameScript USEITEM 98");
		Assert.Contains("sound potion", said);
		Assert.Equal((100, 70f, 0), (G.HP, G.FP, Data.playerMaterialHave[99]));
		// Using item 99 again, with none left and HP full, is refused and the bag stays open.
		Assert.Contains("sound refused", Run("send GameScript tobag\nsend GameScript USEITEM 99"));
		Assert.Equal(2, GameScript.game_state);
	}

	[Fact]
	public void GameOverShowsAndSavesTheRunOnceAndKeepsRecords() {
		Start("Game", "frames 600");
		G.gold = 25; G.KilledMon = 3;
		// The 600 frames before give a survival time of 10 seconds, shown as 10S and submitted as
		// the score.
		string said = Run("send GameScript togameover\nframes 2");
		Assert.Equal(("25", "10S", "3"), (Label("Label_GetGold"), Label("Label_Time"), Label("Label_KilledMon")));
		Assert.Contains("submitScore LEADERBOARD_SURVIVAL_TIME_ID 10", said);
		Start("Game", "frames 300");
		Assert.Equal(25, Data.gold);
		G.KilledMon = 1;
		Run("send GameScript togameover\nframes 1");
		// Totals add the two runs, 3 + 1 kills and 10 + 5 seconds, while the maxima keep the
		// better first run.
		Assert.Equal((4, 3, 15, 10), (Data.UserData_KilledMonster, Data.UserData_MaxKilledMonster, Data.UserData_SurvivalTime, Data.UserData_MaxSurvivalTime));
		Run("send GameScript torestart\nframes 2");
		Assert.Equal(0, GameScript.game_state);
		Run("send GameScript tomain\nframes 1");
		Assert.Equal("9_Loading_tolobby", Application.loadedLevelName);
	}

	[Fact]
	public void CarTakesThePlayerAndDrives() {
		Start("Game", "frames 1\n" + Walk(100, 0, 48));
		Assert.True(Shown("UI_BTN_CARIN"));
		Run("send Player CarIn\nframes 1");
		Assert.True(Get<Camera>("CarCamera").enabled && Shown("UI_BTN_CAROUT") && !Get<Camera>("Eye").enabled);
		Run(Walk(0, 100, 30));
		// The player rides in the car, held 0.5 ahead of it on z as it drives forward.
		Assert.Equal(6f, Find("Car").transform.position.z, 3);
		Assert.Equal(6.5f, P.transform.position.z, 3);
		Run("send Player CarOut\nframes 1");
		Assert.True(P.transform.parent == null && P.GetComponent<CharacterController>().enabled && Shown("UI_BTN_HUMAN"));
	}

	[Fact]
	public void SettingsButtonsChangeTheScenesController() {
		// As in FPTouch, 50 20 and 750 20 open the two settings panels; 50 130 picks the static
		// joystick and 700 230 the gyroscope.
		Start("Game", "frames 1\nclick 50 20\nframes 1\nclick 50 130\nframes 1\nclick 750 20\nframes 1\nclick 700 230\nframes 1");
		Assert.Equal(FPTouchController.JoystickEnum.Static, G.ControllerS.JoystickType);
		Assert.Equal(FPTouchController.RotationEnum.Gyroscope, G.ControllerS.RotationType);
	}
}
