/*
 * Reads number keys while the editor is on and equips one of three tools, or none, by setting each
 * tool's equipped flag, and shows the choice in activeToolText; key 3 also cycles the ray gun's
 * mode.
 */
using UnityEngine;
using TMPro;

public class TOOL_CONTROLLER : MonoBehaviour
{
    public TextMeshProUGUI activeToolText;

    

    public GameObject toolPaintGun;
    /// <summary>
    /// These static copies are filled in Start, so they are null until this component's Start has
    /// run.
    /// </summary>
    public static GameObject toolPaintGun_RELAY;

    

    public GameObject toolRayGun;
    public static GameObject toolRayGun_RELAY;

    public GameObject toolAirGun;
    public static GameObject toolAirGun_RELAY;

    

    private void Start()
    {
        toolPaintGun_RELAY = toolPaintGun;

        toolRayGun_RELAY = toolRayGun;

        toolAirGun_RELAY = toolAirGun;
    }
    void Update()
    {
        // All key handling is skipped while MODULE_EDITOR.CORE_EDITOR_ON is false; the four checks
        // are independent, so keys pressed in the same frame apply in order 1 to 4 and the last
        // one decides the label.
        if (MODULE_EDITOR.CORE_EDITOR_ON == true)
        {//CONTROLLER ON

            if (Input.GetKeyDown(KeyCode.Alpha1))
            {
                toolPaintGun.GetComponent<TOOL_PAINTGUN>().paintGunIsEquipped = false;

                toolRayGun.GetComponent<TOOL_RAYGUN>().rayGunIsEquipped = false;

                toolAirGun.GetComponent<TOOL_AIRGUN>().airGunIsEquipped = false;

                activeToolText.text = "TOOL: NONE";
            }

            // Every flag is cleared before the paint gun is set, so exactly one tool ends up
            // equipped.
            if (Input.GetKeyDown(KeyCode.Alpha2))
            {
                toolPaintGun.GetComponent<TOOL_PAINTGUN>().paintGunIsEquipped = false;

                toolRayGun.GetComponent<TOOL_RAYGUN>().rayGunIsEquipped = false;

                toolAirGun.GetComponent<TOOL_AIRGUN>().airGunIsEquipped = false;


                toolPaintGun.GetComponent<TOOL_PAINTGUN>().paintGunIsEquipped = true;

                activeToolText.text = "TOOL: PAINT GUN";
            }

            if (Input.GetKeyDown(KeyCode.Alpha3))
            {
                // A press while the ray gun is already equipped only advances its mode, from
                // DELETE / CLONE to SHRINK / GROW to FREEZE / UNFREEZE to ANTI-GRAV / GRAV and
                // back; a mode string outside this set stays unchanged.
                if (toolRayGun.GetComponent<TOOL_RAYGUN>().rayGunIsEquipped == true)
                {//switch ray gun modes
                    if (TOOL_RAYGUN.rayGunMode_RELAY == "DELETE / CLONE")
                    {
                        TOOL_RAYGUN.rayGunMode_RELAY = "SHRINK / GROW";
                    }
                    else if (TOOL_RAYGUN.rayGunMode_RELAY == "SHRINK / GROW")
                    {
                        TOOL_RAYGUN.rayGunMode_RELAY = "FREEZE / UNFREEZE";
                    }
                    else if (TOOL_RAYGUN.rayGunMode_RELAY == "FREEZE / UNFREEZE")
                    {
                        TOOL_RAYGUN.rayGunMode_RELAY = "ANTI-GRAV / GRAV";
                    }
                    else if (TOOL_RAYGUN.rayGunMode_RELAY == "ANTI-GRAV / GRAV")
                    {
                        TOOL_RAYGUN.rayGunMode_RELAY = "DELETE / CLONE";
                    }

                    activeToolText.text = "TOOL: RAY GUN [" + TOOL_RAYGUN.rayGunMode_RELAY + "]";
                }
                else
                {//equip raygun
                    // Equipping keeps the current mode, so the label shows whichever mode was last
                    // chosen.
                    toolPaintGun.GetComponent<TOOL_PAINTGUN>().paintGunIsEquipped = false;

                    toolAirGun.GetComponent<TOOL_AIRGUN>().airGunIsEquipped = false;

                    toolRayGun.GetComponent<TOOL_RAYGUN>().rayGunIsEquipped = true;

                    activeToolText.text = "TOOL: RAY GUN [" + TOOL_RAYGUN.rayGunMode_RELAY + "]";
                }
            }

            if (Input.GetKeyDown(KeyCode.Alpha4))
            {
                toolPaintGun.GetComponent<TOOL_PAINTGUN>().paintGunIsEquipped = false;

                toolRayGun.GetComponent<TOOL_RAYGUN>().rayGunIsEquipped = false;

                toolAirGun.GetComponent<TOOL_AIRGUN>().airGunIsEquipped = true;

                activeToolText.text = "TOOL: AIR GUN";
            }
        }
    }
}
