/*
 * Switches a GameObject's Rigidbody between fully frozen and unconstrained through two static
 * helpers, logging success or the reason for failure; null objects and objects without a Rigidbody
 * are left unchanged.
 */
using UnityEngine;
using TMPro;


public class ADD_STATIC : MonoBehaviour
{
    public static void STATIC_ON(GameObject gm)
    {
        if (gm != null)
        {
            if (gm.GetComponent<Rigidbody>() != null)
            {
                // Freezes all three position axes and all three rotation axes, so physics forces
                // no longer move or turn the body.
                gm.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePosition;
                Debug.Log("APPLY STATIC TO: " + gm.name + " SUCCESS!");
            }

            else
            {
                Debug.Log("APPLY STATIC TO: " + gm.name + " FAILED, NO RIGIDBODY!");
            }
        }

        else
        {
            Debug.Log("APPLY STATIC TO FAILED: OBJECT SPECIFIED WAS NULL!");
        }
    }

    public static void STATIC_OFF(GameObject gm)
    {
        if (gm != null)
        {
            if (gm.GetComponent<Rigidbody>() != null)
            {
                // Clears every constraint, including any single-axis freezes set elsewhere, not
                // just the ones STATIC_ON applied.
                gm.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                Debug.Log("REMOVE STATIC FROM: " + gm.name + " SUCCESS!");
            }

            else
            {
                Debug.Log("REMOVE STATIC FROM: " + gm.name + " FAILED, NO RIGIDBODY!");
            }
        }

        else
        {
            Debug.Log("REMOVE STATIC FAILED: OBJECT SPECIFIED WAS NULL!");
        }
    }
}
