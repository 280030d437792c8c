/*
 * Turns on black scene fog while the Player-tagged collider stays inside this trigger, and turns
 * fog off when it leaves.
 */
using UnityEngine;

public class MtMoonTrigger : MonoBehaviour {

	void Start () {
		
	}

	void OnTriggerEnter(Collider c){
		if(c.tag == "Player" ){
			RenderSettings.fog = true;
			RenderSettings.fogColor = Color.black ;
		}
	}

	void OnTriggerExit(Collider c){
		if(c.tag == "Player" ){
			RenderSettings.fog = false;
		}
	}
}
