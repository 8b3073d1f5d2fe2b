/*
 * Clicking this object's collider loads the Level_slendytwins scene.
 */
using UnityEngine;
using System;


[System.Serializable()]
public class slendytwins : MonoBehaviour{
    public void OnMouseDown() {
    LoadLevel();
    }
    
    public void LoadLevel() {
    Application.LoadLevel("Level_slendytwins");
    }
 
 
 }
