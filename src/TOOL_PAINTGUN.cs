using UnityEngine;

public class TOOL_PAINTGUN : MonoBehaviour
{
    public bool paintGunIsEquipped;
}
