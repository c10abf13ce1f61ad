/*
 * Turns an object into a clickable button that sinks by pressAmount along one axis when pressed
 * while the cursor is over it. A press passes a power gate, then either releases a depressed
 * non-radio button, or depresses this one, runs ConsoleCommandToRun through CORE_CONSOLE and
 * raises every linked radio button. With resetAfterPress set, resetDepression is scheduled after
 * resetDelay seconds to raise the button again; without it the button stays down until pressed
 * again or raised by another button. OnMouseOver and OnMouseExit maintain the hover flag that
 * Update checks.
 */
using UnityEngine;

public class MOD_PRESS : MonoBehaviour
{
    /// <summary>
    /// coreConsole is found by name in Start and is needed only when ConsoleCommandToRun is not
    /// empty.
    /// </summary>
    public GameObject coreConsole;
    public GameObject roomController;
    /// <summary>
    /// roomPower is not looked up in Start, so it must be assigned whenever buttonMaster carries a
    /// MOD_ENTRY_CODE whose requiresPower is set.
    /// </summary>
    public GameObject roomPower;

    /// <summary>
    /// buttonMaster must carry MOD_POWER, because OnMouseOver reads its hasPower before allowing
    /// any hover. If it also has a MOD_ENTRY_CODE, that adds a power check in Update.
    /// </summary>
    public GameObject buttonMaster;

    public bool depressed;
    /// <summary>
    /// Compared case-sensitively with lowercase "x", "y" and "z". Pressing subtracts pressAmount on
    /// that axis and releasing adds it back, so with y at 1.00 and 0.05 the button goes to 0.95 and
    /// returns to 1.00. Any other value moves nothing but still toggles depressed.
    /// </summary>
    public string pressDirection="x";
    public float pressAmount=0.05f;
    public bool resetAfterPress=true;
    /// <summary>
    /// Seconds passed to Invoke, so it runs on scaled game time; it is used only when
    /// resetAfterPress is true.
    /// </summary>
    public float resetDelay=0.5f;

    /// <summary>
    /// A depressed radio button ignores presses, so it goes up only through resetDepression, called
    /// by another button or by its own timer.
    /// </summary>
    public bool isRadioButton=false;
    public string onReset_CallModule;
    public string onReset_Run;

    /// <summary>
    /// Each linked object must carry MOD_PRESS. A press of this button calls resetDepression on
    /// every one that is set, and that call leaves raised buttons where they are.
    /// </summary>
    public GameObject radioButton1;
    public GameObject radioButton2;
    public GameObject radioButton3;
    public GameObject radioButton4;
    public GameObject radioButton5;
    public GameObject radioButton6;

    public string ConsoleCommandToRun;

    /// <summary>
    /// Set each frame by OnMouseOver and cleared only in OnMouseExit, so the E key works only while
    /// the cursor is over the button.
    /// </summary>
    public bool hoveringButton;

    /// <summary>
    /// Both lookups run once, so a CORE_CONSOLE created later is not found and coreConsole stays
    /// null.
    /// </summary>
    void Start()
    {
        //Find the SERVER CONSOLE...
        coreConsole = GameObject.Find("CORE_CONSOLE");
        //Find the ROOM CONTROLLER...
        roomController = GameObject.Find("RoomController");

    }
    void Update()
    {
        // Starts false each frame and is set by the checks below. It stays false only when
        // buttonMaster has a MOD_ENTRY_CODE requiring power and roomPower's ROOM_POWER reports
        // powerOn as false.
        bool hasPower = false;
        if (this.hoveringButton == true)
        {
            // GetKeyDown and GetMouseButtonDown are true only on the frame the key or left button
            // goes down, so holding either counts as one press.
            if (Input.GetKeyDown(KeyCode.E) || Input.GetMouseButtonDown(0))
            {
                //Check for power...
                if (this.buttonMaster != null)
                {
                    // Without buttonMaster, without MOD_ENTRY_CODE on it, or with one that does
                    // not require power, the press always counts as powered.
                    if (this.buttonMaster.GetComponent<MOD_ENTRY_CODE>())
                    {
                        if (this.buttonMaster.GetComponent<MOD_ENTRY_CODE>().requiresPower)
                        {
                            if (this.roomPower.GetComponent<ROOM_POWER>().powerOn)
                            {
                                hasPower = true;
                            }
                            else
                            {
                                hasPower = false;
                            }
                        }
                        else
                        {
                            hasPower = true;
                        }
                    }
                    else
                    {
                        hasPower = true;
                    }
                }
                else
                {
                    hasPower = true;
                }

                // Both branches below share the toggle logic and differ only in the Invoke that
                // resetAfterPress adds after a press.
                if (hasPower == true)
                {
                    //If resetAfterPress = false...
                    if (this.resetAfterPress == false)
                    {
                        // With resetAfterPress false the button toggles: a second press on a
                        // depressed non-radio button raises it again and runs no command.
                        if (this.depressed == true)
                        {
                            if (this.isRadioButton == false)
                            {
                                this.depressed = false;
                                //Move Button...
                                if (this.pressDirection == "x")
                                {
                                    this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x + this.pressAmount, this.gameObject.transform.position.y, this.gameObject.transform.position.z);
                                }
                                if (this.pressDirection == "y")
                                {
                                    this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y + this.pressAmount, this.gameObject.transform.position.z);
                                }
                                if (this.pressDirection == "z")
                                {
                                    this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y, this.gameObject.transform.position.z + this.pressAmount);
                                }
                            }
                        }
                        else
                        {
                            // depressed is set before the linked buttons are reset, and the
                            // command runs only on the press, never on the release.
                            this.depressed = true;
                            if (!string.IsNullOrEmpty(this.ConsoleCommandToRun))
                            {
                                this.coreConsole.GetComponent<CORE_CONSOLE>().RUN_CONSOLE_COMMAND(this.ConsoleCommandToRun);
                            }

                            // resetDepression moves each depressed linked button out by its own
                            // pressAmount.
                            if (this.radioButton1 != null)
                            {
                                this.radioButton1.GetComponent<MOD_PRESS>().resetDepression();
                            }
                            if (this.radioButton2 != null)
                            {
                                this.radioButton2.GetComponent<MOD_PRESS>().resetDepression();
                            }
                            if (this.radioButton3 != null)
                            {
                                this.radioButton3.GetComponent<MOD_PRESS>().resetDepression();
                            }
                            if (this.radioButton4 != null)
                            {
                                this.radioButton4.GetComponent<MOD_PRESS>().resetDepression();
                            }
                            if (this.radioButton5 != null)
                            {
                                this.radioButton5.GetComponent<MOD_PRESS>().resetDepression();
                            }
                            if (this.radioButton6 != null)
                            {
                                this.radioButton6.GetComponent<MOD_PRESS>().resetDepression();
                            }

                            //Move Button...
                            if (this.pressDirection == "x")
                            {
                                this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x - this.pressAmount, this.gameObject.transform.position.y, this.gameObject.transform.position.z);
                            }
                            if (this.pressDirection == "y")
                            {
                                this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y - this.pressAmount, this.gameObject.transform.position.z);
                            }
                            if (this.pressDirection == "z")
                            {
                                this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y, this.gameObject.transform.position.z - this.pressAmount);
                            }
                        }
                    }
                    else
                    {
                        // Pressing a non-radio button again before the delayed reset fires
                        // releases it at once. The scheduled reset then finds it raised.
                        if (this.depressed == true)
                        {
                            // A depressed radio button stays down here, and either its earlier
                            // Invoke or a linked button raises it.
                            if (this.isRadioButton == false)
                            {
                                this.depressed = false;
                                //Move Button...
                                if (this.pressDirection == "x")
                                {
                                    this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x + this.pressAmount, this.gameObject.transform.position.y, this.gameObject.transform.position.z);
                                }
                                if (this.pressDirection == "y")
                                {
                                    this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y + this.pressAmount, this.gameObject.transform.position.z);
                                }
                                if (this.pressDirection == "z")
                                {
                                    this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y, this.gameObject.transform.position.z + this.pressAmount);
                                }
                            }
                        }
                        else
                        {
                            this.depressed = true;
                            if (!string.IsNullOrEmpty(this.ConsoleCommandToRun))
                            {
                                this.coreConsole.GetComponent<CORE_CONSOLE>().RUN_CONSOLE_COMMAND(this.ConsoleCommandToRun);
                            }

                            if (this.radioButton1 != null)
                            {
                                this.radioButton1.GetComponent<MOD_PRESS>().resetDepression();
                            }
                            if (this.radioButton2 != null)
                            {
                                this.radioButton2.GetComponent<MOD_PRESS>().resetDepression();
                            }
                            if (this.radioButton3 != null)
                            {
                                this.radioButton3.GetComponent<MOD_PRESS>().resetDepression();
                            }
                            if (this.radioButton4 != null)
                            {
                                this.radioButton4.GetComponent<MOD_PRESS>().resetDepression();
                            }
                            if (this.radioButton5 != null)
                            {
                                this.radioButton5.GetComponent<MOD_PRESS>().resetDepression();
                            }
                            if (this.radioButton6 != null)
                            {
                                this.radioButton6.GetComponent<MOD_PRESS>().resetDepression();
                            }

                            //Move Button...
                            if (this.pressDirection == "x")
                            {
                                this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x - this.pressAmount, this.gameObject.transform.position.y, this.gameObject.transform.position.z);
                            }
                            if (this.pressDirection == "y")
                            {
                                this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y - this.pressAmount, this.gameObject.transform.position.z);
                            }
                            if (this.pressDirection == "z")
                            {
                                this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y, this.gameObject.transform.position.z - this.pressAmount);
                            }

                            //Start check to depress...            
                            Invoke("resetDepression", this.resetDelay);
                        }
                    }
                }
                else
                {
                    // Reached only after a click or E press while hovering; the button neither
                    // moves nor runs its command.
                    CORE_DEBUG.DebugFeedback("NO POWER!");
                }

            }
        }
    }

    /// <summary>
    /// Unity sends OnMouseOver every frame the cursor is over this object's collider. It never
    /// clears hoveringButton, so losing power while hovering leaves the button pressable until the
    /// cursor leaves.
    /// </summary>
    public void OnMouseOver()
    {
        if (this.buttonMaster.GetComponent<MOD_POWER>().hasPower)
        {
            hoveringButton = true;
        }
    }
    public void OnMouseExit()
    {        
        hoveringButton = false;
    }

    /// <summary>
    /// Clears depressed and moves the button out by pressAmount, only while it is depressed, so a
    /// raised button or a second call leaves it where it is.
    /// </summary>
    public void resetDepression()
    {
        if (this.depressed == false)
        {
            return;
        }
        this.depressed = false;
        //Move Button...
        if (this.pressDirection == "x")
        {
            this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x + this.pressAmount, this.gameObject.transform.position.y, this.gameObject.transform.position.z);
        }
        if (this.pressDirection == "y")
        {
            this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y + this.pressAmount, this.gameObject.transform.position.z);
        }
        if (this.pressDirection == "z")
        {
            this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y, this.gameObject.transform.position.z + this.pressAmount);
        }
    }
}
