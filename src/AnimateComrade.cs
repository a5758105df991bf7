/*
 * Starts an animator bool, sends the NavMeshAgent toward the scene object named "RunDestination",
 * and destroys this object ten seconds later.
 */
using UnityEngine;
using UnityEngine.AI;

public class AnimateComrade : MonoBehaviour
{
    public Animator anim;

    public bool Set_Animation;
    public string animationBoolName;

    public Transform RunDistination;
    NavMeshAgent nav;

    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
        nav = GetComponent<NavMeshAgent>();

        // This lookup replaces any destination assigned in the inspector.
        RunDistination = GameObject.Find("RunDestination").transform;

        MoveComrade();
    }

    void SetAnimation()
    {
        anim.SetBool(animationBoolName, true);
    }
    void setdistination()
    {
        nav.Stop();
        nav.SetDestination(RunDistination.position);
        nav.Resume();
    }

    public void MoveComrade()
    {
        SetAnimation();
        setdistination();
        // The ten-second timer starts here, whether or not the agent has arrived.
        Destroy(gameObject, 10);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
