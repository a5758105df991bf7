/*
 * Stores text lines per level and returns the line for a given level and mission.
 */
using UnityEngine;
public class LeveltextData : MonoBehaviour
{
    public string[] Level1;
    public string[] Level2;
    public string[] Level3;
    public string[] Level4;
    public string[] Level5;
    public string[] Level6;
    public string[] Level10;

    public int JJDSGSaveRupee;
    public int JJDSGSavecode1;
    public int JJDSGSavecode2;
    public int JJDSGSavecode3;
    public int JJDSGSavecode4;
    public int JJDSGSavecode5;


    /// <summary>
    /// Levels 2 to 6 treat mission as 1-based, while levels 1 and 10 index directly from 0: level 2
    /// mission 1 returns Level2[0], but level 1 mission 1 returns Level1[1]. Any other level
    /// returns null.
    /// </summary>
    public string levelDetails(int level, int mission)
    {
        if (level == 1)
        {

            return Level1[mission];

        }
        else if (level == 2)
        {
            return Level2[mission - 1];

        }
        else if (level == 3)
        {
            return Level3[mission - 1];
        }
        else if (level == 4)
        {
            return Level4[mission - 1];
        }
        else if (level == 5)
        {
            return Level5[mission - 1];
        }
        else if (level == 6)
        {
            return Level6[mission - 1];
        }
        else if (level == 10)
        {
            return Level10[mission];
        }


        else
        {
            return null;
        }
    }


    /// <summary>
    /// Only level 10 is served, indexed from 0 as in levelDetails; any other level returns null.
    /// </summary>
    public string SurvivallevelDetails(int level, int mission)
    {

        if (level == 10)
        {
            return Level10[mission];

        }
        else
        {
            return null;
        }
    }



}
