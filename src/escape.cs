/*
 * Quits the application on the frame the Escape key is pressed.
 */
using UnityEngine;
using System;


[System.Serializable()]
public class escape : MonoBehaviour{
    public void Update () {
     
            if (Input.GetKeyDown(KeyCode.Escape)) {
                Application.Quit();
            }
     }
     
     
 
 }
