/*
 * Moves the Player to one of five spawn transforms when the scene starts, each chosen with equal
 * chance of one in five.
 */
using UnityEngine;


[System.Serializable()]
public class PlayerSpawner : MonoBehaviour 
{
       public Transform spawn1;
       public Transform spawn2;
       public Transform spawn3;
       public Transform spawn4;
       public Transform spawn5;
       public GameObject Player;
           
           public void Start() {
               // Integer Random.Range excludes its max, so spawnIndex is 0 to 4, one value for each
               // of the five spawn points.
               int spawnIndex = Random.Range(0, 5);
               // Exactly one check matches; for example, spawnIndex 2 places the player at spawn3,
               // and the other four checks are skipped.
               if(spawnIndex == 0)
               Player.transform.position = spawn1.position;
               
               if(spawnIndex == 1)
               Player.transform.position = spawn2.position;
               
               if(spawnIndex == 2)  
               Player.transform.position = spawn3.position;
               
               if(spawnIndex == 3)
               Player.transform.position = spawn4.position;
               
               if(spawnIndex == 4) 
               Player.transform.position = spawn5.position;
            }
 }
