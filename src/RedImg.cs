using UnityEngine;

public class RedImg : MonoBehaviour {

public AnimationClip Animation_Move;//재생시킬 애니메이션 클립.
	private string Animation_Name;//애니메이션의 이름.
	public float Animation_Speed;
	
	public float TimeActive;
	private float TimeActive_Stream;
	
	// Update is called once per frame
	void Update () {
		
		TimeActive_Stream += Time.deltaTime;
		
		// Hides itself after TimeActive seconds. Reactivating it restarts the timer through
		// OnEnable.
		if(TimeActive <= TimeActive_Stream){
			gameObject.SetActive(false);
		}
	}
	
	
	void OnEnable (){
		
		StarAnimation();
		
	}

	
	//재생시킬 애니메이션을 재생시킨다.
	public void StarAnimation(){
		
		TimeActive_Stream = 0;
		
		// A speed of 0 is treated as 1 so the damage flash still plays.
		if(Animation_Speed == 0){
			Animation_Speed = 1;
		}
		
		Animation_Name = Animation_Move.name;//재생할 애니메이션의 이름 가져오기.
		
		this.GetComponent<Animation>()[Animation_Name].speed = Animation_Speed;
		
		//현재 재생중이던 다른 애니메이션은 모두 중지시킨다.
		this.GetComponent<Animation>().Play(Animation_Name, PlayMode.StopAll);
		
	}
}
