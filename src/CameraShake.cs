/*
 * Shakes this object around a saved origin while a ray from MainCamera, colDist long, hits
 * something. Each hit on an object not named Slendy calls Shake, which sets intensity to 0.3 and
 * decay to 0.002. Every frame with a hit and positive intensity jitters the position inside a
 * sphere of that radius and lowers intensity by the decay.
 */
using UnityEngine;


[System.Serializable()]
public class CameraShake : MonoBehaviour{
 
    public Vector3 originPosition;
    public Quaternion originRotation;
 
    public float shake_decay;
    public float shake_intensity;
    
    public GameObject MainCamera;
    public GameObject Enemy; 
    private float colDist;
    
    public CameraShake()
    {
    // The ray length starts at 5 units.
    colDist = 5;
    }

    public void Update(){
        RaycastHit hit;
 
        if (Physics.Raycast(MainCamera.transform.position, MainCamera.transform.forward, out hit, colDist))
        {
            if(hit.collider.gameObject.name != "Slendy")
            {
            Shake ();
            }
            
           // A non-Slendy hit resets intensity every frame, so intensity only falls in frames
           // where the hit is named Slendy: 0.3 / 0.002 gives 150 such frames.
           if(shake_intensity > 0){
                transform.position = originPosition + Random.insideUnitSphere * shake_intensity;
                transform.rotation = new Quaternion(
                   originRotation.x + Random.Range(-shake_intensity,shake_intensity)*.2f,
                   originRotation.y + Random.Range(-shake_intensity,shake_intensity)*.2f,
                   originRotation.z + Random.Range(-shake_intensity,shake_intensity)*.2f,
                   originRotation.w + Random.Range(-shake_intensity,shake_intensity)*.2f);
                shake_intensity -= shake_decay;
           }
        }
    }
 
    public void Shake(){
       // The origin is taken only while no shake runs, so the offsets don't pile up.
       if(shake_intensity <= 0){
       originPosition = transform.position;
       originRotation = transform.rotation;
       }
       shake_intensity = .3f;
       shake_decay = 0.002f;
    }
 }
