/*
 * Shows how many of material INDEXNUMB the player holds whenever it is enabled.
 */
using UnityEngine;

public class Mat_BTN_1 : MonoBehaviour {

	public int INDEXNUMB;//자원인덱스
	
	public UILabel Label_Num;//자원의 보유량 텍스트
	
	void OnEnable () {
		
		Label_Num.text = "" + Mat_Manager.instance.MAT1HAVE[INDEXNUMB];
		
	}
}
