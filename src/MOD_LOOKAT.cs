using UnityEngine;

/// <summary>
/// Turns this object every frame to face the target.
/// </summary>
public class MOD_LOOKAT : MonoBehaviour
{
    public Transform lookAtObject;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        gameObject.transform.LookAt(lookAtObject);
    }
}
