/*
 * While a collider stays in this trigger, plays the pickup clip at locationofsound and destroys
 * the trigger object.
 */
using UnityEngine;
using System;


[System.Serializable()]
public class playmusic : MonoBehaviour {

    public AudioClip pickup;
   public GameObject locationofsound;
   public GameObject trigger;
    

         public void OnTriggerStay(Collider other)
         {
             AudioSource.PlayClipAtPoint(pickup, locationofsound.transform.position);
         Destroy(trigger);
  }
}
