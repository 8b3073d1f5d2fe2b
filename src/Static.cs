/*
 * Finds the object named StaticObject and sets its material alpha to full. Each frame it then
 * moves the main texture offset to random values between 0 and 1. Every Update also starts a
 * Continue coroutine, and each of these loads Main Menu two seconds after it starts, so the first
 * returns to the menu about two seconds after the first frame.
 */
using UnityEngine;
using System.Collections;


[System.Serializable()]
public class Static : MonoBehaviour 
{
      public Renderer staticRenderer;
      
	    public void Start () {
    // Let's get the static renderer object first to render our texture on
    GameObject mainObject = GameObject.Find("StaticObject");    
		if (mainObject) 
		{
    		staticRenderer = mainObject.renderer;
    //Set the alpha of the texture
    			Color color = staticRenderer.material.color;
    			color.a = 1;
    			staticRenderer.material.color = color;
		}
		else
			Debug.LogWarning("GameOject (StaticObject) could not be found...");
}

public void Update () {
	OffsetMainTexture();
}

public void OffsetMainTexture () 
{

    var randomOffsetX = Random.value;
    var randomOffsetY = Random.value;
    
    staticRenderer.material.mainTextureOffset = new Vector2(randomOffsetX, randomOffsetY);
    
    StartCoroutine(Continue());

}

public IEnumerator Continue()
{

   yield return new WaitForSeconds(2);
        Application.LoadLevel("Main Menu");

}
}
