using UnityEngine;

/// <summary>
/// Has no behaviour; RWSP_RailgunLevelMngr only declares a field of this type.
/// </summary>
public class RWSP_RailgunBoltEffect : MonoBehaviour
{
}
