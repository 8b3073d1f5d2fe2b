using UnityEngine;
using System;


[System.Serializable()]
public class FlashlightEnabler : MonoBehaviour
{
    public Light Flashlight;     
     /// <summary>
     /// The parameter hides the field, so Flickeringlight is looked up on the entering collider's
     /// object.
     /// </summary>
     public void OnTriggerEnter (Collider Flashlight) 
         {
             bool flick = true;
             ((Behaviour)Flashlight.GetComponent("Flickeringlight")).enabled = flick;
      
            
         }
         
         
 
 
         public void Main () {
             bool flick = false;
             ((Behaviour)Flashlight.GetComponent("Flickeringlight")).enabled = flick;
 
 
         }
 }
