/*
 * Clicking this object's collider loads the Level_noflashlight scene through LoadLevel.
 */
using UnityEngine;
using System;


[System.Serializable()]
public class NoFlashlightLevelButton : MonoBehaviour{
    public void OnMouseDown() {
    LoadLevel();
    }
    
    public void LoadLevel() {
    Application.LoadLevel("Level_noflashlight");
    }
 
 
 }
