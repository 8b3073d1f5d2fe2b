using UnityEngine;
using System;


//The 'RequireComponent(typeof(AudioSource))' will attach an Audio Source component if the game object did not already have one
//This is because we use the AudioSource in order to play the audio clips for this
[System.Serializable()]
[RequireComponent(typeof(AudioSource))]
public class flashlighttoggle : MonoBehaviour
{

public Light Flashlight;

public bool LightOn = true;
public float LightDrain = 0.10f;
public float BatteryLife;
/// <summary>
/// At a drain of 0.10 per second, a full battery of 2 lasts 20 seconds lit.
/// </summary>
public float MaxBatteryLife = 2;

public AudioClip soundTurnOn;
public AudioClip soundTurnOff;


//At the start of the game BatteryLife is set to the value of MaxBatteryLife 
public void Start()
{
    BatteryLife = MaxBatteryLife;
    // Replaces any inspector-assigned Flashlight with this object's own Light.
    Flashlight = (Light)GetComponent(typeof(Light));

}

public void Update()
{

    //If the flashlight is on and Battery Life is not less than zero, subtract the lightdrain from BatteryLife
    //multiply this by time.deltatime to use real world system seconds so it does not vary on system hardware.
    if(LightOn && BatteryLife >= 0)
    {
        // Light intensity then equals the remaining battery, so the light dims from 2 toward 0.
        BatteryLife -= LightDrain * Time.deltaTime;
    }
    
    //Set the light intensity to the value of BatteryLife
    Flashlight.light.intensity = BatteryLife;
     

    //If Battery Life is less than 0, flashlight will turn off and BatteryLife will equal 0
    //NOTE: NOT USING >= 0 since it will be a negative float value.
    if(BatteryLife <=0)
    {
        // Clamping stops the intensity going negative. At zero, a toggle may set LightOn, but the
        // next Update clears it.
        BatteryLife = 0;
        LightOn = false;
    }
    
    //When the f key is pressed, play the ToggleFlashlightsound and the togglelight functions
    if(Input.GetKeyUp(KeyCode.F))
    {
        // ToggleLight reads LightOn before it flips below, and the sound then follows the new state.
        ToggleLight();
        ToggleFlashLightSound();
      
      //If LightOn is not true make it set it the LightOn to true if Battery's Life is not less than 0
        if (LightOn == true)
        LightOn = false; //Turn off Light
        else if (LightOn == false && BatteryLife >= 0)
        LightOn = true; //Turn on Light
       
    }
    
}


//Creates a function called 'ToggleFlashLightSound'
//If the Light is enabled (on) play the audio clip soundTurnOn
//If the Light is not enabled (off) play the audio clip soundTurnOff
public void ToggleFlashLightSound()
{
    if(Flashlight.enabled == true)
        audio.clip = soundTurnOn;
    else
        audio.clip = soundTurnOff;
    
    // The AudioSource is guaranteed by RequireComponent.
    audio.Play();
}

/*Creates a function called ToggleLight
 *If light is on, set Flashlight to false
 *if not, set flashlight to on
 */
public void ToggleLight()
{
    // enabled follows the LightOn value from before Update flips it.
    if (LightOn == true)
        Flashlight.enabled = false;
    else
        Flashlight.enabled = true;
}
}
