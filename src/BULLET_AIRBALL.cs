using UnityEngine;

/// <summary>
/// A projectile that removes itself on its first collision with any collider.
/// </summary>
public class BULLET_AIRBALL : MonoBehaviour
{
    // Start is called before the first frame update
    void Start ()
    {

    }

    // Update is called once per frame
    void Update ()
    {

    }

    /// <summary>
    /// Unity only calls this when at least one side of the collision has a Rigidbody.
    /// </summary>
    public void OnCollisionEnter(Collision collision)
    {
        Destroy(gameObject);
    }
}
