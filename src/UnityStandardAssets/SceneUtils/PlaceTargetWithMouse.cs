/*
 * On each left click that hits a collider and is not over UI, moves this object to the hit point,
 * lifted off the surface.
 */
using UnityEngine;

using UnityEngine.EventSystems;

namespace UnityStandardAssets.SceneUtils
{
    public class PlaceTargetWithMouse : MonoBehaviour
    {

        public float surfaceOffset = 1.5f;



        private void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                RaycastHit hit;

                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                // Clicks that hit no collider leave the object where it is.
                if (!Physics.Raycast(ray, out hit)) return;
                if (!EventSystem.current.IsPointerOverGameObject())
                {
                    // Offsets along the surface normal, e.g. flat ground with an up normal and the
                    // default 1.5 places it 1.5 units above the point.
                    transform.position = hit.point + hit.normal * surfaceOffset;
                }
            }
        }
    }
}
