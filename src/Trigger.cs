/*
 * When any collider enters, plays the Soundorigin and Jumpscare audio, then destroys both trigger
 * objects and SlenderModel.
 */
using UnityEngine;
using System;


[System.Serializable()]
public class Trigger : MonoBehaviour{ 
 
   public GameObject trigger;
   public GameObject Soundorigin;
   public GameObject Jumpscare;
   public GameObject SlenderModel;
   public GameObject trigger2;
   

    
   public void OnTriggerEnter (Collider other) 
    {
    
         Soundorigin.audio.Play();
         Jumpscare.audio.Play();
         Destroy(trigger);
         Destroy(trigger2);
         Destroy(SlenderModel);

    }
 
    
}
