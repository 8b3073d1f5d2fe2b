/*
 * Loads the Main Menu scene on the frame the Escape key is pressed.
 */
using UnityEngine;
using System;


[System.Serializable()]
public class MenuOnEscape : MonoBehaviour{
    public void Update () {
     
            if (Input.GetKeyDown(KeyCode.Escape)) {
                Application.LoadLevel("Main Menu");
            }
     }
         
         
 
 }
