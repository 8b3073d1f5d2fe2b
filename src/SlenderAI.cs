/*
 * Moves an enemy between objects tagged waypoint. Each Update it aims pointer at the object tagged
 * slender chaser and casts a ray of length range; a hit on a Player-tagged collider sets canSee.
 * While unseen, it picks a random waypoint on arriving within one unit of its target. While seen,
 * it targets the waypoint nearest the chaser. Every scanInterval+1 frames it teleports if the
 * chaser is farther than maxRange.
 */
using UnityEngine;


[System.Serializable()]
public class SlenderAI : MonoBehaviour
{
  //Pathfinding Vars
  public float moveSpeed;
  public float maxRange;
  public int timer;
  
  public GameObject[] wayPoints;
  public GameObject player;
  public GameObject targetWaypoint;
  private GameObject lastTarget;
  public bool isMoving = false;
  
  //Vision vars
  public GameObject pointer;
  public int range;
  public bool canSee = false;
  public int scanInterval;

  // Use this for initialization
  public void Start () 
  {
    wayPoints = GameObject.FindGameObjectsWithTag("waypoint");
     player = GameObject.FindWithTag ("slender chaser");
    
    FindRoamPath();
    
  }

  // Update is called once per frame
  public void Update ()
  {
    pointer.transform.LookAt(player.transform);
    
     // Pathfinding
    RaycastHit hit;
    // The first else belongs to the inner if and clears canSee when the ray hits something not
    // tagged Player. The outer else casts again and clears canSee when nothing is hit.
    if(Physics.Raycast(pointer.transform.position,pointer.transform.forward, out hit, range))
    if(hit.collider.gameObject.tag == "Player")
    {
    Debug.DrawRay(pointer.transform.position, pointer.transform.forward, Color.red);
    print(" can see!");
    canSee = true;
    }
    else
    canSee = false;
    
    else
    if(!Physics.Raycast(pointer.transform.position,pointer.transform.forward, out hit, range))
    canSee = false;

    timer = timer + 1;
    // With scanInterval 10, the distance check runs when timer reaches 11, and timer then restarts
    // at 0.
    if(timer > scanInterval)
    {
    searchDistanceToPlayer();
     timer = 0;
    }

    // Roaming picks a new waypoint only on arrival within one unit, and only while the player is
    // not seen.
    if(Vector3.Distance(transform.position, targetWaypoint.transform.position) < 1 && !canSee)
    {
      FindRoamPath();
    
    }
    if(isMoving == true)
    {
        transform.position = Vector3.MoveTowards (transform.position, targetWaypoint.transform.position, moveSpeed * Time.deltaTime);
    }
    
   


    // old Path finding
    if(canSee == true)
    {
        // While the player is seen, the enemy heads for the waypoint nearest the player. Picking
        // the same one again keeps it moving.
        Transform closestWaypoint = FindFollowPath();
        if(lastTarget != closestWaypoint.gameObject)
        { 
          targetWaypoint = closestWaypoint.gameObject;
          lastTarget = closestWaypoint.gameObject;
        }
        else
        {
          isMoving = true;
        }
    }

  }
  
  public void FindRoamPath ()
  {
    isMoving = true;
    // Integer Random.Range excludes Length, giving 0 to Length-1. Repeating lastTarget
    // halts movement.
    int SelectWaypoint = Random.Range(0,wayPoints.Length);
    if(lastTarget != wayPoints[SelectWaypoint])
    {
      targetWaypoint = wayPoints[SelectWaypoint];
      lastTarget = wayPoints[SelectWaypoint];
    } 
    else 
    {
      isMoving = false;
    }
  }

  /// <summary>
  /// Returns the waypoint with the smallest squared distance to the chaser; squared distances give
  /// the same order as distances. Returns null when there are no waypoints.
  /// </summary>
  public Transform FindFollowPath ()
  {
    float distance = Mathf.Infinity;
    Transform closestWaypointTransform = null;
    foreach (var waypoint in wayPoints)
    {
      var diff = (waypoint.transform.position - player.transform.position);
      var curDistance = diff.sqrMagnitude;
      if(curDistance < distance)
      {
        closestWaypointTransform = waypoint.transform;
        distance = curDistance; 
      }
    }
    return closestWaypointTransform;
  }
    
  
  /// <summary>
  /// Jumps straight to a random waypoint and makes it the target, leaving lastTarget unchanged.
  /// </summary>
  public void Teleport ()
  {

    int SelectWaypoint = Random.Range(0,wayPoints.Length);
    targetWaypoint = wayPoints[SelectWaypoint];
    transform.position = wayPoints[SelectWaypoint].transform.position;
  }
  
  public void searchDistanceToPlayer()
  {
    float distance;
    
    distance = Vector3.Distance(transform.position, player.transform.position);
    
    if(distance > maxRange)
    {
      Teleport();
    }
  
  }


}
