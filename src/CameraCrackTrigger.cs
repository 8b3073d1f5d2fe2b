/*
 * Switches from the start camera to the crack camera when any collider enters this trigger, and
 * back to the start camera when it leaves.
 */
using UnityEngine;
using System;


[System.Serializable()]
public class CameraCrackTrigger : MonoBehaviour{ 
 
   public GameObject trigger;
   public GameObject screencrack;
   public GameObject Jumpscare;
   public Camera CameraStart;
   public Camera CameraCrack; 
    
   public void OnTriggerExit (Collider other) 
    {
         CameraStart.camera.active = true;
         CameraCrack.camera.active = false; 

    }
         
   public void OnTriggerEnter (Collider other) 
    {
         CameraStart.camera.active = false;
         CameraCrack.camera.active = true;   
    
         // Entry also plays the audio on the screencrack and Jumpscare objects, then destroys the
         // trigger object.
         screencrack.audio.Play();
         Jumpscare.audio.Play();
         Destroy(trigger);

    }
 
    
}
