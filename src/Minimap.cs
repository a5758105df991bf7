/*
 * Converts world positions to minimap coordinates around a target and clamps points to this
 * RectTransform's rectangle.
 */
using UnityEngine;

public class Minimap : MonoBehaviour
{
    public Transform Target;
    public float ZoomLevel = 10;

    /// <summary>
    /// Uses only the x and z offset from Target, scaled by ZoomLevel; an offset of (2, 5, -1) with
    /// zoom 10 gives (20, -10).
    /// </summary>
    public Vector2 TransformPosition(Vector3 position)
    {
        Vector3 delta = position - Target.position;
        Vector2 _vec2 = new Vector2(delta.x, delta.z);
        _vec2 *= ZoomLevel;
        return _vec2;
    }
   
	
    public Vector2 MoveInside(Vector2 point)
    {
        var rect = GetComponent<RectTransform>().rect;
        point = Vector2.Max(point, rect.min);
        point = Vector2.Min(point, rect.max);
        return point;
    }
}
