/*
 * Garage screen that moves through cars by index, shows each car model, and lets the player select
 * an owned car or craft a locked one. Start begins at the car saved under the "CAR" preference.
 * Each change runs CheckCarHave, which sets the lock, craft and select widgets, shows only the
 * current model and calls SetCraftUI to load that car's three-material recipe. tocraft reads the
 * recipe that SetCraftUI stored, so it relies on CheckCarHave having run for the current car.
 */
using UnityEngine;

public class Garage_Script : MonoBehaviour {
	
	public GameObject OB_LOCK;
	public GameObject UI_CRAFT;
	
	public GameObject[] OB_CAR;
	
	public GameObject UI_SELECTBTN;
	public GameObject UI_SELECTEDBTN;
	
	private int NowCarNum;
	
	public UISprite[] Sprite_Mat;//필요한 재료 이미지
	public UILabel[] Label_Mat;//재료의 보유량 표시
	
	private int[] needmat = new int[3];//필요한 재료 인덱스
	private int[] needmatnum = new int[3];//필요한 재료의 개수

	// Use this for initialization
	void Start () {
		
		// The saved index must be valid for OB_CAR, CRAFTCAR and playerCarHave.
		NowCarNum = PlayerPrefs.GetInt("CAR");

		CheckCarHave();
	}
	
	
	/// <summary>
	/// Stores the recipe in needmat and needmatnum for tocraft and shows each material as
	/// "have/need", for example "3/5".
	/// </summary>
	void SetCraftUI(){
		
		needmat[0] = CraftManager.instance.CRAFTCAR[NowCarNum].MAT1;
		needmat[1] = CraftManager.instance.CRAFTCAR[NowCarNum].MAT2;
		needmat[2] = CraftManager.instance.CRAFTCAR[NowCarNum].MAT3;
		
		needmatnum[0] = CraftManager.instance.CRAFTCAR[NowCarNum].MAT1_NUM;
		needmatnum[1] = CraftManager.instance.CRAFTCAR[NowCarNum].MAT2_NUM;
		needmatnum[2] = CraftManager.instance.CRAFTCAR[NowCarNum].MAT3_NUM;
		
		Sprite_Mat[0].spriteName  = "m" + needmat[0];
		Sprite_Mat[1].spriteName  = "m" + needmat[1];
		Sprite_Mat[2].spriteName  = "m" + needmat[2];

		Label_Mat[0].text = "" + Singleton<DataManager>.Instance.gameData.playerMaterialHave[needmat[0]] + "/" +needmatnum[0];
		Label_Mat[1].text = "" + Singleton<DataManager>.Instance.gameData.playerMaterialHave[needmat[1]] + "/" +needmatnum[1];
		Label_Mat[2].text = "" + Singleton<DataManager>.Instance.gameData.playerMaterialHave[needmat[2]] + "/" +needmatnum[2];
		
		
	}
	
	void CheckCarHave(){
		
		if(Singleton<DataManager>.Instance.gameData.playerCarHave[NowCarNum]){
			
			OB_LOCK.SetActive(false);
			
			
			UI_CRAFT.SetActive(false);
			
			
			// An owned car shows the selected marker only if it matches the saved choice.
			// Otherwise it offers the select button.
			if(PlayerPrefs.GetInt("CAR") == NowCarNum){
				UI_SELECTBTN.SetActive(false);
				UI_SELECTEDBTN.SetActive(true);
			}else{
				UI_SELECTBTN.SetActive(true);
				UI_SELECTEDBTN.SetActive(false);
			}
			
			
		}else{
			
			UI_CRAFT.SetActive(true);
			
			OB_LOCK.SetActive(true);
			
			UI_SELECTBTN.SetActive(false);
			UI_SELECTEDBTN.SetActive(false);
		}
		
		// Hides every model, then shows the current one.
		for(int i =0; i<OB_CAR.Length; i++){
			OB_CAR[i].SetActive(false);
		}
		
		OB_CAR[NowCarNum].SetActive(true);
		
		SetCraftUI();
	}
	
	void toselect(){
		
		PlayerPrefs.SetInt("CAR", NowCarNum);
		CheckCarHave();
		EffectManager.instance.AudioPlay(0);
	}
	
	void toright(){

		// Stops at the last car with the error sound. toleft does the same at index 0.
		if(NowCarNum < OB_CAR.Length - 1){
			NowCarNum++;
			CheckCarHave();
			EffectManager.instance.AudioPlay(0);
		}else{
			EffectManager.instance.AudioPlay(2);
		}
		
	}
	
	void toleft(){


		
		if(NowCarNum > 0){

			NowCarNum--;
			CheckCarHave();
			EffectManager.instance.AudioPlay(0);
		}else{
			EffectManager.instance.AudioPlay(2);
		}
	}
	
	void tocraft(){
		
		int nowmat1_num = Singleton<DataManager>.Instance.gameData.playerMaterialHave[needmat[0]];
		int nowmat2_num = Singleton<DataManager>.Instance.gameData.playerMaterialHave[needmat[1]];
		int nowmat3_num = Singleton<DataManager>.Instance.gameData.playerMaterialHave[needmat[2]];
	
		
		// Nothing is taken unless all three amounts are met.
		if(nowmat1_num >= needmatnum[0] && nowmat2_num >= needmatnum[1] && nowmat3_num >= needmatnum[2]){//필요한 재료를 가지고 있으면
			
			Singleton<DataManager>.Instance.gameData.playerMaterialHave[needmat[0]] -= needmatnum[0];
			Singleton<DataManager>.Instance.gameData.playerMaterialHave[needmat[1]] -= needmatnum[1];
			Singleton<DataManager>.Instance.gameData.playerMaterialHave[needmat[2]] -= needmatnum[2];
			
			// Ownership is saved first, then CheckCarHave switches the screen to the owned-car
			// state.
			Singleton<DataManager>.Instance.gameData.playerCarHave[NowCarNum] = true;
	
			Singleton<DataManager>.Instance.SaveData();//데이터 저장.
			CheckCarHave();
			
			AchieveRank();
			
			EffectManager.instance.AudioPlay(1);
			
			IgaworksUnityPluginAOS.Adbrix.firstTimeExperience("CRAFT_CAR");
			 
		}else{
			EffectManager.instance.AudioPlay(2);
		}
		
	}
	
	void AchieveRank(){
		
		Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_FIRST_CAR_ID", true);//첫 차
		
	}
	
}
