/*
 * Clicking this object's collider loads the Level_nightmare scene.
 */
using UnityEngine;
using System;


[System.Serializable()]
public class Nightmare : MonoBehaviour{
    public void OnMouseDown() {
    LoadLevel();
    }
    
    public void LoadLevel() {
    Application.LoadLevel("Level_nightmare");
    }
 
 
 }
