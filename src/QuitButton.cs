/*
 * Clicking this object's collider quits the application.
 */
using UnityEngine;
using System;


[System.Serializable()]
public class QuitButton : MonoBehaviour{
    public void OnMouseDown() 
    {
    Application.Quit();
    }
 }
