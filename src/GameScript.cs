/*
 * Runs one gameplay scene's HUD and run state. Each frame Update calls SetUI, which picks the
 * camera and car buttons from FPTController.PlayerState and shows the panels for the static
 * game_state: 0 is normal play, 1 is pause, 2 is bag and 3 is death. Only in state 0 do food and
 * water drain and the survival timer run, and a drain to zero moves to state 3. On the first death
 * frame the results are shown, achievements are sent and the data is saved once. Button handlers
 * change game_state and Time.timeScale, and those that leave a panel also store the sensitivity
 * slider.
 */
using UnityEngine;

public class GameScript : MonoBehaviour {

	public static int game_state;
	
	private int Bag_state;
	
	public GameObject UI_NORMAL;
	public GameObject TouchScript;
	public GameObject UI_PAUSE;
	public GameObject UI_INVEN;
	public GameObject UI_OVER;
	
	public GameObject UI_BTN_CARIN;
	public GameObject UI_BTN_CAROUT;
	public GameObject UI_BTN_HUMAN;
	
	public GameObject UI_REDIMG;
	public Animator Ani_Cam;
	
	public UILabel Label_Bullet;
	
	public UISlider Bar_HP;
	public UISlider Bar_FP;
	public UISlider Bar_WP;
	
	//체력. 음식. 물 수치
	public int HP;
	public float FP;
	public float WP;
	
	private int MAX_HP;
	private float MAX_FP;
	private float MAX_WP;
	
	private float DowingSpeed_FP;
	private float DowingSpeed_WP;
	
	public Camera[] Camera_Player;
	
	
	public static GameScript instance;
	
	private bool GameOver_Bool;
	
	public UISprite[] Sprite_BagUpUI;
	public GameObject[] UI_BagUI;
	
	public UISprite Sprite_GetMat;
	public UILabel Label_GetMat;
	public GameObject UI_GETMAT;
	
	public int gold;
	public UILabel Label_Gold;
	
	public float Time_stream;
	
	public int KilledMon;
	
	public UILabel Label_Time;
	public UILabel Label_KilledMon;
	public UILabel Label_GetGold;
	
	//Sensi
	public FPTouchControllerNGUI ControllerS;
	public UIScrollBar BarSensi;
	
	
	/// <summary>
	/// The first run stores 0.5. The stored 0–1 slider value maps to a sensitivity of 10–30, so 0.5
	/// gives 0.5*20+10 = 20. The same value is used on both axes and put back on the slider.
	/// </summary>
	void GetSensitiy(){
		
		if(PlayerPrefs.GetInt("FirstSensi") == 0){
			PlayerPrefs.SetFloat("Sensi", 0.5f);
			PlayerPrefs.SetInt("FirstSensi", 1);
		}
		
		float num =	PlayerPrefs.GetFloat("Sensi");
		
		float sensitivity = num * 20 + 10;
		
		ControllerS.Sensitivity.x = sensitivity;
		ControllerS.Sensitivity.y = sensitivity;
		
		BarSensi.value = num;
		Debug.Log("Sensitiy = " + BarSensi.value);
		
	}
	
	/// <summary>
	/// Stores the slider value and then reapplies it through GetSensitiy, so the controller matches
	/// the slider.
	/// </summary>
	void SetSensitiy(){
		
		PlayerPrefs.SetFloat("Sensi", BarSensi.value);
		
		GetSensitiy();
		
		}
	
	
	
	void Awake(){
		
		
		IgaworksUnityPluginAOS.Adbrix.firstTimeExperience("PLAY_GAME");
		
		// instance is set before GetUserData so that other scripts can reach this object through
		// GameScript.instance.
		instance = this;
		
		GetUserData();		
		GameOver_Bool = false;
		
		gold = 0;
		Time_stream = 0f;
		KilledMon = 0;
		
		GetSensitiy();
		
	}
	
	// Use this for initialization
	void Start () {
		
		// game_state is static, so it keeps its value across scene loads. It is reset here so a
		// restarted scene starts in normal play.
		game_state = 0;
		Bag_state = 0;
		
	}
	
	private void GetUserData(){
		
		HP = 100;
		FP = 100f;
		WP = 100f;
		
		// The maximums equal the starting values, so all three bars start full.
		MAX_HP = HP;
		MAX_FP = FP;
		MAX_WP = WP;
		
		DowingSpeed_FP = 1f;
		DowingSpeed_WP = 1f;
		
	}
	
	// Update is called once per frame
	void Update () {
	
		SetUI();
		
		if(Input.GetKeyDown(KeyCode.Escape)){
			// Escape pauses from normal play and returns from pause or bag through tox. In the
			// death state it does nothing.
			if(game_state == 0){
				topause();
			}else if(game_state == 1){
				tox();
			}else if(game_state == 2){
				tox();
			}
		}
		
	}
	
	//플레이어 물, 음식 차감.
	void PlayerDownWaterFood(){
		
		// Drains 0.2 points per second at speed 1, so 100 points last 500 seconds of normal play.
		// Pause sets timeScale to 0, which stops the drain.
		FP -= Time.deltaTime * 0.2f * DowingSpeed_FP;
		WP -= Time.deltaTime * 0.2f * DowingSpeed_WP;
		
		// The death state takes effect on the next SetUI.
		if(FP <= 0f || WP <= 0f){//물이나 음식이 0 이하면 죽는 state
			game_state = 3;
		}
		
	}
	
	//체력 바 표시
	void SetBar(){
		// The cast avoids integer division. With HP 50, 50/100 would give 0 instead of 0.5.
		Bar_HP.value = (float)HP / MAX_HP;
		Bar_FP.value = FP / MAX_FP;
		Bar_WP.value = WP / MAX_WP;
		
		Label_Gold.text = "" + gold;
	}
	
	//모든 UI 셋팅
	void SetUI(){
		// PlayerState 0 (on foot) uses camera 0 and 1 (in the car) uses camera 1. Other values
		// leave the cameras and buttons as they are. Camera_Player needs at least three entries.
		switch(FPTController.instance.PlayerState){
			
		case 0:
			Camera_Player[0].enabled = true;
			Camera_Player[1].enabled = false;
			Camera_Player[2].enabled = false;
			
			UI_BTN_HUMAN.SetActive(true);
			UI_BTN_CAROUT.SetActive(false);
			
			if(FPTController.instance.NearCarBool){
				UI_BTN_CARIN.SetActive(true);
			}else{
				UI_BTN_CARIN.SetActive(false);
			}
	
			break;
		case 1:
			Camera_Player[0].enabled = false;
			Camera_Player[1].enabled = true;
			Camera_Player[2].enabled = false;
			
			UI_BTN_HUMAN.SetActive(false);
			UI_BTN_CAROUT.SetActive(true);
			UI_BTN_CARIN.SetActive(false);
			break;
		}

		switch(game_state){
		case 0 : //일반 state
			UI_NORMAL.SetActive(true);
			TouchScript.SetActive(true);
			
			UI_PAUSE.SetActive(false);
			
			UI_INVEN.SetActive(false);	
			UI_OVER.SetActive(false);
			
			SetBar();//체력 바 UP
			PlayerDownWaterFood();//물, 음식 차감
			
			if(!FPTController.instance.MeleeBool){
			Label_Bullet.text = FPTController.instance.PlayerWeaponData[FPTController.instance.WeaponInt].WeaponNowBullet + "/" + FPTController.instance.PlayerWeaponData[FPTController.instance.WeaponInt].WeaponExtraBullet;
			}else{
				Label_Bullet.text = "0";
		}
			
			// The survival time grows only in state 0, so time spent in the bag, where timeScale
			// stays 1, is not counted.
			Time_stream += Time.deltaTime;
			
			break;
		
		case 1://일시정지 state
			UI_NORMAL.SetActive(false);
			TouchScript.SetActive(false);
			UI_PAUSE.SetActive(true);
			
			UI_INVEN.SetActive(false);	
			UI_OVER.SetActive(false);
			break;
		
		case 2://가방 state
			UI_NORMAL.SetActive(false);
			TouchScript.SetActive(false);
			UI_PAUSE.SetActive(false);
			
			UI_INVEN.SetActive(true);	
			UI_OVER.SetActive(false);
			
			SETUI_BAG();//목표Bag 활성화
			
			break;
			
		case 3 : //사망 state
			UI_NORMAL.SetActive(false);
			TouchScript.SetActive(false);
			UI_PAUSE.SetActive(false);
			
			UI_INVEN.SetActive(false);	
			UI_OVER.SetActive(true);
			
			
			
			// SetUI runs every frame in state 3, so this flag limits the results, achievements and
			// saving to one pass. SETUI_RESULT changes the stored stats before the gold is added
			// and SaveData runs.
			if(GameOver_Bool == false){
				
				SETUI_RESULT();
				Rank_Score();
				
				Singleton<DataManager>.Instance.gameData.gold += gold;
				Mat_Manager.instance.SaveMatData();
				Singleton<DataManager>.Instance.SaveData();
				
				GameOver_Bool = true;
			}
			
			break;
		
		// States 4 and 5 turn on every panel. Any value outside 0–5 leaves the panels as they
		// were.
		case 4:
			
			UI_NORMAL.SetActive(true);
			TouchScript.SetActive(true);
			UI_PAUSE.SetActive(true);
			
			UI_INVEN.SetActive(true);	
			UI_OVER.SetActive(true);
			
			break;
			
		case 5:
			UI_NORMAL.SetActive(true);
			TouchScript.SetActive(true);
			UI_PAUSE.SetActive(true);
			
			UI_INVEN.SetActive(true);	
			UI_OVER.SetActive(true);
			
			break;
			
		}
		
		
	}
	
	void Rank_Score(){
		
		// The cast drops the fraction, so 99.9 seconds counts as 99.
		int survivalTime = (int)Time_stream;
		
		Prime31.PlayGameServices.submitScore("LEADERBOARD_SURVIVAL_TIME_ID", survivalTime, string.Empty);//생존시간
		
		// Only one survival achievement is sent per call: 100–999 seconds unlocks the first, and
		// 1000 or more unlocks only the second.
		if(survivalTime >= 100 && survivalTime < 1000){
			Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_SURVIVE_100_ID", true);
		}else if(survivalTime >= 1000){
			Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_SURVIVE_1000_ID", true);
		}
		
		
		// Only the highest bracket reached is sent. For example, 35 kills unlocks the 30-kill
		// achievement alone.
		if(KilledMon >= 10 && KilledMon < 20){
			Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_KILL_10_ID", true);//10킬
		}else if(KilledMon >= 20 && KilledMon < 30){
			Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_KILL_20_ID", true);//20킬
		}else if(KilledMon >= 30 && KilledMon < 40){
			Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_KILL_30_ID", true);//30킬
		}else if(KilledMon >= 40 && KilledMon < 50){
			Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_KILL_40_ID", true);//40킬
		}else if(KilledMon >= 50){
			Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_KILL_50_ID", true);//50킬
		}
		
	}
	
	
	/// <summary>
	/// Fills the result labels, adds this run's kills and seconds to the stored totals, and raises
	/// the stored records when they are beaten.
	/// </summary>
	void SETUI_RESULT(){
		
		Label_GetGold.text = "" +gold;
		Label_Time.text = "" + (int)Time_stream + "S";
		Label_KilledMon.text = "" +KilledMon;
		
		Singleton<DataManager>.Instance.gameData.UserData_KilledMonster += KilledMon;
		Singleton<DataManager>.Instance.gameData.UserData_SurvivalTime += (int)Time_stream;
		
		if(Singleton<DataManager>.Instance.gameData.UserData_MaxKilledMonster < KilledMon){
			Singleton<DataManager>.Instance.gameData.UserData_MaxKilledMonster = KilledMon;
		}
		
		if(Singleton<DataManager>.Instance.gameData.UserData_MaxSurvivalTime < (int)Time_stream){
			Singleton<DataManager>.Instance.gameData.UserData_MaxSurvivalTime = (int)Time_stream;
		}
		
		
	}
	
	//목표Bag 활성화
	void SETUI_BAG(){
		
		// Shows the one bag page chosen by Bag_state and tints its tab green. Values other than
		// 0–2 change nothing.
		switch(Bag_state){
			
		case 0:
			UI_BagUI[0].SetActive(true);
			UI_BagUI[1].SetActive(false);
			UI_BagUI[2].SetActive(false);

			Sprite_BagUpUI[0].color = Color.green;
			Sprite_BagUpUI[1].color = Color.black;
			Sprite_BagUpUI[2].color = Color.black;
			
			break;
		case 1:
			UI_BagUI[0].SetActive(false);
			UI_BagUI[1].SetActive(true);
			UI_BagUI[2].SetActive(false);

			Sprite_BagUpUI[0].color = Color.black;
			Sprite_BagUpUI[1].color = Color.green;
			Sprite_BagUpUI[2].color = Color.black;
			
			
			break;
		case 2:
			UI_BagUI[0].SetActive(false);
			UI_BagUI[1].SetActive(false);
			UI_BagUI[2].SetActive(true);
		
			Sprite_BagUpUI[0].color = Color.black;
			Sprite_BagUpUI[1].color = Color.black;
			Sprite_BagUpUI[2].color = Color.green;
			
			
			break;
		}
		
		
	}
	
	
	//*********PauseUI***********
	void tobagstate(int i){
		
		// Only records the page. SETUI_BAG shows it on the next frame while in state 2.
		Bag_state = i;
	}
	
	void topause(){
		
		// The material counts are saved before time freezes. With timeScale at 0, deltaTime is
		// zero, so the drain and the timer stop.
		Mat_Manager.instance.SaveMatData();
		game_state = 1;
		Time.timeScale = 0f;
	}
	
	
	//*********BagUI***********
	void tobag(){
		
		game_state = 2;
		// Time keeps running in the bag, but state 2 skips the drain and the timer.
		Time.timeScale = 1f;
	}
	
	//UI창에서 나옴.
	void tox(){
		
		game_state = 0;
		Time.timeScale = 1f;
		
		SetSensitiy();
		
	}
	
	void toresume(){
		game_state = 0;
		Time.timeScale = 1f;
		SetSensitiy();
	}

	void torestart(){
		
		Time.timeScale = 1f;
		SetSensitiy();
		
		// Reloading the scene runs Awake and Start again, which resets the run values and
		// game_state.
		Application.LoadLevel(Application.loadedLevelName);
		
	}
	
	void tomain(){
		
		Time.timeScale = 1f;
		SetSensitiy();
		Application.LoadLevel("9_Loading_tolobby");
		
	}
	
	void togameover(){
		game_state = 3;
	}
	
	//*************************
	
	
	void OnGUI(){
		
	}
	
	//플레이어가 대미지를 입었을 때
	public void REDIMGON(){
		// The overlay is turned on and asked to play its animation again even if it was already
		// active.
		UI_REDIMG.SetActive(true);
		UI_REDIMG.SendMessage("StarAnimation");//플레이어 대미지받는 애니메이션
		Ani_Cam.SetTrigger("Shake");//메인화면 출렁 애니메이션
	}
	
	//플레이어가 죽었을 때
	public void DEATHCAM(){
		SetBar();//체력 바 UP
		Ani_Cam.SetTrigger("Death");
	}
	
	//획득하는 자원 텍스트 출력
	public void GETMATTEXT(int getindexnum, int getnum){
		UI_GETMAT.SetActive(true);
		UI_GETMAT.SendMessage("StarAnimation");
		// The icon name is built from the material index, so index 5 gives "m5".
		Sprite_GetMat.spriteName = "m"+getindexnum;
		Label_GetMat.text = "+"+getnum;
	}

	
	void POTION(){ //체력 


			// Heals 20 and caps at the maximum: HP 90 becomes 110, then 100.
			HP += 20; 
			if(HP > MAX_HP){
			HP = MAX_HP;
			}
			
			SetBar();

		}
	
	void FOOD(){ //음식 
		
		
			FP += 20;
			if(FP >MAX_FP){
				FP = MAX_FP;
			}
		
			SetBar();

		
}
	void WATER(){ //물 
		
		
			WP += 20;
			if(WP > MAX_WP){
				WP = MAX_WP;
			}
		 
			SetBar();
				
		
	}
	
	
	//======================================================
	//아이템 사용
	void USEITEM(int ItemNumb_){

		
		// Item ids 99, 98 and 97 index the material counts. With stock above zero, the item closes
		// the panel, restores its stat, loses one unit, is saved and plays a sound. With no stock
		// it plays the error sound. Other ids do nothing.
		switch(ItemNumb_){
		
		case 99:
			if(Singleton<DataManager>.Instance.gameData.playerMaterialHave[ItemNumb_] > 0){	

				game_state = 0;//일반 상태로
				Time.timeScale = 1f;
				
				
				POTION();//체력 회복
				Singleton<DataManager>.Instance.gameData.playerMaterialHave[ItemNumb_]--;
				Singleton<DataManager>.Instance.SaveData();		

				Ef_Manager.instance.PLAY_SFX_ETC(1);
				}else{
					EffectManager.instance.AudioPlay(2);
				}
				break;
	
	

		case 98:
			if(Singleton<DataManager>.Instance.gameData.playerMaterialHave[ItemNumb_] > 0){

			game_state = 0;//일반 상태로
			Time.timeScale = 1f;
			
				FOOD();//음식회복
				Singleton<DataManager>.Instance.gameData.playerMaterialHave[ItemNumb_]--;
				Singleton<DataManager>.Instance.SaveData();

				Ef_Manager.instance.PLAY_SFX_ETC(2);
			}else{
				EffectManager.instance.AudioPlay(2);
			}
			break;
				
	

		case 97:
			if(Singleton<DataManager>.Instance.gameData.playerMaterialHave[ItemNumb_] > 0){

			game_state = 0;//일반 상태로
			Time.timeScale = 1f;
			
				WATER();//물회복
				Singleton<DataManager>.Instance.gameData.playerMaterialHave[ItemNumb_]--;
				Singleton<DataManager>.Instance.SaveData();

				Ef_Manager.instance.PLAY_SFX_ETC(3);
			}else{
				EffectManager.instance.AudioPlay(2);
			}
			break;

			
		}
		}
}
