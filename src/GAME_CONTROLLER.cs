/*
 * Lets the player pick up and drop objects with a left click or the E key, as a single instance
 * kept across scene loads. Each press toggles on the shared MODULE_EDITOR.CORE_OBJECT_IS_SELECTED
 * flag: when it is set, the held object in MODULE_INTERACTION.activeObject_RELAY is released;
 * otherwise a ray from the camera through the mouse picks the nearest hit. A hit is grabbed only
 * if it is tagged OBJECTS, carries a grabbable HIGHLIGHT_OBJECT and lies closer than
 * MAX_PICKUP_DISTANCE.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class GAME_CONTROLLER : MonoBehaviour
{
    public Camera playerCam;

    private Ray ray;
    private RaycastHit hit;

    /// <summary>
    /// Raycast hits at this distance or farther are ignored; with 2.5, a hit at 2.4 is grabbed and
    /// one at 2.5 is not.
    /// </summary>
    public float MAX_PICKUP_DISTANCE = 2.5f;



    void Awake()
    {
        // Keeps the first controller alive across scenes; a copy arriving with a newly loaded
        // scene finds two instances and destroys itself.
        DontDestroyOnLoad(this.gameObject);

        if (FindObjectsOfType(GetType()).Length > 1)
        {
            Destroy(this.gameObject);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        

    }

    // Update is called once per frame
    void Update()
    {
        // Pickup input is ignored while the editor or simulation mode is on.
        if (!MODULE_EDITOR.CORE_EDITOR_ON && !SIM_CONTROLLER.SIM_MODE_ON_RELAY)
        {
            if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.E))
            {
                if (MODULE_EDITOR.CORE_OBJECT_IS_SELECTED == true)
                {
                    // Drop path: clears the selection on both the object and the shared flag and
                    // lifts the physics freeze set at pickup, before the relay is nulled.
                    MODULE_INTERACTION.activeObject_RELAY.GetComponent<HIGHLIGHT_OBJECT>().isSelected = false;
                    MODULE_EDITOR.CORE_OBJECT_IS_SELECTED = false;
                    if (MODULE_INTERACTION.activeObject_RELAY.GetComponent<HIGHLIGHT_OBJECT>().GetComponent<Rigidbody>() != null)
                    { 
                        MODULE_INTERACTION.activeObject_RELAY.GetComponent<HIGHLIGHT_OBJECT>().GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                    }
                    MODULE_INTERACTION.activeObject_RELAY = null;

                }
                else
                {
                    ray = playerCam.ScreenPointToRay(Input.mousePosition);

                    if (Physics.Raycast(ray, out hit))
                    {
                        if (hit.collider.GetComponent<Transform>())
                        {
                            Debug.Log("hit: " + hit.collider.name);

                            if (hit.collider.gameObject.tag == "OBJECTS")
                            {
                                if (hit.collider.gameObject.tag != "ROOM_GROUND")
                                {
                                    if (hit.collider.gameObject.GetComponent<HIGHLIGHT_OBJECT>())
                                    {
                                        if (hit.distance < MAX_PICKUP_DISTANCE)
                                        {
                                            if (hit.collider.gameObject.GetComponent<HIGHLIGHT_OBJECT>().isGrabbable == true)
                                            { 
                                                MODULE_EDITOR.CORE_OBJECT_IS_SELECTED = true;
                                                MODULE_INTERACTION.activeObject_RELAY = hit.collider.gameObject;
                                                MODULE_INTERACTION.activeObject_RELAY.GetComponent<HIGHLIGHT_OBJECT>().isSelected = true;
                                                MODULE_INTERACTION.activeObject_RELAY.transform.TransformDirection(0.0f, 0.0f, 0.0f);
                                                // Snaps the object onto the player's hand and resets
                                                // its local rotation; FreezeAll then stops physics
                                                // from moving or rotating it.
                                                MODULE_INTERACTION.activeObject_RELAY.transform.position = CHARACTER_CONTROLLER.playerHand_RELAY.transform.position;
                                                MODULE_INTERACTION.activeObject_RELAY.transform.localRotation = Quaternion.identity;
                                                if (MODULE_INTERACTION.activeObject_RELAY.GetComponent<Rigidbody>() != null)
                                                { 
                                                    MODULE_INTERACTION.activeObject_RELAY.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                                                }
                                            }
                                        }
                                    }
                                }
                            }



                        }
                    }
                }
            }

        }

    }
}
