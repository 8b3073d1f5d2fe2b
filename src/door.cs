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
   
    
     public void OnTriggerStay(Collider other)
        {
           
           // The door rotates while something stays inside, until local y reaches angleOpen. The
           // clip replays on every step.
           if (ba.transform.localEulerAngles.y < angleOpen) {
 				ba.transform.Rotate(Vector3.up * Time.deltaTime * speedOpen);
 				AudioSource.PlayClipAtPoint(pickup, doorsound.transform.position);
 
   					}
		}



 }
