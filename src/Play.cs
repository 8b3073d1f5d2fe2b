using UnityEngine;
using System;


[System.Serializable()]
public class Play : MonoBehaviour{
    /// <summary>
    /// Clicking opens the mode menu scene rather than a level.
    /// </summary>
    public void OnMouseDown() {
    LoadLevel();
    }
    
    public void LoadLevel() {
    Application.LoadLevel("Menu_Modes");
    }
 
 
 }
