using UnityEngine;

public class Mat_BTN_2 : MonoBehaviour {

	public int INDEXNUMB;//자원인덱스
	
	public UILabel Label_Num;//자원의 보유량 텍스트
	
	// Update is called once per frame
	void Update () {
		
		// Refreshed every frame, so spent or gained items show up at once.
		Label_Num.text = "" + Mat_Manager.instance.MAT2HAVE[INDEXNUMB];
		
	}
}
