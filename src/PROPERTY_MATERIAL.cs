/*
 * Assigns one of three shared materials from CORE_MATERIALS to an object's renderer, chosen by an
 * exact name string, and reports the result.
 */
using UnityEngine;
using TMPro;


public class PROPERTY_MATERIAL : MonoBehaviour
{
    public const string matt_white = "materials/MAT_WHITE";
    public const string matt_grey = "materials/MAT_GREY";
    public const string matt_dark_grey = "materials/MAT_DARK_GREY";

    /// <summary>
    /// Static, so its value carries over between calls: an unrecognised matRef reuses the previous
    /// call's material, or null if no call has matched yet.
    /// </summary>
    public static Material mat;


    public static void PAINT(GameObject gm, string matRef)
    {
        if (matRef == "matt white")
        {
            mat = CORE_MATERIALS.get_mattWhite;
        }

        if (matRef == "matt grey")
        {
            mat = CORE_MATERIALS.get_mattGrey;
        }

        if (matRef == "matt dark grey")
        {
            mat = CORE_MATERIALS.get_mattDarkGrey;
        }


        if (gm != null)
        {
            if (gm.GetComponent<Renderer>())
            {
                // Sets the shared material, which changes the renderer's assignment without
                // creating an instance copy.
                gm.GetComponent<Renderer>().sharedMaterial = mat;
                CORE_DEBUG.DebugFeedback("PAINT OBJECT: SUCCESS!");
            }

            else
            {
                CORE_DEBUG.DebugFeedback("PAINT OBJECT FAILED: OBJECT HAS NO RENDERER ATTACHED!");
            }
        }

        else
        {
            CORE_DEBUG.DebugFeedback("PAINT OBJECT FAILED: NO SUCH OBJECT!");
        }
    }
}
