using System.Collections;
using UnityEngine;
using PhotonHashtable = ExitGames.Client.Photon.Hashtable;
using TMPro;

/// <summary>
/// Console state machine driven by key presses in Update; the current screen is a string key, so
/// every literal compared here must match the ones MAINTENANCE_COMPUTER_SET_SCREEN tests or that
/// screen shows no text.
/// </summary>
public class ACCESS_MAINTENANCE_COMPUTER : MonoBehaviour
{

    //stuff
    public bool ACCESSING_MAINTENANCE_COMPUTER;
    /// <summary>
    /// Static, so it is shared by every instance of this console; one console entering or leaving
    /// access turns input handling on or off for all of them.
    /// </summary>
    public static bool ACCESSING_MAINTENANCE_COMPUTER_RELAY;
    public Material MAINTENANCE_COMPUTER_ON_MAT;
    public Material MAINTENANCE_COMPUTER_OFF_MAT;
    public GameObject MAINTENANCE_COMPUTER_DISPLAY;
    public TextMeshPro MAINTENANCE_COMPUTER_DISPLAY_TEXT;
    /// <summary>
    /// Starts on the main menu; a screen name with no branch in Update accepts no keys, and one
    /// with no branch in MAINTENANCE_COMPUTER_SET_SCREEN leaves the previous text on the display.
    /// </summary>
    public string MAINTENANCE_COMPUTER_CURRENT_SCREEN = "MAIN_MENU";
    /// <summary>
    /// Once set by any room pick, walking out of the trigger no longer shuts the console off until
    /// Q exits it.
    /// </summary>
    public bool MAINTENANCE_ROOM_SET;

    //external construct access info
    public GameObject ERS1_ACCESS_ZONE;
    public GameObject ERS2_ACCESS_ZONE;

    //external construct room display screens
    public Material SCREEN_WHITE, SCREEN_BLACK, SCREEN_EMPTY_ROOM;
    public Material SCREEN_ROOM_A, SCREEN_ROOM_B, SCREEN_ROOM_C, SCREEN_ROOM_D, SCREEN_ROOM_E;
    public GameObject ERS1_SCREENA;
    public GameObject ERS1_SCREENB, ERS1_SCREENB_DISPLAY;
    public TextMeshPro ERS1_SCREENB_DISPLAY_TEXT;
    public GameObject ERS2_SCREENA;
    public GameObject ERS2_SCREENB, ERS2_SCREENB_DISPLAY;
    public TextMeshPro ERS2_SCREENB_DISPLAY_TEXT;
    /// <summary>
    /// Empty string means no room has been assigned to that access screen.
    /// </summary>
    public string ERS1_ACCESS = "";
    public string ERS2_ACCESS = "";

    // Start is called before the first frame update
    void Start()
    {
        //set the public static bool
        ACCESSING_MAINTENANCE_COMPUTER_RELAY = ACCESSING_MAINTENANCE_COMPUTER;
    }

    // Update is called once per frame
    void Update()
    {
        //check the bool
        if (ACCESSING_MAINTENANCE_COMPUTER_RELAY == true)
        {

            //room maintenance screens
            if ((MAINTENANCE_COMPUTER_CURRENT_SCREEN == "ROOM_MAINTENANCE") || (MAINTENANCE_COMPUTER_CURRENT_SCREEN == "ROOM_MAINTENANCE_1") || (MAINTENANCE_COMPUTER_CURRENT_SCREEN == "ROOM_MAINTENANCE_2"))
            {


                //initial room maintenance screen
                if (MAINTENANCE_COMPUTER_CURRENT_SCREEN == "ROOM_MAINTENANCE")
                {
                    //GOTO - MAIN MENU
                    if (Input.GetKeyDown(KeyCode.X))
                    {
                        //set the text for the console display
                        MAINTENANCE_COMPUTER_CURRENT_SCREEN = "MAIN_MENU";
                        // Screen text is redrawn only on a transition, not every frame.
                        MAINTENANCE_COMPUTER_SET_SCREEN();

                        //clear out external construct display screens
                        ERS1_SCREENA.GetComponent<Renderer>().material = SCREEN_WHITE;
                        // Every menu transition wipes both external screen pairs back to white and
                        // hides their info panels so a previous room preview never lingers.
                        ERS1_SCREENB.GetComponent<Renderer>().material = SCREEN_WHITE;
                        ERS2_SCREENA.GetComponent<Renderer>().material = SCREEN_WHITE;
                        ERS2_SCREENB.GetComponent<Renderer>().material = SCREEN_WHITE;
                        ERS1_SCREENB_DISPLAY.SetActive(false);
                        ERS2_SCREENB_DISPLAY.SetActive(false);
                    }

                    //GOTO - ROOM MAINTENANCE PAGE 1
                    if (Input.GetKeyDown(KeyCode.Alpha1))
                    {
                        //set the text for the console display
                        MAINTENANCE_COMPUTER_CURRENT_SCREEN = "ROOM_MAINTENANCE_1";
                        // Page 1 is the only room list with handlers; picks there affect ERS 1.
                        MAINTENANCE_COMPUTER_SET_SCREEN();

                        //clear out external construct display screens
                        ERS1_SCREENA.GetComponent<Renderer>().material = SCREEN_WHITE;
                        ERS1_SCREENB.GetComponent<Renderer>().material = SCREEN_WHITE;
                        ERS2_SCREENA.GetComponent<Renderer>().material = SCREEN_WHITE;
                        ERS2_SCREENB.GetComponent<Renderer>().material = SCREEN_WHITE;
                        ERS1_SCREENB_DISPLAY.SetActive(false);
                        ERS2_SCREENB_DISPLAY.SetActive(false);
                    }

                    //GOTO - ROOM MAINTENANCE PAGE 2
                    if (Input.GetKeyDown(KeyCode.Alpha2))
                    {
                        //set the text for the console display
                        MAINTENANCE_COMPUTER_CURRENT_SCREEN = "ROOM_MAINTENANCE_2";
                        MAINTENANCE_COMPUTER_SET_SCREEN();

                        //clear out external construct display screens
                        ERS1_SCREENA.GetComponent<Renderer>().material = SCREEN_WHITE;
                        ERS1_SCREENB.GetComponent<Renderer>().material = SCREEN_WHITE;
                        ERS2_SCREENA.GetComponent<Renderer>().material = SCREEN_WHITE;
                        ERS2_SCREENB.GetComponent<Renderer>().material = SCREEN_WHITE;
                        ERS1_SCREENB_DISPLAY.SetActive(false);
                        ERS2_SCREENB_DISPLAY.SetActive(false);
                    }

                    //PICK RANDOM ROOM
                    if (Input.GetKeyDown(KeyCode.Alpha3))
                    {
                        //set the text for the console display
                        MAINTENANCE_COMPUTER_DISPLAY_TEXT.text = ">>>";
                        // Overwrites the menu text with a large centred arrow without changing the
                        // current screen, so the same menu keys still work afterwards.
                        MAINTENANCE_COMPUTER_DISPLAY_TEXT.fontSize = 4;
                        MAINTENANCE_COMPUTER_DISPLAY_TEXT.alignment = TextAlignmentOptions.Center;

                        //set the display on ERS 2
                        MAINTENANCE_ROOM_SET = true;
                        ERS2_SCREENB_DISPLAY.SetActive(true);
                        // Access is cleared rather than set, so ERS 2 shows its panel with no
                        // destination.
                        ERS2_ACCESS = "";
                    }
                }

                //room maintenance page 1
                else if (MAINTENANCE_COMPUTER_CURRENT_SCREEN == "ROOM_MAINTENANCE_1")
                {
                    //GOTO - ROOM MAINTENANCE
                    if (Input.GetKeyDown(KeyCode.X))
                    {
                        //set the text for the console display
                        MAINTENANCE_COMPUTER_CURRENT_SCREEN = "ROOM_MAINTENANCE";
                        MAINTENANCE_COMPUTER_SET_SCREEN();

                        //clear out external construct display screens
                        ERS1_SCREENA.GetComponent<Renderer>().material = SCREEN_WHITE;
                        ERS1_SCREENB.GetComponent<Renderer>().material = SCREEN_WHITE;
                        ERS2_SCREENA.GetComponent<Renderer>().material = SCREEN_WHITE;
                        ERS2_SCREENB.GetComponent<Renderer>().material = SCREEN_WHITE;
                        ERS1_SCREENB_DISPLAY.SetActive(false);
                        ERS2_SCREENB_DISPLAY.SetActive(false);
                    }

                    //SCIFI TEST ROOM
                    if (Input.GetKeyDown(KeyCode.Alpha1))
                    {
                        //set the text for the console display
                        MAINTENANCE_COMPUTER_DISPLAY_TEXT.text = "<<<";
                        MAINTENANCE_COMPUTER_DISPLAY_TEXT.fontSize = 4;
                        MAINTENANCE_COMPUTER_DISPLAY_TEXT.alignment = TextAlignmentOptions.Center;

                        //set the display on ERS 1
                        MAINTENANCE_ROOM_SET = true;
                        // Only this pick sets a destination and panel text; picks 2 to 5 swap the
                        // preview image and clear access, zone and panel text.
                        ERS1_SCREENA.GetComponent<Renderer>().material = SCREEN_ROOM_A;
                        ERS1_SCREENB_DISPLAY.SetActive(true);
                        // The access string and the zone's leadsTo are set to the same scene path;
                        // changing one without the other makes the screen and the door disagree.
                        ERS1_ACCESS = "SCIFI DEMO/SCIFI-DEMO-NEW";

                        //set the accesss zone
                        ERS1_ACCESS_ZONE.GetComponent<ROOM_ACCESS_ZONE>().leadsTo = "SCIFI DEMO/SCIFI-DEMO-NEW";

                        //set the text on ERS 1
                        ERS1_SCREENB_DISPLAY_TEXT.text = "ROOM NAME: A LITTLE JUICE \n DIIFICULTY: *----";

                    }

                    //SCREEN PATTERN ROOM
                    if (Input.GetKeyDown(KeyCode.Alpha2))
                    {
                        //set the text for the console display
                        MAINTENANCE_COMPUTER_DISPLAY_TEXT.text = "<<<";
                        MAINTENANCE_COMPUTER_DISPLAY_TEXT.fontSize = 4;
                        MAINTENANCE_COMPUTER_DISPLAY_TEXT.alignment = TextAlignmentOptions.Center;

                        //set the display on ERS 1
                        MAINTENANCE_ROOM_SET = true;
                        ERS1_SCREENA.GetComponent<Renderer>().material = SCREEN_ROOM_B;
                        ERS1_SCREENB_DISPLAY.SetActive(true);
                        ERS1_ACCESS = "";
                        ERS1_ACCESS_ZONE.GetComponent<ROOM_ACCESS_ZONE>().leadsTo = "";
                        ERS1_SCREENB_DISPLAY_TEXT.text = "";
                    }

                    //CYBERPUNK ROOM
                    if (Input.GetKeyDown(KeyCode.Alpha3))
                    {
                        //set the text for the console display
                        MAINTENANCE_COMPUTER_DISPLAY_TEXT.text = "<<<";
                        MAINTENANCE_COMPUTER_DISPLAY_TEXT.fontSize = 4;
                        MAINTENANCE_COMPUTER_DISPLAY_TEXT.alignment = TextAlignmentOptions.Center;

                        //set the display on ERS 1
                        MAINTENANCE_ROOM_SET = true;
                        ERS1_SCREENA.GetComponent<Renderer>().material = SCREEN_ROOM_C;
                        ERS1_SCREENB_DISPLAY.SetActive(true);
                        ERS1_ACCESS = "";
                        ERS1_ACCESS_ZONE.GetComponent<ROOM_ACCESS_ZONE>().leadsTo = "";
                        ERS1_SCREENB_DISPLAY_TEXT.text = "";
                    }

                    //FLOW FIELS ON OBSTACLES
                    if (Input.GetKeyDown(KeyCode.Alpha4))
                    {
                        //set the text for the console display
                        MAINTENANCE_COMPUTER_DISPLAY_TEXT.text = "<<<";
                        MAINTENANCE_COMPUTER_DISPLAY_TEXT.fontSize = 4;
                        MAINTENANCE_COMPUTER_DISPLAY_TEXT.alignment = TextAlignmentOptions.Center;

                        //set the display on ERS 1
                        MAINTENANCE_ROOM_SET = true;
                        ERS1_SCREENA.GetComponent<Renderer>().material = SCREEN_ROOM_D;
                        ERS1_SCREENB_DISPLAY.SetActive(true);
                        ERS1_ACCESS = "";
                        ERS1_ACCESS_ZONE.GetComponent<ROOM_ACCESS_ZONE>().leadsTo = "";
                        ERS1_SCREENB_DISPLAY_TEXT.text = "";
                    }

                    //ROOM
                    if (Input.GetKeyDown(KeyCode.Alpha5))
                    {
                        //set the text for the console display
                        MAINTENANCE_COMPUTER_DISPLAY_TEXT.text = "<<<";
                        MAINTENANCE_COMPUTER_DISPLAY_TEXT.fontSize = 4;
                        MAINTENANCE_COMPUTER_DISPLAY_TEXT.alignment = TextAlignmentOptions.Center;

                        //set the display on ERS 1
                        MAINTENANCE_ROOM_SET = true;
                        ERS1_SCREENA.GetComponent<Renderer>().material = SCREEN_ROOM_E;
                        ERS1_SCREENB_DISPLAY.SetActive(true);
                        ERS1_ACCESS = "";
                        ERS1_ACCESS_ZONE.GetComponent<ROOM_ACCESS_ZONE>().leadsTo = "";
                        ERS1_SCREENB_DISPLAY_TEXT.text = "";
                    }
                }

                //room maintenance page 2
                else if (MAINTENANCE_COMPUTER_CURRENT_SCREEN == "ROOM_MAINTENANCE_2")
                {
                    //GOTO - ROOM MAINTENANCE
                    if (Input.GetKeyDown(KeyCode.X))
                    {
                        //set the text for the console display
                        MAINTENANCE_COMPUTER_CURRENT_SCREEN = "ROOM_MAINTENANCE";
                        MAINTENANCE_COMPUTER_SET_SCREEN();
                    }
                }
            }

            //room creation
            if (MAINTENANCE_COMPUTER_CURRENT_SCREEN == "ROOM_CREATION")
            {
                //GOTO - MAIN MENU
                if (Input.GetKeyDown(KeyCode.X))
                {
                    //set the text for the console display
                    MAINTENANCE_COMPUTER_CURRENT_SCREEN = "MAIN_MENU";
                    MAINTENANCE_COMPUTER_SET_SCREEN();

                    //clear out external construct display screens
                    ERS1_SCREENA.GetComponent<Renderer>().material = SCREEN_WHITE;
                    ERS1_SCREENB.GetComponent<Renderer>().material = SCREEN_WHITE;
                    ERS2_SCREENA.GetComponent<Renderer>().material = SCREEN_WHITE;
                    ERS2_SCREENB.GetComponent<Renderer>().material = SCREEN_WHITE;
                    ERS1_SCREENB_DISPLAY.SetActive(false);
                    ERS2_SCREENB_DISPLAY.SetActive(false);
                }


                //load the template room
                if (Input.GetKeyDown(KeyCode.Alpha1))
                {
                    //set the text for the console display
                    MAINTENANCE_COMPUTER_DISPLAY_TEXT.text = ">>>";
                    MAINTENANCE_COMPUTER_DISPLAY_TEXT.fontSize = 4;
                    MAINTENANCE_COMPUTER_DISPLAY_TEXT.alignment = TextAlignmentOptions.Center;

                    //set the display on ERS 2
                    MAINTENANCE_ROOM_SET = true;
                    // Room creation works on ERS 2, while room maintenance page 1 works on ERS 1.
                    ERS2_SCREENA.GetComponent<Renderer>().material = SCREEN_EMPTY_ROOM;
                    ERS2_SCREENB_DISPLAY.SetActive(true);
                    // Kept equal to the leadsTo set just below.
                    ERS2_ACCESS = "ERS_BASE_ROOM";

                    //set the accesss zone
                    ERS2_ACCESS_ZONE.GetComponent<ROOM_ACCESS_ZONE>().leadsTo = "ERS_BASE_ROOM";
                }
            }

            //console default
            if (MAINTENANCE_COMPUTER_CURRENT_SCREEN == "MAIN_MENU")
            {
                //exit
                if (Input.GetKeyDown(KeyCode.Q))
                {
                    //turn off the console screen
                    gameObject.GetComponent<Renderer>().material = MAINTENANCE_COMPUTER_OFF_MAT;
                    // Exit path is only reachable from the main menu, so leaving from a sub menu
                    // requires returning with X first.
                    MAINTENANCE_COMPUTER_DISPLAY.SetActive(false);

                    //clear out text and formatting
                    MAINTENANCE_COMPUTER_DISPLAY_TEXT.alignment = TextAlignmentOptions.Center;
                    // Restores the idle formatting that OnTriggerEnter replaced with small
                    // top-left text.
                    MAINTENANCE_COMPUTER_DISPLAY_TEXT.fontSize = 4;

                    //disable access
                    ACCESSING_MAINTENANCE_COMPUTER_RELAY = false;
                    MAINTENANCE_ROOM_SET = false;

                    //clear out external construct display screens
                    ERS1_SCREENA.GetComponent<Renderer>().material = SCREEN_WHITE;
                    ERS1_SCREENB.GetComponent<Renderer>().material = SCREEN_WHITE;
                    ERS2_SCREENA.GetComponent<Renderer>().material = SCREEN_WHITE;
                    ERS2_SCREENB.GetComponent<Renderer>().material = SCREEN_WHITE;
                    ERS1_SCREENB_DISPLAY.SetActive(false);
                    ERS2_SCREENB_DISPLAY.SetActive(false);
                }
                //room maintenance
                if (Input.GetKeyDown(KeyCode.Alpha1))
                {
                    //set the text for the console display
                    MAINTENANCE_COMPUTER_CURRENT_SCREEN = "ROOM_MAINTENANCE";
                    MAINTENANCE_COMPUTER_SET_SCREEN();

                    //clear out external construct display screens
                    ERS1_SCREENA.GetComponent<Renderer>().material = SCREEN_WHITE;
                    ERS1_SCREENB.GetComponent<Renderer>().material = SCREEN_WHITE;
                    ERS2_SCREENA.GetComponent<Renderer>().material = SCREEN_WHITE;
                    ERS2_SCREENB.GetComponent<Renderer>().material = SCREEN_WHITE;
                    ERS1_SCREENB_DISPLAY.SetActive(false);
                    ERS2_SCREENB_DISPLAY.SetActive(false);
                }
                //room creation
                if (Input.GetKeyDown(KeyCode.Alpha2))
                {
                    //set the text for the console display
                    MAINTENANCE_COMPUTER_CURRENT_SCREEN = "ROOM_CREATION";
                    MAINTENANCE_COMPUTER_SET_SCREEN();

                    //clear out external construct display screens
                    ERS1_SCREENA.GetComponent<Renderer>().material = SCREEN_WHITE;
                    ERS1_SCREENB.GetComponent<Renderer>().material = SCREEN_WHITE;
                    ERS2_SCREENA.GetComponent<Renderer>().material = SCREEN_WHITE;
                    ERS2_SCREENB.GetComponent<Renderer>().material = SCREEN_WHITE;
                    ERS1_SCREENB_DISPLAY.SetActive(false);
                    ERS2_SCREENB_DISPLAY.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Any collider entering turns the console on; with a MOD_POWER component present it also
    /// requires hasPower, and without one the console always turns on.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        //power system bool
        bool powerSystemCheck = false;

        //check if the object has a power script
        if (gameObject.GetComponent<MOD_POWER>())
        {
            //toggle the power system bool
            powerSystemCheck = true;
        }
        else
        {
            //toggle the power system bool
            powerSystemCheck = false;
        }

        //check the bool
        if (powerSystemCheck == true)
        {
            //check if this object has power
            if (gameObject.GetComponent<MOD_POWER>().hasPower == true)
            {
                //swap the object material
                gameObject.GetComponent<Renderer>().material = MAINTENANCE_COMPUTER_ON_MAT;
                // Both the instance flag and the shared static flag are set, so input starts being
                // read on the next Update.
                MAINTENANCE_COMPUTER_DISPLAY.SetActive(true);
                ACCESSING_MAINTENANCE_COMPUTER = true;
                ACCESSING_MAINTENANCE_COMPUTER_RELAY = true;

                //set the text for the console display
                MAINTENANCE_COMPUTER_DISPLAY_TEXT.alignment = TextAlignmentOptions.TopLeft;
                // Small top-left text fits the multi-line menus; room picks switch back to size 4
                // centred arrows.
                MAINTENANCE_COMPUTER_DISPLAY_TEXT.fontSize = 0.5f;
                MAINTENANCE_COMPUTER_SET_SCREEN();
            }
        }
        else
        {
            //swap the object material
            gameObject.GetComponent<Renderer>().material = MAINTENANCE_COMPUTER_ON_MAT;
            MAINTENANCE_COMPUTER_DISPLAY.SetActive(true);
            ACCESSING_MAINTENANCE_COMPUTER = true;
            ACCESSING_MAINTENANCE_COMPUTER_RELAY = true;

            //set the text for the console display
            MAINTENANCE_COMPUTER_DISPLAY_TEXT.alignment = TextAlignmentOptions.TopLeft;
            MAINTENANCE_COMPUTER_DISPLAY_TEXT.fontSize = 0.5f;
            MAINTENANCE_COMPUTER_SET_SCREEN();
        }
    }

    /// <summary>
    /// Any collider leaving clears the instance flag, but the shared flag and display stay on once
    /// a room has been set.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        //disable the bool
        ACCESSING_MAINTENANCE_COMPUTER = false;
        
        //dont shut off console in sub menu (only scripted ways to exit)
        if (MAINTENANCE_ROOM_SET == false)
        {
            //turn off the computer screen
            gameObject.GetComponent<Renderer>().material = MAINTENANCE_COMPUTER_OFF_MAT;
            MAINTENANCE_COMPUTER_DISPLAY.SetActive(false);

            //clear out text and formatting
            MAINTENANCE_COMPUTER_DISPLAY_TEXT.alignment = TextAlignmentOptions.Center;
            MAINTENANCE_COMPUTER_DISPLAY_TEXT.fontSize = 4;

            //disable access
            ACCESSING_MAINTENANCE_COMPUTER_RELAY = false;
        }
    }

    //set the display text for the current screen.
    public void MAINTENANCE_COMPUTER_SET_SCREEN()
    {
        //menus use small top-left text, room picks switch to size 4 centred arrows
        MAINTENANCE_COMPUTER_DISPLAY_TEXT.alignment = TextAlignmentOptions.TopLeft;
        MAINTENANCE_COMPUTER_DISPLAY_TEXT.fontSize = 0.5f;

        //RESET THE TITLE
        if (MAINTENANCE_COMPUTER_CURRENT_SCREEN == "MAIN_MENU")
        {
            // An unset PLAYER_RANK preference comes back as an empty string, so the greeting still
            // shows.
            MAINTENANCE_COMPUTER_DISPLAY_TEXT.text = "Welcome " + PlayerPrefs.GetString("PLAYER_RANK") + ". What would you like to access? \n\n 1 = ROOM MAINTENANCE \n 2 = ROOM CREATION \n\n Q = EXIT CONSOLE";
        }
        //ROOM MAINTENANCE
        if (MAINTENANCE_COMPUTER_CURRENT_SCREEN == "ROOM_MAINTENANCE")
        {
            MAINTENANCE_COMPUTER_DISPLAY_TEXT.text = "ROOM MAINTENANCE: \n\n 1 = CHOOSE ROOM \n 2 = FIND ROOM \n 3 = PICK RANDOM ROOM \n\n X = MAIN MENU";

        }

        //CHOOSE A ROOM
        if (MAINTENANCE_COMPUTER_CURRENT_SCREEN == "ROOM_MAINTENANCE_1")
        {
            // Only option 1 is named here although Update handles keys 1 to 5 on this page.
            MAINTENANCE_COMPUTER_DISPLAY_TEXT.text = "CHOOSE A ROOM: \n\n 1 = A LITTLE JUICE \n 2 = ___ \n 3 = ___ \n\n X = ROOM MAINTENANCE";
        }

        //FIND A ROOM
        if (MAINTENANCE_COMPUTER_CURRENT_SCREEN == "ROOM_MAINTENANCE_2")
        {
            MAINTENANCE_COMPUTER_DISPLAY_TEXT.text = "FIND ROOM: \n\n X = ROOM MAINTENANCE";
        }

        //ROOM CREATION
        if (MAINTENANCE_COMPUTER_CURRENT_SCREEN == "ROOM_CREATION")
        {
            MAINTENANCE_COMPUTER_DISPLAY_TEXT.text = "ROOM CREATION: \n\n 1 = CREATE NEW ROOM \n\n X = MAIN MENU";
        }

        //SHOW ROOM STATS
        if (MAINTENANCE_COMPUTER_CURRENT_SCREEN == "ROOM_STATS")
        {
            // No transition in Update leads to this screen.
            MAINTENANCE_COMPUTER_DISPLAY_TEXT.text = "ROOM STATS: \n\n 1 = GLOBAL STATS \n 2 = YOUR STATS \n\n X = MAIN MENU";
        }
    }
}
