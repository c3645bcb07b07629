using UnityEngine;

public class Mat_Manager : MonoBehaviour {

	public static Mat_Manager instance;
	
	//6종의 자원을 보관해둘 근접무기 배열
	public int[] MAT1HAVE;
	//6종의 자원을 보관해둘 회복제(음식, 물) 배열
	public int[] FOODHAVE = new int[100];
	//6종의 자원을 보관해둘 설치무기 배열
	public int[] MAT2HAVE;

	// Use this for initialization
	void Awake () {
		
		instance = this;
		
		GetMatData();
		
	}
	
	void Start () {
		
	}
	
	
 public void GetMatData(){//가지고있는 자원의 수량 셋팅.
		
		// Arrays are reference types, so these fields share the arrays held in gameData. Edits
		// show up there at once.
		MAT1HAVE = Singleton<DataManager>.Instance.gameData.playerMaterialHave;
		MAT2HAVE = Singleton<DataManager>.Instance.gameData.playerItemHave;
		
		// The items (99 potion, 98 food, 97 water) are counted with the materials.
		FOODHAVE = Singleton<DataManager>.Instance.gameData.playerMaterialHave;
		
	}
	
	public void SaveMatData(){ //자원의 수량을 고여주는 스크립트 
		
		Singleton<DataManager>.Instance.gameData.playerMaterialHave = MAT1HAVE;
		Singleton<DataManager>.Instance.gameData.playerItemHave = MAT2HAVE;

		
		Singleton<DataManager>.Instance.SaveData();
		
	}

}
