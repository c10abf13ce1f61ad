/*
 * Holds the shared active-object reference and the cursor-lock flag, and each frame handles
 * hold-Escape-to-quit and the Alt cursor toggle. The static relays let other scripts read or
 * replace the active object and the in-hand material. Update copies activeObject_RELAY into the
 * instance field on every frame, so the relay is the one to write.
 */
using UnityEngine;



public class MODULE_INTERACTION : MonoBehaviour
{
    public static bool MOUSE_IS_LOCKED;

    public GameObject activeObject;
    public static GameObject activeObject_RELAY;

    public Material objectInHand_MAT;
    public static Material objectInHand_MAT_RELAY;

    /// <summary>
    /// Counts the frames for which Escape has been held, not elapsed time; it is reset to 0 on
    /// release or on quit.
    /// </summary>
    public static int QUIT_COUNTER;


    // Start is called before the first frame update
    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
        MOUSE_IS_LOCKED = true;
        // Starts with the object named pivot as the active object, or with null if the scene has
        // no such object.
        activeObject = GameObject.Find("pivot");

        activeObject_RELAY = activeObject;
        objectInHand_MAT_RELAY = objectInHand_MAT;
    }



    // Update is called once per frame
    void Update()
    {
        activeObject = activeObject_RELAY;

        #region QUIT_GAME

        // Releasing Escape at any point clears the message and restarts the count, so quitting
        // needs one unbroken hold.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            CORE_DEBUG.DebugFeedback("");
            QUIT_COUNTER = 0;
        }

        if (Input.GetKey(KeyCode.Escape))
        {
            // The 800 and 1000 checks see the count before this frame's increment, while 100 to
            // 700 are checked after it; the frame that begins at 1250 calls Application.Quit,
            // about 21 seconds at 60 frames per second.
            if (QUIT_COUNTER == 1000)
            {
                CORE_DEBUG.DebugFeedback("BYE BYE! Play again soon!");
            }

            if (QUIT_COUNTER == 800)
            {
                CORE_DEBUG.DebugFeedback("KEEP HOLDING ESCAPE TO QUIT.. 0");
            }

            if (QUIT_COUNTER >= 1250)
            {
                CORE_DEBUG.DebugFeedback("KEEP HOLDING ESCAPE TO QUIT.. 0");
                QUIT_COUNTER = 0;
                Application.Quit();
            }

            else
            {
                QUIT_COUNTER++;

                if (QUIT_COUNTER == 100)
                {
                    CORE_DEBUG.DebugFeedback("HOLD ESCAPE TO QUIT.");
                }

                if (QUIT_COUNTER == 200)
                {
                    CORE_DEBUG.DebugFeedback("HOLD ESCAPE TO QUIT..");
                }

                if (QUIT_COUNTER == 300)
                {
                    CORE_DEBUG.DebugFeedback("HOLD ESCAPE TO QUIT...");
                }

                if (QUIT_COUNTER == 400)
                {
                    CORE_DEBUG.DebugFeedback("KEEP HOLDING ESCAPE TO QUIT..");
                }

                if (QUIT_COUNTER == 500)
                {
                    CORE_DEBUG.DebugFeedback("KEEP HOLDING ESCAPE TO QUIT.. 3");
                }

                if (QUIT_COUNTER == 600)
                {
                    CORE_DEBUG.DebugFeedback("KEEP HOLDING ESCAPE TO QUIT.. 2");
                }

                if (QUIT_COUNTER == 700)
                {
                    CORE_DEBUG.DebugFeedback("KEEP HOLDING ESCAPE TO QUIT.. 1");
                }

            }
        }

        // Runs on the first frame of the press, which the hold branch above has already counted as
        // 1; it frees the cursor and turns mouse look off.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            CORE_DEBUG.DebugFeedback("HOLD ESCAPE TO QUIT");
            MOUSE_IS_LOCKED = false;
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            UI_CONTROLLER.crosshair_RELAY.gameObject.SetActive(false);
            CAMERA_CONTROLLER.mouseLook_ON = false;
        }

        #endregion

        #region MOUSE_CONTROLLER_TOGGLE

        // The Alt toggle works only outside sim mode and switches on MOUSE_IS_LOCKED, showing the
        // crosshair only while the cursor is locked.
        if (SIM_CONTROLLER.SIM_MODE_ON_RELAY == false)
        {
            if (Input.GetKeyDown(KeyCode.LeftAlt) || Input.GetKeyDown(KeyCode.RightAlt))
            {
                if (MOUSE_IS_LOCKED == true)
                {
                    MOUSE_IS_LOCKED = false;
                    Cursor.lockState = CursorLockMode.None;
                    Cursor.visible = true;
                    UI_CONTROLLER.crosshair_RELAY.gameObject.SetActive(false);
                    CAMERA_CONTROLLER.mouseLook_ON = false;
                }

                else
                {
                    MOUSE_IS_LOCKED = true;
                    Cursor.visible = false;
                    UI_CONTROLLER.crosshair_RELAY.gameObject.SetActive(true);
                    Cursor.lockState = CursorLockMode.Locked;
                    CAMERA_CONTROLLER.mouseLook_ON = true;

                }
            }
        }


        // Relocks the cursor whenever something unlocked it while leaving MOUSE_IS_LOCKED true;
        // every unlock in this file clears the flag first, so that unlock is not undone here.
        if (SIM_CONTROLLER.SIM_MODE_ON_RELAY == false && MOUSE_IS_LOCKED == true && Cursor.lockState == CursorLockMode.None)
        {
            Cursor.lockState = CursorLockMode.Locked;
            CAMERA_CONTROLLER.mouseLook_ON = true;
        }




        #endregion
    }
}
