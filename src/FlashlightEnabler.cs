using UnityEngine;
using System;


[System.Serializable()]
public class FlashlightEnabler : MonoBehaviour
{
    public Light Flashlight;     
     /// <summary>
     /// flickeringlight is looked up on the entering collider's object, not on the Flashlight field.
     /// </summary>
     public void OnTriggerEnter (Collider other) 
         {
             ((Behaviour)other.GetComponent("flickeringlight")).enabled = true;
      
            
         }
         
         
 
 
         public void Main () {
             ((Behaviour)Flashlight.GetComponent("flickeringlight")).enabled = false;
 
 
         }
 }
