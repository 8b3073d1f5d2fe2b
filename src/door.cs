using UnityEngine;
using System;


[System.Serializable()]
public class door : MonoBehaviour{
public int speedOpen = 50;

public Transform ba;
public int angleOpen;
public int angleClose;
   
   public AudioClip pickup;
   public GameObject doorsound;
   private bool played;
   
    
     public void OnTriggerStay(Collider other)
        {
           
           // The door rotates while something stays inside, until local y reaches angleOpen. The
           // clip plays on the first step only.
           if (ba.transform.localEulerAngles.y < angleOpen) {
 				ba.transform.Rotate(Vector3.up * Time.deltaTime * speedOpen);
 				if (!played) AudioSource.PlayClipAtPoint(pickup, doorsound.transform.position);
 				played = true;
 
   					}
		}



 }
