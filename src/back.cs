/*
 * Clicking this object's collider loads the Main Menu scene.
 */
using UnityEngine;
using System;


[System.Serializable()]
public class back : MonoBehaviour{
    public void OnMouseDown() {
    LoadLevel();
    }
    
    public void LoadLevel() {
    Application.LoadLevel("Main Menu");
    }
 
 
 }
