/*
 * Button actions. NotSet comes first, so it is the enum's default value.
 */
using UnityEngine;

public enum GUIButtonTypes
{
    NotSet,
    UpgradeTurret,
    ChangeCamera,
    ChangeTarget,
    ToggleAutofiring,
    LaserBeamsDemo,
    TowerDefenseDemo,
    MainMenu
}
