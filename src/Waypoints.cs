/*
 * Holds one route's waypoint transforms, which StatePatternEnemy copies on enable.
 */
using UnityEngine;


    public class Waypoints : MonoBehaviour
    {
        public Transform[] wayPointsall;

      
    }
