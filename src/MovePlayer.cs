using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class MovePlayer : MonoBehaviour {

	/// <summary>
	/// Where the player is placed after the fade. When null, the manager's center return spot is
	/// used instead.
	/// </summary>
	public Transform Destination;
	/// <summary>
	/// Its name is stored as the last center for the current outdoor scene and passed to the
	/// manager's sync. May be null, in which case neither happens.
	/// </summary>
	public Transform ReturnDestination;
	UIHolder ui;
	Player_Story p;
	Manager M;

	void Start(){
		ui = FindObjectOfType <UIHolder>();
		p = FindObjectOfType <Player_Story>();
		M = FindObjectOfType <Manager>();
	}

	void OnTriggerEnter(Collider c){
		if (c.tag == "Player"){
			StartCoroutine(Teleport());
		}
	}

	/// <summary>
	/// A trigger named CenterTrigger always clears its destination on enable, so it falls back to
	/// the manager's center return spot when the player enters.
	/// </summary>
	void OnEnable(){
		if (this.transform.name == "CenterTrigger")
			Destination = null; 
	}

	/// <summary>
	/// Locks input, fades to black, teleports, then restores input. The one-second wait outlasts
	/// the 0.4s fade, so the move is never seen.
	/// </summary>
	IEnumerator Teleport(){
		p.FP.enabled = false;
		p.UJ.enabled = false; 
		M.LJoystick.SetActive(false);
		ui.blk.color = Color.black;
		ui.blk.CrossFadeAlpha(1f,0.4f,false);
		yield return new WaitForSeconds(1f);
		if (Destination == null)
			Destination = M.CenterReturnSpot;
		// Entering a center records the return spot under a key per outdoor scene. Scenes not
		// listed here, and entrances with no return spot, save nothing.
		if (Destination.name == "CenterSpot"){
			M.CenterGO.SetActive(true);
			switch(ReturnDestination != null ? Loader.SceneName() : null){
				case "Outside":
					PlayerPrefs.SetString("LastCenter",ReturnDestination.name);
					break;
				case "Outside2":
					PlayerPrefs.SetString("LastCenter2",ReturnDestination.name);
					break;
				case "Outside3":
					PlayerPrefs.SetString("LastCenter3",ReturnDestination.name);
					break;
			}
		}
		else if (Destination.name == "MartSpot")
		   M.MartGO.SetActive(true);
		p.transform.position = Destination.position;
		p.transform.rotation = Destination.rotation;
		if(ReturnDestination != null){
			M.Sync(ReturnDestination.name);
		}
		ui.blk.CrossFadeAlpha(0f,1f,false);
		M.LJoystick.SetActive(true);
		p.FP.enabled = true; 
		p.UJ.enabled = true;
		// Recentres the on-screen stick so input held before the move does not carry over.
		p.UJ.joystick.anchoredPosition = Vector2.zero;
		if (ui.GuiderText.gameObject.activeInHierarchy)
			ui.GuiderText.gameObject.SetActive(false);
		// Resets camera look after the teleport so the view follows the destination rotation.
		Camera.main.transform.localRotation = Quaternion.identity;
	}
}
