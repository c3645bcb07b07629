/*
 * A player touch sends GetAmmo and destroys this pickup.
 */
using UnityEngine;

public class Ob_Item_2 : MonoBehaviour {

	void OnTriggerEnter(Collider other){
		
		if(other.tag == "Player"){
			
			other.gameObject.SendMessage("GetAmmo");
			Destroy(gameObject);
		}

	}
}
