/*
 * Holds Inspector-set groups of mission objects, one array per group; Start and Update do nothing.
 */
using UnityEngine;
public class LevelAndMissionSelector : MonoBehaviour
{

    [System.Serializable]
    public class MissionsGroup
    {
        public GameObject[] Mission;

    }

    public MissionsGroup[] missionGroup;




    void Start()
    {
    }


    void Update()
    {
    }
}
