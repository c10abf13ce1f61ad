/*
 * Adds or removes the Rigidbody that lets Unity simulate an object; adding also supplies a convex
 * MeshCollider when none exists, and PHYSICS_ON ignores null objects without a message.
 */
using UnityEngine;



public class PROPERTY_PHYSICS : MonoBehaviour
{
    public static void PHYSICS_ON(GameObject gm)
    {
        if(gm != null)
        {
            // When a Rigidbody is already present, nothing is added, not even a missing collider.
            if(gm.GetComponent<Rigidbody>() == null)
            {
                gm.AddComponent<Rigidbody>();

                if(gm.GetComponent<MeshCollider>() == null)
                {
                    gm.AddComponent<MeshCollider>();
                    gm.GetComponent<MeshCollider>().convex = true;
                }

                else
                {
                    CORE_DEBUG.DebugFeedback("MESH COLLIDER ALREADY FOUND!");
                }
            }

            else
            {
                CORE_DEBUG.DebugFeedback("RIGIDBODY ALREADY FOUND!");
            }
        }
    }

    /// <summary>
    /// Removes the Rigidbody, if there is one; the colliders stay.
    /// </summary>
    public static void PHYSICS_OFF(GameObject gm)
    {
        if (gm != null)
        {
            if (gm.GetComponent<Rigidbody>() == null)
            {
                CORE_DEBUG.DebugFeedback("NO RIGIDBODY FOUND!");
            }

            else
            {
                // Destroy takes effect after the current frame's update, so the Rigidbody can
                // still be found until then.
                Destroy(gm.GetComponent<Rigidbody>());
            }
        }

        else
        {
            CORE_DEBUG.DebugFeedback("FAILED TO REMOVE RIGIDBODY: OBJECT SPECIFIED WAS NULL!");
        }
    }
}
