using UnityEngine;

public class FOOD_BTN_ : MonoBehaviour {

	public int INDEXNUMB;//자원인덱스
	
	public UILabel Label_Num;//자원의 보유량 텍스트
	// Update is called once per frame
	void Update () {
		
		// Refreshed every frame. INDEXNUMB must be in the range 0 to 99.
		Label_Num.text = "" + Mat_Manager.instance.FOODHAVE[INDEXNUMB];
		
	}
}
