/*
 * Holds this object's world rotation at its parent's starting local rotation while
 * m_UseRelativeRotation is on, so it does not turn with the parent.
 */
using UnityEngine;


public class UIDirectionControl : MonoBehaviour
{
    public bool m_UseRelativeRotation = true;


    private Quaternion m_RelativeRotation;
    private void Start()
    {
        m_RelativeRotation = transform.parent.localRotation;

    }

    private void Update()
    {
        if (m_UseRelativeRotation)
        {
            transform.rotation = m_RelativeRotation;
        }
    }
}
