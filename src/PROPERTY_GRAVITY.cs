/*
 * Turns gravity on or off for an object, adding a Rigidbody, and a convex MeshCollider when the
 * object lacks one, so that it can be simulated; a null object is ignored with no message.
 */
using UnityEngine;
using TMPro;


public class PROPERTY_GRAVITY : MonoBehaviour
{
    public static void GRAVITY_ON(GameObject gm)
    {
        if (gm != null)
        {
            if (gm.GetComponent<Rigidbody>() == null)
            {
                gm.AddComponent<Rigidbody>();

                // The collider is checked only when the Rigidbody had to be added; an object that
                // already had a Rigidbody gets no collider added.
                if (gm.GetComponent<MeshCollider>() == null)
                {
                    gm.AddComponent<MeshCollider>();
                    // Unity requires a MeshCollider on a non-kinematic Rigidbody to be convex.
                    gm.GetComponent<MeshCollider>().convex = true;
                    gm.GetComponent<Rigidbody>().useGravity = true;
                }

                else
                {
                    // No feedback is given when both components were just added, so only this path
                    // and the existing-Rigidbody path report the change.
                    CORE_DEBUG.DebugFeedback("OBJECT: " + gm.name + ".GRAVITY is ON.");
                    gm.GetComponent<Rigidbody>().useGravity = true;
                }
            }

            else
            {
                CORE_DEBUG.DebugFeedback("OBJECT: " + gm.name + ".GRAVITY is ON.");
                gm.GetComponent<Rigidbody>().useGravity = true;
            }
        }
    }

    public static void GRAVITY_OFF(GameObject gm)
    {
        if (gm != null)
        {
            if (gm.GetComponent<Rigidbody>() == null)
            {
                gm.AddComponent<Rigidbody>();

                if (gm.GetComponent<MeshCollider>() == null)
                {
                    gm.AddComponent<MeshCollider>();
                    gm.GetComponent<MeshCollider>().convex = true;
                    gm.GetComponent<Rigidbody>().useGravity = false;
                }

                else
                {
                    CORE_DEBUG.DebugFeedback("OBJECT: " + gm.name + ".GRAVITY is OFF.");
                    gm.GetComponent<Rigidbody>().useGravity = false;
                }
            }

            else
            {
                CORE_DEBUG.DebugFeedback("OBJECT: " + gm.name + ".GRAVITY is OFF.");
                gm.GetComponent<Rigidbody>().useGravity = false;
            }
        }
    }
}
