/*
 * Ten levels. With no explicit values, Level1 is 0 and Level10 is 9.
 */
using UnityEngine;

public enum RailgunLevelTypes
{
    Level1,
    Level2,
    Level3,
    Level4,
	Level5,
    Level6,
    Level7,
    Level8,
	Level9,
    Level10
}
