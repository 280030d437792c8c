/*
 * Declares a component whose Start and private OnMove methods have empty bodies, so it does
 * nothing.
 */
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using SIS;
using AdColony;
using UnityEngine.Purchasing;

public class Move : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

    private void OnMove()
    {
        
    }

}
