/*
 * Starts this object's audio when a Horizontal or Vertical button is first pressed, and stops it
 * once neither is held.
 */
using UnityEngine;
using System;


[System.Serializable()]
public class footsteps : MonoBehaviour {



public void Update () {



	if ( Input.GetButtonDown("Horizontal") || Input.GetButtonDown("Vertical") )
	{

	audio.Play();



	}

	else if ( Input.GetButton("Horizontal") == false && Input.GetButton("Vertical") == false && audio.isPlaying )
	audio.Stop();



}
}
