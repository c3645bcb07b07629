// Scene setup: the objects of each scene with the fields that the engine's scene files would set.
// Nothing of the game's logic is here.
using System.Linq;
using UnityEngine;

public static class Scenes {

	public static void Register() {
		Engine.scenes["Menu"] = Menu;
		Engine.scenes["ExampleGUITexture"] = ExampleGUITexture;
		Engine.scenes["Example2"] = Example2;
		Engine.scenes["FPTouch"] = FPTouch;
		Engine.scenes["9_Loading_tolobby"] = Lobby;
		Engine.scenes["Game"] = Game;
	}

	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged", bool active = true) {
		GameObject go = new GameObject(name) { tag = tag };
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		go.SetActive(active);
		return go;
	}

	static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() => Make(name, parent, active: active).AddComponent<T>();

	static T[] Many<T>(string name, int count, GameObject parent = null) where T : Component, new() =>
		Enumerable.Range(0, count).Select(i => Add<T>(name + i, parent)).ToArray();

	static AudioClip[] Clips(params string[] names) => names.Select(n => new AudioClip { name = n }).ToArray();

	static BoxCollider Box(GameObject go, float cx, float cy, float cz, float sx, float sy, float sz, bool trigger) {
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.center = new Vector3(cx, cy, cz);
		box.size = new Vector3(sx, sy, sz);
		box.isTrigger = trigger;
		return box;
	}

	static Animation Anim(GameObject go, params string[] clips) {
		Animation anim = go.AddComponent<Animation>();
		foreach (string clip in clips) anim.AddClip(new AnimationClip { name = clip, length = 0.5f }, clip);
		return anim;
	}

	// A GUITexture button centred at the screen fractions x, y, 100 pixels square.
	static bTouchButtonGUITexture Button(string key, float x, float y) {
		GameObject go = Make(key, null, x, y);
		go.AddComponent<GUITexture>().pixelInset = new Rect(-50, -50, 100, 100);
		bTouchButtonGUITexture button = go.AddComponent<bTouchButtonGUITexture>();
		button.Key = key;
		button.ButtonColor = true;
		button.SimulateTouch = true;
		return button;
	}

	static void Menu() {
		bMenuScript menu = Make("Menu").AddComponent<bMenuScript>();
		menu.Text = Add<GUIText>("ExampleText");
		menu.Keys = new[] { "Jump", "Fire", "Left", "Right" };
		menu.Functions = new[] { "bTouch.GetTouchDown", "bTouch.GetTouch", "bTouch.GetTouchUp", "bTouch.GetDoubleTouch" };
	}

	static void ExampleGUITexture() {
		string[] keys = { "Down", "Touch", "Up", "Up2", "Double" };
		bTouchButtonGUITexture[] buttons = keys.Select((k, i) => Button(k, 0.1f + 0.2f * i, 0.5f)).ToArray();
		bTouchButtonGUITextureExample[] examples = keys.Select(k => {
			bTouchButtonGUITextureExample e = Make(k + "Example").AddComponent<bTouchButtonGUITextureExample>();
			e.buttonkey = k;
			e.guitext = Add<GUIText>(k + "Text");
			e.guitextInfo = Add<GUIText>(k + "Info");
			return e;
		}).ToArray();
		examples[0].isTouchDown = true;
		examples[1].isTouch = true;
		examples[2].isTouch = examples[2].isTouchUp = true;
		examples[3].isTouchUp2 = true;
		examples[4].isDoubleTouch = true;
		bGUITextureExample demo = Make("GUITextureExample").AddComponent<bGUITextureExample>();
		demo.ExampleScripts = examples;
		demo.Scripts = buttons;
	}

	static void Example2() {
		Button("Left", 0.1f, 0.2f);
		Button("Right", 0.3f, 0.2f);
		Button("Rotate", 0.9f, 0.2f);
		Make("Axes").AddComponent<bTouchAxis>().Axes = new[] { new bTouchAxis.AxesClass { KeyAxis = "Horizontal", KeyNegative = "Left", KeyPositive = "Right" } };
		bMoveCube cube = Make("Cube", null, 0, 0, 5).AddComponent<bMoveCube>();
		cube.SpeedRotate = 90;
		cube.text = Add<GUIText>("CubeText");
	}

	// The look camera of the touch-controller demo.
	static void FPTouch() {
		GameObject controller = Make("FPTouchController");
		controller.AddComponent<FPTouchController>();
		controller.AddComponent<GUISettings>();
		Camera(Make("Camera", null, 0, 1.5f, 0), FPTMouseLook.RotationAxes.MouseXAndY);
	}

	static Camera Camera(GameObject go, FPTMouseLook.RotationAxes axes) {
		go.AddComponent<FPTMouseLook>().axes = axes;
		FPTHeadBob bob = go.AddComponent<FPTHeadBob>();
		bob.headBobEnabled = true;
		bob.headBobDistance = new Vector2(0.05f, 0.05f);
		return go.AddComponent<Camera>();
	}

	static GameObject Managers() {
		GameObject managers = Make("Managers");
		managers.AddComponent<AudioSource>();
		managers.AddComponent<DataBaseScript>();
		managers.AddComponent<CraftManager>();
		managers.AddComponent<EffectManager>().Clips = Clips("ok", "done", "refused", "item");
		return managers;
	}

	static void Lobby() {
		Managers();
		GameObject weapons = Make("Weapon_Script");
		Weapon_Script w = weapons.AddComponent<Weapon_Script>();
		w.Sprite_Weapon = Enumerable.Range(0, 5).Select(i => Make("WeaponModel" + i, weapons)).ToArray();
		w.BTN_RIGHT = Make("BTN_RIGHT", weapons);
		w.BTN_LEFT = Make("BTN_LEFT", weapons);
		w.LABEL_WEAPONNAME = Add<UILabel>("LABEL_WEAPONNAME", weapons);
		w.UI_LOCK = Make("UI_LOCK", weapons);
		w.LABEL_LV = Add<UILabel>("LABEL_LV", weapons);
		w.LABEL_DAM = Add<UILabel>("LABEL_DAM", weapons);
		w.LABEL_FR = Add<UILabel>("LABEL_FR", weapons);
		w.LABEL_AM = Add<UILabel>("LABEL_AM", weapons);
		w.UISPRITE_WEAPON = Many<UISprite>("Slot", 3, weapons);
		w.UI_CRAFT = Make("UI_CRAFT", weapons);
		w.Sprite_Material_Craft = Many<UISprite>("CraftSprite", 3, w.UI_CRAFT);
		w.Label_Material_Craft = Many<UILabel>("CraftLabel", 3, w.UI_CRAFT);
		w.BTN_UPGRADE = Make("BTN_UPGRADE", weapons);
		w.Label_UpgradePrice = Add<UILabel>("Label_UpgradePrice", w.BTN_UPGRADE);

		GameObject garage = Make("Garage_Script");
		Garage_Script g = garage.AddComponent<Garage_Script>();
		g.OB_CAR = Enumerable.Range(0, 3).Select(i => Make("CarModel" + i, garage)).ToArray();
		g.OB_LOCK = Make("OB_LOCK", garage);
		g.UI_CRAFT = Make("CAR_CRAFT", garage);
		g.Sprite_Mat = Many<UISprite>("CarCraftSprite", 3, g.UI_CRAFT);
		g.Label_Mat = Many<UILabel>("CarCraftLabel", 3, g.UI_CRAFT);
		g.UI_SELECTBTN = Make("UI_SELECTBTN", garage);
		g.UI_SELECTEDBTN = Make("UI_SELECTEDBTN", garage);
	}

	static void Game() {
		GameObject managers = Managers();
		managers.AddComponent<Mat_Manager>();
		Ef_Manager ef = managers.AddComponent<Ef_Manager>();
		ef.SFX_ETC = Clips("jump", "potion", "food", "water", "etc4", "etc5", "ammo", "weapon change");
		ef.SFX_GUNFIRE = Clips("swing", "gunfire1", "gunfire2", "gunfire3", "gunfire4");
		ef.EF_BLOOD = Make("Blood");
		ef.EF_BLOOD.AddComponent<ParticleSystem>();
		ef.OB_ATMELEE = Make("Melee");
		Box(ef.OB_ATMELEE, 0, 0, 0, 1.5f, 1.5f, 1.5f, true);
		ef.OB_ATMELEE.AddComponent<Melee_Script>();

		GameObject touch = Make("TouchScript");
		FPTouchControllerNGUI controller = touch.AddComponent<FPTouchControllerNGUI>();
		touch.AddComponent<GUISettings_NGUI>();

		GameObject ui = Make("UI");
		GameObject normal = Make("UI_NORMAL", ui);

		GameObject player = Make("Player", tag: "Player");
		player.AddComponent<CharacterController>();
		player.AddComponent<FPTMouseLook>().axes = FPTMouseLook.RotationAxes.MouseX;
		GameObject eye = Make("Eye", player, 0, 1.5f, 0);
		Camera cam = Camera(eye, FPTMouseLook.RotationAxes.MouseY);
		FPTController fpt = player.AddComponent<FPTController>();
		fpt.maincam = cam;
		fpt.WeaponInven = Enumerable.Range(0, 5).Select(i => Make("Weapon" + i, eye, 0.3f, -0.3f, 0.5f, active: false)).ToArray();
		fpt.WeaponAnimation = fpt.WeaponInven.Select(o => Anim(o, "fire", "reload")).ToArray();
		fpt.WeaonAni = new Animation[3];
		fpt.PlayerWeaponData = Enumerable.Range(0, 5).Select(i => new FPTController.WeaponDataClass()).ToArray();
		fpt.FirePos = Make("FirePos", eye, 0.3f, -0.2f, 1);
		fpt.EF_FIRE = fpt.FirePos.AddComponent<ParticleSystem>();
		fpt.EF_BULLET = Make("BulletMark");
		fpt.moveThis = Make("MoveThis");
		fpt.ATPOS = Make("ATPOS", eye, 0, -0.5f, 1.2f);
		fpt.Sprite_Aim = Add<UISprite>("Aim", normal);
		foreach (GameObject prefab in new[] { ef.EF_BLOOD, ef.OB_ATMELEE, fpt.EF_BULLET }) prefab.isPrefab = true;

		GameObject car = Make("Car", null, 8, 0, 0, "Car");
		Box(car, 0, 1.5f, 0, 6, 3, 6, true);
		car.AddComponent<jCar>();
		GameObject deathCam = Make("DeathCam", null, 0, 10, -10);

		GameScript gs = Make("GameScript").AddComponent<GameScript>();
		gs.Camera_Player = new[] { cam, Make("CarCamera", car, 0, 4, -6).AddComponent<Camera>(), deathCam.AddComponent<Camera>() };
		gs.Ani_Cam = deathCam.AddComponent<Animator>();
		gs.TouchScript = touch;
		gs.ControllerS = controller;
		gs.UI_NORMAL = normal;
		gs.Label_Bullet = Add<UILabel>("Label_Bullet", normal);
		gs.Label_Gold = Add<UILabel>("Label_Gold", normal);
		gs.Bar_HP = Add<UISlider>("Bar_HP", normal);
		gs.Bar_FP = Add<UISlider>("Bar_FP", normal);
		gs.Bar_WP = Add<UISlider>("Bar_WP", normal);
		gs.UI_BTN_CARIN = Make("UI_BTN_CARIN", normal);
		gs.UI_BTN_CAROUT = Make("UI_BTN_CAROUT", normal);
		gs.UI_BTN_HUMAN = Make("UI_BTN_HUMAN", normal);

		gs.UI_PAUSE = Make("UI_PAUSE", ui, active: false);
		gs.BarSensi = Add<UIScrollBar>("BarSensi", gs.UI_PAUSE);

		gs.UI_INVEN = Make("UI_INVEN", ui, active: false);
		gs.Sprite_BagUpUI = Many<UISprite>("BagTab", 3, gs.UI_INVEN);
		gs.UI_BagUI = Enumerable.Range(0, 3).Select(i => Make("Bag" + i, gs.UI_INVEN)).ToArray();
		for (int i = 0; i < 6; i++) {
			Mat_BTN_1 m1 = Add<Mat_BTN_1>("Mat_BTN_1_" + i, gs.UI_BagUI[0]);
			m1.INDEXNUMB = i;
			m1.Label_Num = m1.gameObject.AddComponent<UILabel>();
			Mat_BTN_2 m2 = Add<Mat_BTN_2>("Mat_BTN_2_" + i, gs.UI_BagUI[1]);
			m2.INDEXNUMB = i;
			m2.Label_Num = m2.gameObject.AddComponent<UILabel>();
		}
		for (int i = 97; i <= 99; i++) {
			FOOD_BTN_ food = Add<FOOD_BTN_>("FOOD_BTN_" + i, gs.UI_BagUI[2]);
			food.INDEXNUMB = i;
			food.Label_Num = food.gameObject.AddComponent<UILabel>();
		}

		gs.UI_OVER = Make("UI_OVER", ui, active: false);
		gs.Label_GetGold = Add<UILabel>("Label_GetGold", gs.UI_OVER);
		gs.Label_Time = Add<UILabel>("Label_Time", gs.UI_OVER);
		gs.Label_KilledMon = Add<UILabel>("Label_KilledMon", gs.UI_OVER);

		gs.UI_REDIMG = Make("UI_REDIMG", ui, active: false);
		RedImg red = gs.UI_REDIMG.AddComponent<RedImg>();
		red.TimeActive = 0.5f;
		red.Animation_Move = new AnimationClip { name = "red" };
		Anim(gs.UI_REDIMG, "red");

		gs.UI_GETMAT = Make("UI_GETMAT", ui, active: false);
		GetMatImg getmat = gs.UI_GETMAT.AddComponent<GetMatImg>();
		getmat.TimeActive = 1.5f;
		getmat.Animation_Move = new AnimationClip { name = "getmat" };
		Anim(gs.UI_GETMAT, "getmat");
		gs.Sprite_GetMat = Add<UISprite>("Sprite_GetMat", gs.UI_GETMAT);
		gs.Label_GetMat = Add<UILabel>("Label_GetMat", gs.UI_GETMAT);

		GameObject monster = Make("Monster", null, 0, 0, 8, "Enemy");
		Box(monster, 0, 0.9f, 0, 1, 1.8f, 1, false);
		monster.AddComponent<Monster_Script>();
		GameObject head = Make("Head", monster, 0, 2.05f, 0, "Head");
		Box(head, 0, 0, 0, 0.6f, 0.5f, 0.6f, false);
		head.AddComponent<Monster_Head>();

		GameObject item = Make("Ob_Item", null, 0, 0, -3);
		Box(item, 0, 1, 0, 1, 2, 1, true);
		item.AddComponent<Ob_Item>().ItemIndex = 3;
		GameObject ammo = Make("Ob_Item_2", null, -3, 0, -3);
		Box(ammo, 0, 1, 0, 1, 2, 1, true);
		ammo.AddComponent<Ob_Item_2>();

		Box(Make("Ground", tag: "ground"), 0, -0.5f, 0, 200, 1, 200, false);
	}
}
