/*
 * Switches physics on or off for every scene object through PROPERTY_PHYSICS, using the inspector
 * list that Start copies into a static array, or objects tagged OBJECTS when that array is null.
 */
using UnityEngine;

public class FUNCTION_FIZZX : MonoBehaviour
{
    public GameObject[] allObjects;
    public static GameObject[] allObjects_RELAY;

    void Start()
    {
        allObjects_RELAY = allObjects;
    }

    public static void FIZZX_ON()
    {
        // The tag search result is cached in the static array for later calls.
        if (allObjects_RELAY == null)
        {
            allObjects_RELAY = GameObject.FindGameObjectsWithTag("OBJECTS");
        }

        foreach (GameObject p in allObjects_RELAY)
        {
            PROPERTY_PHYSICS.PHYSICS_ON(p);
        }
    }

    public static void FIZZX_OFF()
    {
        if (allObjects_RELAY == null)
        {
            allObjects_RELAY = GameObject.FindGameObjectsWithTag("OBJECTS");
        }

        foreach (GameObject p in allObjects_RELAY)
        {
            PROPERTY_PHYSICS.PHYSICS_OFF(p);
        }
    }
}
