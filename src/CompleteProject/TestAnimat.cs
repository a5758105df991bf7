using UnityEngine;

namespace CompleteProject
{
    /// <summary>
    /// Has no behaviour; ManageGame only declares a static field of this type.
    /// </summary>
    public class TestAnimat : MonoBehaviour
    {
    }
}
