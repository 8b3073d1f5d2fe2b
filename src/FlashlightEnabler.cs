using UnityEngine;
using System;


[System.Serializable()]
public class FlashlightEnabler : MonoBehaviour
{
    public Light Flashlight;     
     /// <summary>
     /// The parameter hides the field, so flickeringlight is looked up on the entering collider's
     /// object.
     /// </summary>
     public void OnTriggerEnter (Collider Flashlight) 
         {
             bool flick = true;
             ((Behaviour)Flashlight.GetComponent("flickeringlight")).enabled = flick;
      
            
         }
         
         
 
 
         public void Main () {
             bool flick = false;
             ((Behaviour)Flashlight.GetComponent("flickeringlight")).enabled = flick;
 
 
         }
 }
