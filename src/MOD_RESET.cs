/*
 * Records the object's world position and rotation in Start and restores both whenever
 * RESET_ENTITY is called; scale and any Rigidbody velocity are left as they are.
 */
using UnityEngine;

public class MOD_RESET : MonoBehaviour
{

    Quaternion startRotation;
    Vector3 startPosition;
    public bool allowReset = true;

    void Start()
    {
        this.startRotation = this.gameObject.transform.rotation;
        this.startPosition = this.gameObject.transform.position;
    }

    void Update()
    {
    }

    public void RESET_ENTITY()
    {
        this.gameObject.transform.position = startPosition;
        this.gameObject.transform.rotation = startRotation;
    }
}
