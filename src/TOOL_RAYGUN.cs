using UnityEngine;

public class TOOL_RAYGUN : MonoBehaviour
{
    public bool rayGunIsEquipped;

    /// <summary>
    /// Starts at the first mode of TOOL_CONTROLLER's cycle.
    /// </summary>
    public static string rayGunMode_RELAY = "DELETE / CLONE";
}
