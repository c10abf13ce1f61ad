/*
 * Publishes inspector-assigned materials, physic materials and colors through static fields, so
 * static helpers such as PROPERTY_MATERIAL.PAINT can reach them without a reference to this
 * component.
 */
using UnityEngine;
using TMPro;


public class CORE_MATERIALS : MonoBehaviour
{
    public Material mattWhite;
    public static Material get_mattWhite;

    public Material mattGrey;
    public static Material get_mattGrey;

    public Material mattDarkGrey;
    public static Material get_mattDarkGrey;


    public PhysicMaterial physicMat_Bouncy;
    public static PhysicMaterial get_physicMat_Bouncy;

    public PhysicMaterial physicMat_Slippy;
    public static PhysicMaterial get_physicMat_Slippy;


    public Color32 colorRed = new Color32(255, 0, 0, 255);
    public Color32 colorGreen = new Color32(0, 255, 0, 255);
    public Color32 colorBlue = new Color32(0, 0, 255, 255);

    public static Color32 get_colorRed;
    public static Color32 get_colorGreen;
    public static Color32 get_colorBlue;


    /// <summary>
    /// Until this Start runs, the static copies stay at their defaults (null materials, all-zero
    /// colors), so code that reads them earlier gets nothing; with several instances, the last
    /// Start to run wins.
    /// </summary>
    void Start()
    {
        get_colorRed = colorRed;
        get_colorGreen = colorGreen;
        get_colorBlue = colorBlue;

        get_mattWhite = mattWhite;
        get_mattDarkGrey = mattDarkGrey;
        get_mattGrey = mattGrey;

        get_physicMat_Bouncy = physicMat_Bouncy;
        get_physicMat_Slippy = physicMat_Slippy;
    }
}
