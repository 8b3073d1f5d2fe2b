using UnityEngine;
using System;


[System.Serializable()]
public class MenuOnEscape : MonoBehaviour{
    public void Update () {
     
            bool Check1 = true;
 
            // GetKeyDown is true only on the frame Escape is pressed.
            if (Input.GetKeyDown(KeyCode.Escape) == Check1) {
                Application.LoadLevel("Main Menu");
            }
     }
         
         
 
 }
