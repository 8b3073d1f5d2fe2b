/*
 * Hides the mouse cursor when this object starts.
 */
using UnityEngine;
using System;


[System.Serializable()]
public class nomouse : MonoBehaviour{
    public void Start() {
       Screen.showCursor = false;
   }
 }
