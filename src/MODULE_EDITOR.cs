/*
 * Handles editor-wide hotkeys each frame: quality level, cursor lock and mouse look, switching
 * between the editor and the sim camera, pause, and Control+V cloning of the active object. Its
 * cursor changes also set MODULE_INTERACTION.MOUSE_IS_LOCKED, which keeps that class's relock
 * check from undoing them.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;


public class MODULE_EDITOR : MonoBehaviour
{
    /// <summary>
    /// Gates editing: EDIT_OBJECTS scales objects and the grid shows only while this is true; the
    /// Tab handler and EXIT_SIM_MODE clear it.
    /// </summary>
    public static bool CORE_EDITOR_ON = false;
    public static bool CORE_OBJECT_IS_HIGHLIGHTED = false;
    public static bool CORE_OBJECT_IS_SELECTED = false;
    public static bool CORE_GAME_IS_PAUSED = false;

    public static bool EDITOR_GRID_ON = true;

    public GameObject roomController;
    public GameObject CORE_OBJECT_COPIED_OBJECT;

    public GameObject playerHand;

    public TextMeshProUGUI DEBUG_EDIT_MODE;
    public GameObject editorGrid;
    public static GameObject editorGrid_RELAY;

    public GameObject DATA_MANAGER_UI;


    // Start is called before the first frame update
    void Start()
    {
        // Copies the inspector grid into a static field so static code can reach it; it stays null
        // until this Start runs.
        editorGrid_RELAY = editorGrid;
    }

    void Update()
    {
        // Keys 1 to 6 select quality level indices 0 to 5 in the project's quality list.
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            QualitySettings.SetQualityLevel(0, true);
        }

        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            QualitySettings.SetQualityLevel(1, true);
        }

        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            QualitySettings.SetQualityLevel(2, true);
        }

        if (Input.GetKeyDown(KeyCode.Alpha4))
        {
            QualitySettings.SetQualityLevel(3, true);
        }

        if (Input.GetKeyDown(KeyCode.Alpha5))
        {
            QualitySettings.SetQualityLevel(4, true);
        }

        if (Input.GetKeyDown(KeyCode.Alpha6))
        {
            QualitySettings.SetQualityLevel(5, true);
        }

        #region MOUSE_CONTROLLER_TOGGLE

        if (Input.GetKeyDown(KeyCode.M))
        {
            // Toggles on the real cursor state rather than on MOUSE_IS_LOCKED, and, unlike the Alt
            // toggle in MODULE_INTERACTION, it leaves the crosshair as it is.
            if (Cursor.lockState == CursorLockMode.Locked)
            {
                MODULE_INTERACTION.MOUSE_IS_LOCKED = false;
                Cursor.lockState = CursorLockMode.None;
                CAMERA_CONTROLLER.mouseLook_ON = false;
                Cursor.visible = true;
            }
            else
            {
                MODULE_INTERACTION.MOUSE_IS_LOCKED = true;
                Cursor.lockState = CursorLockMode.Locked;
                CAMERA_CONTROLLER.mouseLook_ON = true;
                Cursor.visible = false;
            }
        }

        #endregion

        #region MENU_DISABLE

        // Ignored while a UI element holds the selection, so a Tab pressed inside the UI does not
        // switch modes.
        if (Input.GetKeyDown(KeyCode.Tab) && UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject == null)
        {
            // Outside sim mode, Tab frees the cursor and enables the sim camera; inside sim mode,
            // Tab only disables the sim camera and leaves the cursor state unchanged. Both paths
            // turn the editor off and hide DATA_MANAGER_UI.
            if (SIM_CONTROLLER.SIM_MODE_ON_RELAY == false)
            {
                Cursor.lockState = CursorLockMode.None;
                MODULE_INTERACTION.MOUSE_IS_LOCKED = false;
                CAMERA_CONTROLLER.mouseLook_ON = false;
                Cursor.visible = true;

                CORE_EDITOR_ON = false;

                SIM_CONTROLLER.ENABLE_SIM_CAM();
                DATA_MANAGER_UI.SetActive(false);

            }

            else
            {
                CORE_EDITOR_ON = false;
                SIM_CONTROLLER.DISABLE_SIM_CAM();
                DATA_MANAGER_UI.SetActive(false);
            }
        }

        #endregion

        #region PAUSE_GAME

        if (Input.GetKeyDown(KeyCode.Pause))
        {
            // CORE_GAME_IS_PAUSED records which of FUNCTION_STATIC.PLAY and PAUSE was called last,
            // so each Pause press alternates between them.
            if (CORE_GAME_IS_PAUSED == true)
            {
                CORE_GAME_IS_PAUSED = false;
                FUNCTION_STATIC.PLAY();
            }

            else
            {
                CORE_GAME_IS_PAUSED = true;
                FUNCTION_STATIC.PAUSE();
            }
        }

        #endregion



        #region COPY_OBJECT

        if (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl))
        {
            // Clones whatever MODULE_INTERACTION marks active, if anything.
            if (Input.GetKeyDown(KeyCode.V) && roomController.GetComponent<MODULE_INTERACTION>().activeObject != null)
            {
                GameObject copiedObject_TEMP = Instantiate(roomController.GetComponent<MODULE_INTERACTION>().activeObject);

                // The clone keeps the source's rotation and scale; only its position moves to the
                // hand.
                copiedObject_TEMP.transform.position = playerHand.transform.position;
                // The clone loses any freeze from the source so it falls freely, if it has a
                // Rigidbody.
                if (copiedObject_TEMP.GetComponent<Rigidbody>() != null)
                {
                    copiedObject_TEMP.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                }
            }
        }

        #endregion
    }

    public void EXIT_SIM_MODE()
    {
        CORE_EDITOR_ON = false;
        SIM_CONTROLLER.DISABLE_SIM_CAM();
        DATA_MANAGER_UI.SetActive(false);

        // Clears the UI selection so that the Tab check in Update, which needs no object to be
        // selected, responds again.
        UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
    }
}
