using UnityEngine;

public class GetMatImg : MonoBehaviour {
	
	public AnimationClip Animation_Move;//재생시킬 애니메이션 클립.
	private string Animation_Name;//애니메이션의 이름.
	public float Animation_Speed;
	
	public float TimeActive;
	private float TimeActive_Stream;
	
	// Update is called once per frame
	void Update () {
		
		// Uses scaled time, so the popup stays on screen while the game is paused.
		TimeActive_Stream += Time.deltaTime;
		
		if(TimeActive <= TimeActive_Stream){
			gameObject.SetActive(false);
		}
	}
	
	
	void OnEnable (){
		
		// Every activation restarts the animation and the hide timer.
		StarAnimation();
		
	}

	
	//재생시킬 애니메이션을 재생시킨다.
	public void StarAnimation(){
		
		TimeActive_Stream = 0;
		
		// Stopping first makes a repeated pickup replay the clip from the start.
		this.GetComponent<Animation>().Stop();
		
		// A speed of 0 left in the inspector is treated as 1, because 0 would freeze the clip.
		if(Animation_Speed == 0){
			Animation_Speed = 1;
		}
		
		Animation_Name = Animation_Move.name;//재생할 애니메이션의 이름 가져오기.
		
		this.GetComponent<Animation>()[Animation_Name].speed = Animation_Speed;
		
		//현재 재생중이던 다른 애니메이션은 모두 중지시킨다.
		this.GetComponent<Animation>().Play(Animation_Name, PlayMode.StopAll);
		
	}
}
