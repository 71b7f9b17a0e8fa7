// Script that contains all the utility functions that can be useful to a more one script

using UnityEngine;

public class Utils
{
    /// <summary>
    /// Keeps x and z and drops height. The result is not normalized, so its length can shrink.
    /// Flattens onto the XZ plane; a vertical or zero input returns Vector3.zero.
    /// </summary>
    public static Vector3 getDirectionNoY(Vector3 source)
    {
        return new Vector3(source.x, 0, source.z);
    }
}
