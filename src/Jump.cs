/*
 * Plays the land animation on every frame the CharacterController on this object reports being
 * grounded.
 */
using UnityEngine;
using System;


[System.Serializable()]
public class Jump : MonoBehaviour{
    public void Update () {
            CharacterController landing = (CharacterController)GetComponent(typeof(CharacterController));
            
            if(landing.isGrounded ==true)
             animation.Play("land");
         }
         
 }
