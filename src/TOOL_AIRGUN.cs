using UnityEngine;

public class TOOL_AIRGUN : MonoBehaviour
{
    public bool airGunIsEquipped;
}
