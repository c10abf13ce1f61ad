using UnityEngine;

/// <summary>
/// Handles clicks and the E key on an object: in edit mode it selects objects and wires switches to
/// lights, otherwise it flicks switches.
/// </summary>
public class SCRIPT_INTERACTION : MonoBehaviour
{
	public string property_interactionType = "";
	public GameObject gameControl;
	public GameObject roomControl;

	public GameObject property_attachedTo;


	// Start is called before the first frame update
	void Start()
    {
        // Cleared at start, so any link set in the Inspector is discarded and wiring must be done
        // at runtime.
        property_attachedTo = null;
    }



    // Update is called once per frame
    void Update()
    {
		//---------------------------------------------------- KEYDOWN TRIGGERS 


		// ---- USE MOUSE BUTTONS TO INTERACT JUST FOR FUN .. PEW PEW PEW
		//---------- LEFT CLICK
		if ( Input.GetMouseButtonDown(0) )
        {
			// Every mouse click outside sim mode relocks the cursor, whether or not this object
			// was clicked.
			FUNCTION_INTERACT_WITH_OBJECT(0);
        } // END OF LMB

		//---------- RIGHT CLICK
		if ( Input.GetMouseButtonDown(1) )
        {
			FUNCTION_INTERACT_WITH_OBJECT(1);
        } // END OF RMB

		//---------- MIDDLE CLICK
		if ( Input.GetMouseButtonDown(2) )
        {
			// A middle click clears the shared selection.
			FUNCTION_INTERACT_WITH_OBJECT(2);
        } // END OF MMB


		//---------- KEYBOARD [E]

		if(!CORE_CONSOLE.isOn && Input.GetKeyDown(KeyCode.E) ) // only if console is closed
        {
            // E works only on objects marked interactable and only while the console is closed.
            if (this.gameObject != null && this.gameObject.GetComponent<HIGHLIGHT_OBJECT>() && this.gameObject.GetComponent<HIGHLIGHT_OBJECT>().isInteractable){
				INTERACT_WITH_OBJECT();
            }
        } // END OF E 

    } // END OF UPDATE

    // interaction override over colliders -------------
    void FUNCTION_INTERACT_WITH_OBJECT(int button)
    {
        // mouse locked, except in sim mode, where the sim camera owns the cursor
        if (SIM_CONTROLLER.SIM_MODE_ON_RELAY == false)
        {
            MODULE_INTERACTION.MOUSE_IS_LOCKED = true;
            // Cursor is locked but kept visible, and the crosshair is shown again, so every click
            // returns to mouse-look.
            Cursor.lockState = CursorLockMode.Locked;
            CAMERA_CONTROLLER.mouseLook_ON = true;
            Cursor.visible = true;
            UI_CONTROLLER.crosshair_RELAY.gameObject.SetActive(true);
        }


        if(button == 2)
        {
            MODULE_INTERACTION.activeObject_RELAY = null;
            Debug.Log("CLEARING SELECTION");
        }

    } 

    void OnMouseDown()
	{
        // mouse locked, except in sim mode, as for any left click
        FUNCTION_INTERACT_WITH_OBJECT(0);
 


        if (this.gameObject != null && this.gameObject.GetComponent<HIGHLIGHT_OBJECT>() && this.gameObject.GetComponent<HIGHLIGHT_OBJECT>().isInteractable){
            INTERACT_WITH_OBJECT();
        }


    } // END OF MOUSE DOWN

    // this is where shit is handled for editing
    public void INTERACT_WITH_OBJECT()
    {
		/// no object tagged for editing, SELECT ONE FIRST

		if (MODULE_EDITOR.CORE_EDITOR_ON)
        {
            // With nothing selected, the first click selects this object, whatever its tag or
            // type.
            if (MODULE_INTERACTION.activeObject_RELAY == null)
            {
                MODULE_INTERACTION.activeObject_RELAY = this.gameObject;
                Debug.Log("SELECTED OBJECT: " + this.gameObject.name);
            }
            else if (this.gameObject.tag == "OBJECTS")
            {
                // Clicking a switch makes it the active object, ready for a light to be clicked
                // next.
                if (property_interactionType == "INTERACTION_SWITCH")
                {
                    MODULE_INTERACTION.activeObject_RELAY = this.gameObject;
                    if (this.property_attachedTo != null)
                    {
                        // Writes this switch back into the linked object's MOD_SWITCH, so the link
                        // is stored on both sides.
                        if (this.property_attachedTo.gameObject != null && this.property_attachedTo.gameObject.GetComponent<MOD_SWITCH>() != null)
                        {
                            this.property_attachedTo.gameObject.GetComponent<MOD_SWITCH>().property_attachedTo = this.gameObject;

                        } // if switch and attached

                    }
                }

                // Clicking a light links it to the active object's MOD_SWITCH, if it has one, then
                // selects the light.
                if (property_interactionType == "INTERACTION_LIGHT")
                {
                    if (MODULE_INTERACTION.activeObject_RELAY.GetComponent<MOD_SWITCH>() != null)
                    {
                        MODULE_INTERACTION.activeObject_RELAY.GetComponent<MOD_SWITCH>().property_attachedTo = this.gameObject;
                    }
                    MODULE_INTERACTION.activeObject_RELAY = this.gameObject;
                }
            }
            else
            {
                // Clicking anything not tagged "OBJECTS" while something is selected clears the
                // selection.
                MODULE_INTERACTION.activeObject_RELAY = null;
            }
        }
        else {
			// IF EDITOR IS OFF
			if (property_interactionType == "INTERACTION_SWITCH" && this.gameObject.GetComponent<HIGHLIGHT_OBJECT>().isHighlighted )
            {
				// FLICK SWITCH ON
				this.gameObject.GetComponent<MOD_SWITCH>().FUNCTION_FLICK_SWITCH();
			}


		}

	} // END OF INTERACTION

} // END OF INTERACTION
