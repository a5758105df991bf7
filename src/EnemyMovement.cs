/*
 * Sends this object's nav mesh agent toward the player's current position each frame, using the
 * player found by tag in Awake.
 */
using UnityEngine;

public class EnemyMovement : MonoBehaviour
{
    Transform player;               
    UnityEngine.AI.NavMeshAgent nav;

    void Awake()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        nav = GetComponent<UnityEngine.AI.NavMeshAgent>();
    }

    void Update()
    {
        nav.SetDestination(player.position);
    }


}
