/*
 * Toggles gravity for the player and for objects tagged OBJECTS: zero gravity turns physics on for
 * movable objects and disables their gravity, while normal gravity re-enables it for all of them.
 */
using UnityEngine;

public class FUNCTION_GRAVITY : MonoBehaviour
{
    public GameObject[] allObjects;
    public static GameObject[] allObjects_RELAY;

    void Start()
    {
        allObjects_RELAY = allObjects;
    }

    public static void ZERO_GRAVITY()
    {
        CHARACTER_CONTROLLER.playerRef.GetComponent<Rigidbody>().useGravity = false;

        // Each call collects the tagged objects again, replacing the array that Start copied from
        // the inspector.
        allObjects_RELAY = GameObject.FindGameObjectsWithTag("OBJECTS");

        foreach (GameObject p in allObjects_RELAY)
        {
            // Only objects that already have a Rigidbody are handled here; those whose
            // HIGHLIGHT_OBJECT marks them isStatic are skipped, and objects without
            // HIGHLIGHT_OBJECT count as movable.
            if (p != null && p.GetComponent<Rigidbody>() != null)
            {
                if (p.gameObject.GetComponent<HIGHLIGHT_OBJECT>() != null)
                {
                    if (p.gameObject.GetComponent<HIGHLIGHT_OBJECT>().isStatic == false)
                    {
                        PROPERTY_PHYSICS.PHYSICS_ON(p);

                        p.GetComponent<Rigidbody>().useGravity = false;
                    }
                }
                else
                {
                    PROPERTY_PHYSICS.PHYSICS_ON(p);

                    p.GetComponent<Rigidbody>().useGravity = false;
                }
            }
        }
    }

    public static void NORMAL_GRAVITY()
    {
        CHARACTER_CONTROLLER.playerRef.GetComponent<Rigidbody>().useGravity = true;

        allObjects_RELAY = GameObject.FindGameObjectsWithTag("OBJECTS");

        foreach (GameObject p in allObjects_RELAY)
        {
            // Comparing with false uses Unity's object-to-bool conversion, so this branch is for
            // objects with no Rigidbody, which get PHYSICS_ON before the Rigidbody is read.
            if (p.GetComponent<Rigidbody>() == false)
            {
                if (p != null)
                {
                    PROPERTY_PHYSICS.PHYSICS_ON(p);

                    p.GetComponent<Rigidbody>().useGravity = true;
                }
            }
            else
            {
                if (p != null)
                {
                    p.GetComponent<Rigidbody>().useGravity = true;
                }
            }
            
        }
    }
}
