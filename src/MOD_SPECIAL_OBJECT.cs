/*
 * Holds per-object data that other scripts read, such as objectID, and at Start sets the
 * GameObject's tag from objectTag unless it is null or empty.
 */
using UnityEngine;

public class MOD_SPECIAL_OBJECT : MonoBehaviour
{
    private void Start()
    {
        if (objectTag != null && objectTag != "")
        {
            gameObject.tag = objectTag;
        }
    }
    private void Update()
    {
    }
    public string prefab;
    public string objectID;
    public float objectOrigCost;
    public float objectCost;
    public string objectTheme;
    public string objectTag;
    public int parentCount;
}
