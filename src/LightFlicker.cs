/*
 * Flickers the assigned light on each physics step, turning it off when Random.value exceeds 0.9
 * (about one step in ten) and on otherwise. Main switches it off.
 */
using UnityEngine;


[System.Serializable()]
public class LightFlicker : MonoBehaviour{
        public Light flashinglight;
        
         public void FixedUpdate () {
  float randomnum = Random.value;
  if(randomnum > 0.9f){
     flashinglight.enabled = false;
  } else {
    flashinglight.enabled = true;
  
  }
}


         public void Main () 
         {
             flashinglight.enabled = false;
         }
 
 }
