/*
 * While a collider stays in this trigger, plays the pickup clip at locationofsound and destroys
 * the thirteen light objects, the trigger object and the music object.
 */
using UnityEngine;
using System;


[System.Serializable()]
public class playsound : MonoBehaviour {

    public AudioClip pickup;
   public GameObject locationofsound;
   public GameObject light1;
   public GameObject light2;
   public GameObject light3;
   public GameObject light4;
   public GameObject light5;
   public GameObject light6;
   public GameObject light7;
   public GameObject light8;
   public GameObject light9;
   public GameObject light10;
   public GameObject light11;
   public GameObject light12;
   public GameObject light13;
   public GameObject music;
   public GameObject trigger;
    

         public void OnTriggerStay(Collider other)
         {
             // PlayClipAtPoint plays through its own temporary audio source, so the clip does not
             // depend on the objects destroyed below.
             AudioSource.PlayClipAtPoint(pickup, locationofsound.transform.position);
             Destroy(light1);
             Destroy(light2);
             Destroy(light3);
             Destroy(light4);
             Destroy(light5);
             Destroy(light6);
             Destroy(light7);
             Destroy(light8);
             Destroy(light9);
             Destroy(light10);
             Destroy(light11);
             Destroy(light12);
             Destroy(light13);
             Destroy(trigger);
             Destroy(music);
             
         }
      
 }
