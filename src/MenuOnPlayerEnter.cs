/*
 * Loads the Main Menu scene when an object tagged Player enters this trigger; other colliders do
 * nothing.
 */
using UnityEngine;
using System;


[System.Serializable()]
public class MenuOnPlayerEnter : MonoBehaviour
 {
    public GameObject trigger;
    public GameObject thePlayer;
    
         public void OnTriggerEnter(Collider col)
         {        
             if (col.gameObject.tag == "Player")
            {
                Application.LoadLevel ("Main Menu");
            }
        }
 }
