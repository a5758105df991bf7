/*
 * Keeps an inspector-filled table of one key and two hash strings per weapon type, read back by
 * weapon-type index through three getters.
 */
using UnityEngine;

public class HashData : MonoBehaviour {

    public Hash[] HashKeys;


    [System.Serializable]
     public class Hash
    {
        public string GunKey;
        public string GetgunHasha, GetgunHashb;
       

    }

    /// <summary>
    /// Indexes HashKeys by weapontype alone, so an index outside the array throws.
    /// </summary>
    public string GetHasha(int weapontype, int Gun)
    {
        return HashKeys[weapontype].GetgunHasha;

    }
    public string GetHashb(int weapontype, int Gun)
    {
        return HashKeys[weapontype].GetgunHashb;
    }

    public string GetKey(int weapontype, int Gun)
    {
        return HashKeys[weapontype].GunKey;

    }
}
