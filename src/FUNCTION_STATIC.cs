/*
 * Freezes or releases every listed or tagged object by setting its Rigidbody constraints, falling
 * back to a tag search when the static array is null.
 */
using UnityEngine;

public class FUNCTION_STATIC : MonoBehaviour
{
    public GameObject[] allObjects;
    public static GameObject[] allObjects_RELAY;

    void Start()
    {
        allObjects_RELAY = allObjects;
    }

    public static void PAUSE()
    {
        if (allObjects_RELAY == null)
        {
            allObjects_RELAY = GameObject.FindGameObjectsWithTag("OBJECTS");
        }

        foreach (GameObject p in allObjects_RELAY)
        {
            if (p != null)
            {
                PROPERTY_PHYSICS.PHYSICS_ON(p);

                // FreezeAll locks position and rotation on all three axes, so the object holds
                // still even with gravity on.
                p.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            }
        }
    }

    public static void PLAY()
    {
        if (allObjects_RELAY == null)
        {
            allObjects_RELAY = GameObject.FindGameObjectsWithTag("OBJECTS");
        }

        foreach (GameObject p in allObjects_RELAY)
        {
            // Objects without a Rigidbody go through PHYSICS_ON first; in both branches
            // constraints become None, which also clears any partial constraints set elsewhere.
            if (p != null && p.GetComponent<Rigidbody>() == false)
            {
                if (p != null)
                {
                    PROPERTY_PHYSICS.PHYSICS_ON(p);

                    p.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                }
            }
            else
            {
                if (p != null)
                {
                    p.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                }
            }
        }
    }
}
