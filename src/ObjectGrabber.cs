/*
 * Lets the player carry rigidbodies on interactLayer with Fire1. On press, a hit picks the target
 * and records its distance. While the button is held, the target is made kinematic and parented to
 * the empty transform, which is kept at that distance along the mouse ray. On release, the target
 * is unparented, made non-kinematic and dropped.
 */
using UnityEngine;
using System;


[System.Serializable()]
public class ObjectGrabber : MonoBehaviour
{
 
   public Transform empty;
   public LayerMask interactLayer;
    
   private float dist;
   private Transform target;
    
    public void Update () 
     {
    
    Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
    RaycastHit hit;
    
     // The ray starts at this object but takes its direction from the camera's mouse ray, reaching
     // up to 100 units.
     if (Physics.Raycast (transform.position, ray.direction, out hit, 100, interactLayer))
    
     {
         
        if (!target)
        {
           if (Input.GetButtonDown("Fire1")) 
           {
              dist = Vector3.Distance(hit.point, transform.position);
              empty.position = transform.position + ray.direction.normalized * dist;
      
              target = hit.transform;
            }
        }
     	}
      
        Rigidbody body = null;
         
        if (target) body = (Rigidbody)target.GetComponent(typeof(Rigidbody));

          if (Input.GetButton("Fire1") && body) 
          {
            body.isKinematic = true;
            target.transform.parent = empty;
            empty.position = transform.position + ray.direction.normalized * dist;
          }
        
           if (Input.GetButtonUp("Fire1") && body) 
           {
             body.isKinematic = false;
             target.transform.parent = null;
             target = null;
           }
	   }
  }
