using UnityEngine;

public class Utils
{
    /// <summary>
    /// Flattens onto the XZ plane; a vertical or zero input returns Vector3.zero.
    /// </summary>
    public static Vector3 getDirectionNoY(Vector3 source)
    {
        Vector3 direction = new(source.x, 0, source.z);
        direction.Normalize();
        return direction;
    }
}
