/*
 * ScriptableObject asset holding one weapon's shop and firing stats, defaulting to cost 50, damage
 * 10 and range 100.
 */
using UnityEngine;

[System.Serializable]
public class WeaponObject : ScriptableObject
{
    public string weaponName = "Weapon Name here";
    public int cost = 50;
    public float fireRate = 0.5f;

    public int damage = 10;
    public float range = 100f;
    public string decription;
    public float RoundTime;
    public int BulletsPerRound;
}
