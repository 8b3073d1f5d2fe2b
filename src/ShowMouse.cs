/*
 * Makes the mouse cursor visible when this object starts.
 */
using UnityEngine;
using System;


[System.Serializable()]
public class ShowMouse : MonoBehaviour{
    public void Start() {
       Screen.showCursor = true;
   }
 }
