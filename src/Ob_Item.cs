using UnityEngine;

public class Ob_Item : MonoBehaviour {

	public int ItemIndex;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {


	}

	void OnTriggerEnter(Collider other){

		if(other.tag == "Player"){
	


			// SendMessage needs a GetItem receiver on the player object. The pickup is then
			// destroyed, so it gives the item one time only.
			other.gameObject.SendMessage("GetItem", ItemIndex);
			Destroy(gameObject);
		}
	}
}
