/*
 * Runs the build-and-edit "sim" mode of a room scene: it switches between the player camera, four
 * fixed room cameras and a sim camera, builds prefabs from Resources, and lets the user inspect,
 * rename, retag, retexture and sell the selected object for in-game money. It also opens a
 * save/load panel listing room files on disk and reloads the current level file. Start copies the
 * inspector references into static _RELAY fields, and the static methods (ENABLE_SIM_CAM,
 * DISABLE_SIM_CAM, SIM_SELECT_OBJECT, SIM_DESELECT_OBJECT) and other classes reach the scene only
 * through them, so those methods need Start to have run first. The selected object is shared
 * through the static SIM_MODE_SELECTED_OBJECT_RELAY, which the selection, expose, sell, rename and
 * retag methods all read and which this class only ever clears. The component survives scene loads
 * and removes extra copies of itself in Awake.
 */
using System;
using System.IO;
using Photon.Pun;
using Photon.Realtime;
using TMPro;
using Uween;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Photon.Pun.UtilityScripts;


public class SIM_CONTROLLER : MonoBehaviour
{
    public GameObject CORE_CONTROLLER;
    /// <summary>
    /// Holds the MODULE_DATA_MANAGER component; the F7 reload drives its load, and
    /// BUILD_OBJECT_AT_POSITION hands it each object it builds.
    /// </summary>
    public GameObject CORE_DATA_MANAGER;
    /// <summary>
    /// Camera used while sim mode is on; both ENABLE_SIM_CAM and DISABLE_SIM_CAM reset its field of
    /// view to 60.
    /// </summary>
    public Camera SIM_CAM;
    /// <summary>
    /// Camera that DISABLE_SIM_CAM turns back on when sim mode is left.
    /// </summary>
    public Camera PLAYER_CAM;

    /// <summary>
    /// Four fixed room cameras chosen with F1 to F4; each of those keys enables exactly one of them
    /// and disables the other three.
    /// </summary>
    public Camera ROOM_CAM1;
    public Camera ROOM_CAM2;
    public Camera ROOM_CAM3;
    public Camera ROOM_CAM4;

    /// <summary>
    /// Static copies filled in Start; the static camera switches use only these, so they are null
    /// until Start has run on the surviving instance.
    /// </summary>
    public static Camera ROOM_CAM1_RELAY;
    public static Camera ROOM_CAM2_RELAY;
    public static Camera ROOM_CAM3_RELAY;
    public static Camera ROOM_CAM4_RELAY;

    /// <summary>
    /// Static copies of the sim and player cameras, read by ENABLE_SIM_CAM and DISABLE_SIM_CAM.
    /// </summary>
    public static Camera SIM_CAM_RELAY;
    public static Camera PLAYER_CAM_RELAY;

    /// <summary>
    /// Only the starting value; Start copies it into SIM_MODE_ON_RELAY, and after that the camera
    /// switches update the static copy, not this field.
    /// </summary>
    public bool SIM_MODE_ON;
    public static bool SIM_MODE_ON_RELAY;
    /// <summary>
    /// Sim mode panel, shown by ENABLE_SIM_CAM and ENABLE_SIM_MODE_UI and hidden by their
    /// counterparts.
    /// </summary>
    public GameObject SIM_MODE_UI;
    public static GameObject SIM_MODE_UI_RELAY;

    /// <summary>
    /// Results of the tag searches for walls and ceilings, refreshed on every enable or disable of
    /// the sim camera.
    /// </summary>
    public static GameObject[] roomWalls_RELAY;
    public static GameObject[] roomCeiling_RELAY;
    
    public bool SIM_MODE_SHOW_UI;
    
    /// <summary>
    /// Edit panels opened by EXPOSE_OBJECT: a shared values panel, a material dropdown whose option
    /// texts name assets under Resources/materials, and a text input mirroring a TextMeshPro on the
    /// selected object.
    /// </summary>
    public GameObject SIM_UI_CORE_VALUES;
    public GameObject SIM_UI_CORE_MATERIAL; 
    public GameObject SIM_UI_CORE_TEXT;

    /// <summary>
    /// Shows myMoney as "$" followed by the number; it is written at Start and after each sale.
    /// </summary>
    public TextMeshProUGUI myMoneyUI;

    public string activeTheme = "scifi";

    /// <summary>
    /// Selection panel, shown by SIM_SELECT_OBJECT when an object is selected and hidden by
    /// SIM_DESELECT_OBJECT.
    /// </summary>
    public GameObject SIM_MODE_ON_SELECTION_UI;
    public static GameObject SIM_MODE_ON_SELECTION_UI_RELAY;
    
    
    
    
    /// <summary>
    /// Must carry a TMP_InputField; the text "none" marks an empty selection, and SIM_RENAME_OBJECT
    /// will not rename an object to it.
    /// </summary>
    public GameObject SIM_UI_OBJECT_NAME_FIELD;
    public static GameObject SIM_UI_OBJECT_NAME_FIELD_RELAY;
    
    /// <summary>
    /// Must carry a TMP_Dropdown whose option texts are tag names; selection looks up the object's
    /// tag here and SIM_CHANGE_OBJECT_TAG writes the chosen text back as a tag.
    /// </summary>
    public GameObject SIM_UI_OBJECT_TAG_FIELD;
    public static GameObject SIM_UI_OBJECT_TAG_FIELD_RELAY;
    
    /// <summary>
    /// Label showing the selected object's value as "VALUE: $" followed by a number.
    /// </summary>
    public TextMeshProUGUI SIM_UI_OBJECT_VALUE;
    public static TextMeshProUGUI SIM_UI_OBJECT_VALUE_RELAY;

    /// <summary>
    /// Sell button, shown only while a selected object is present and hidden again after a sale or
    /// an empty selection.
    /// </summary>
    public GameObject SIM_UI_SELL_BUTTON;
    public static GameObject SIM_UI_SELL_BUTTON_RELAY;
    
    
    
    
    
    /// <summary>
    /// Must carry a TMP_Dropdown whose option texts are prefab names under Resources/scifi; both
    /// build methods read its current value.
    /// </summary>
    public GameObject SIM_MODE_BUILD_SELECTOR;
    public static GameObject SIM_MODE_BUILD_SELECTOR_RELAY;
    
    
    
    
    
    /// <summary>
    /// Shown only while sim mode is on, by the two static camera switches.
    /// </summary>
    public GameObject SIM_MODE_BUILD_CUBE;
    public static GameObject SIM_MODE_BUILD_CUBE_RELAY;
    
    /// <summary>
    /// Start does not copy this field into SIM_MODE_SELECTED_OBJECT_RELAY, and every method here
    /// reads only the static one.
    /// </summary>
    public GameObject SIM_MODE_SELECTED_OBJECT;
    public static GameObject SIM_MODE_SELECTED_OBJECT_RELAY;

    /// <summary>
    /// Save/load panel toggled by F8, F9 and OPEN_SAVE_MENU; opening it frees the cursor and stops
    /// mouse look.
    /// </summary>
    public GameObject DATA_MANAGER_UI;
    /// <summary>
    /// Filled with the room file names found on disk each time the panel is opened through F8 or
    /// OPEN_SAVE_MENU.
    /// </summary>
    public TMP_Dropdown DATA_LOAD_SELECTOR;
    public TMP_InputField DATA_SAVE_INPUT;

    /// <summary>
    /// Player funds; a sale adds half the object's original cost, so an objectOrigCost of 150 adds
    /// 75.
    /// </summary>
    public float myMoney;
    
    
    
    //BUILDING SYSTEM
    public GameObject buildInstance;
    
    public Material SIM_SHOWMATERIAL;
    /// <summary>
    /// ENABLE_SIM_CAM puts this material on every active wall after saving each wall's own material
    /// in its ENTITY_DATA.
    /// </summary>
    public Material SIM_HIDEMATERIAL;
    
    public static Material SIM_SHOWMATERIAL_RELAY;
    public static Material SIM_HIDEMATERIAL_RELAY;

    /// <summary>
    /// Marks this object to survive scene loads, then destroys it if another active SIM_CONTROLLER
    /// already exists; the count includes this one, so a second copy created by a later scene load
    /// removes itself and the first keeps running.
    /// </summary>
    private void Awake()
    {
   

        DontDestroyOnLoad(gameObject);

        if (FindObjectsOfType(GetType()).Length > 1)
        {
            Destroy(gameObject);
        }
    }


    /// <summary>
    /// Publishes the inspector references into the static relays before any frame's Update, so the
    /// static camera switches and selection methods find them.
    /// </summary>
    void Start()
    {
        // For example, a myMoney of 500 shows as "$500".
        myMoneyUI.text = "$" + myMoney;
        
        SIM_CAM_RELAY = SIM_CAM;
        PLAYER_CAM_RELAY = PLAYER_CAM;

        ROOM_CAM1_RELAY = ROOM_CAM1;
        ROOM_CAM2_RELAY = ROOM_CAM2;
        ROOM_CAM3_RELAY = ROOM_CAM3;
        ROOM_CAM4_RELAY = ROOM_CAM4;
        
        
        SIM_MODE_ON_RELAY = SIM_MODE_ON;
        SIM_MODE_UI_RELAY = SIM_MODE_UI;
        SIM_MODE_BUILD_CUBE_RELAY = SIM_MODE_BUILD_CUBE;
        SIM_MODE_ON_SELECTION_UI_RELAY = SIM_MODE_ON_SELECTION_UI;
        SIM_UI_OBJECT_NAME_FIELD_RELAY = SIM_UI_OBJECT_NAME_FIELD;
        SIM_UI_OBJECT_TAG_FIELD_RELAY = SIM_UI_OBJECT_TAG_FIELD;
        SIM_UI_OBJECT_VALUE_RELAY = SIM_UI_OBJECT_VALUE;
        SIM_UI_SELL_BUTTON_RELAY = SIM_UI_SELL_BUTTON;
        
        SIM_MODE_BUILD_SELECTOR_RELAY = SIM_MODE_BUILD_SELECTOR;

        SIM_SHOWMATERIAL_RELAY = SIM_SHOWMATERIAL;
        SIM_HIDEMATERIAL_RELAY = SIM_HIDEMATERIAL;
        
        
    }

    /// <summary>
    /// Polls the function keys each frame: F1 to F4 pick a room camera, F7 reloads the current
    /// level file, F9 toggles the data panel, and F8 toggles it while refreshing the file list.
    /// </summary>
    void Update()
    {

        // DISABLE_SIM_CAM runs first so that walls get their saved materials back, ceilings are
        // shown again and sim mode is marked off; the lines after it then switch off the player
        // camera it has just enabled and pick one room camera.
        if(Input.GetKeyDown(KeyCode.F1))
        {
            DISABLE_SIM_CAM();
            
            SIM_CAM.enabled = false;
            PLAYER_CAM.enabled = false;
            
            ROOM_CAM1.enabled = true;
            ROOM_CAM2.enabled = false;
            ROOM_CAM3.enabled = false;
            ROOM_CAM4.enabled = false;


        }
        
        // Same sequence as F1, but only the second room camera ends up enabled.
        if(Input.GetKeyDown(KeyCode.F2))
        {
            DISABLE_SIM_CAM();
            
            SIM_CAM.enabled = false;
            PLAYER_CAM.enabled = false;
            
            ROOM_CAM1.enabled = false;
            ROOM_CAM2.enabled = true;
            ROOM_CAM3.enabled = false;
            ROOM_CAM4.enabled = false;


        }
        
        // Same sequence as F1, but only the third room camera ends up enabled.
        if(Input.GetKeyDown(KeyCode.F3))
        {
            DISABLE_SIM_CAM();
            
            SIM_CAM.enabled = false;
            PLAYER_CAM.enabled = false;
            
            ROOM_CAM1.enabled = false;
            ROOM_CAM2.enabled = false;
            ROOM_CAM3.enabled = true;
            ROOM_CAM4.enabled = false;
        }
        
        // Same sequence as F1, but only the fourth room camera ends up enabled.
        if(Input.GetKeyDown(KeyCode.F4))
        {
            DISABLE_SIM_CAM();

            SIM_CAM.enabled = false;
            PLAYER_CAM.enabled = false;
            
            ROOM_CAM1.enabled = false;
            ROOM_CAM2.enabled = false;
            ROOM_CAM3.enabled = false;
            ROOM_CAM4.enabled = true;
            
            
        }

        // Runs only when the data manager has a level file name; with levelFile "lab" the room to
        // load becomes "lab.escaperoom".
        if (Input.GetKeyDown(KeyCode.F7))
        {
            if (CORE_DATA_MANAGER.GetComponent<MODULE_DATA_MANAGER>().levelFile != "")
            {
                CORE_DATA_MANAGER.GetComponent<MODULE_DATA_MANAGER>().roomToLoad = "";
                CORE_DATA_MANAGER.GetComponent<MODULE_DATA_MANAGER>().roomToLoad = CORE_DATA_MANAGER.GetComponent<MODULE_DATA_MANAGER>().levelFile + ".escaperoom";

                // Clears the current room objects before the load call, so the freshly loaded
                // objects are not added on top of the old ones.
                SIM_NEW_ROOM();
                
                CORE_DATA_MANAGER.GetComponent<MODULE_DATA_MANAGER>().ERS_DATA_MANAGER_LOAD_ROOM();
                // After loading, the panel is closed and sim mode is left, which also re-marks the
                // mouse as locked.
                DATA_MANAGER_UI.SetActive(false);
                DISABLE_SIM_MODE();
            }
            
        }
        // Closing the panel also leaves sim mode; opening it only frees the cursor and stops mouse
        // look, and unlike F8 it leaves the file list as it was.
        if (Input.GetKeyDown(KeyCode.F9))  // SAVE DIALOUGE
        {
            if (DATA_MANAGER_UI.activeSelf)
            {
                DATA_MANAGER_UI.SetActive(false);
                DISABLE_SIM_MODE();
            }
            else
            {
                DATA_MANAGER_UI.SetActive(true);
                Cursor.lockState = CursorLockMode.None;
                MODULE_INTERACTION.MOUSE_IS_LOCKED = false;
                CAMERA_CONTROLLER.mouseLook_ON = false;
                Cursor.visible = true;

            }
        }
        
        // Toggle like F9, but opening also rescans the room folder and refills the load dropdown.
        if (Input.GetKeyDown(KeyCode.F8)) //LOAD DIALOUGE
        {
            if (DATA_MANAGER_UI.activeSelf)
            {
                DATA_MANAGER_UI.SetActive(false);
                DISABLE_SIM_MODE();
            }
            else
            {
                Cursor.lockState = CursorLockMode.None;
                MODULE_INTERACTION.MOUSE_IS_LOCKED = false;
                CAMERA_CONTROLLER.mouseLook_ON = false;
                Cursor.visible = true;
                DATA_MANAGER_UI.SetActive(true);
                
                // Room files are expected under an escapeRooms folder inside Application.dataPath;
                // Path.Combine with a single argument returns that path unchanged.
                string resourcePath = Application.dataPath + "/escapeRooms/";
                DirectoryInfo dir = new DirectoryInfo(Path.Combine(resourcePath));
                // GetFiles throws DirectoryNotFoundException if the folder does not exist; the
                // trailing wildcard also matches names with text after the extension, such as
                // "lab.escaperoom.bak".
                FileInfo[] info = dir.GetFiles("*.escaperoom*");
                // The list is rebuilt on each opening, so each file is listed once.
                DATA_LOAD_SELECTOR.options.Clear();
                foreach (FileInfo f in info) {
                    // FileInfo converts to the path it was built from, and GetFileName keeps only
                    // the name, so an option reads like "lab.escaperoom".
                    string tempString = Path.GetFileName(Convert.ToString(f));
                    DATA_LOAD_SELECTOR.options.Add(new TMP_Dropdown.OptionData(){
                        text = tempString
                    });
                }

            }
            
            
            
        }

        

    }

    /// <summary>
    /// Button counterpart of F8: opening it does the same cursor release and file scan, but closing
    /// it only hides the panel and leaves sim mode as it is.
    /// </summary>
    public void OPEN_SAVE_MENU()
    {
        if (DATA_MANAGER_UI.activeSelf)
        {
            DATA_MANAGER_UI.SetActive(false);
            return;
        }
        else
        {
            Cursor.lockState = CursorLockMode.None;
            MODULE_INTERACTION.MOUSE_IS_LOCKED = false;
            CAMERA_CONTROLLER.mouseLook_ON = false;
            Cursor.visible = true;
            DATA_MANAGER_UI.SetActive(true);
                
            // Same folder and file pattern as the F8 path, so both fill the dropdown with the same
            // list.
            string resourcePath = Application.dataPath + "/escapeRooms/";
            DirectoryInfo dir = new DirectoryInfo(Path.Combine(resourcePath));
            FileInfo[] info = dir.GetFiles("*.escaperoom*");
            DATA_LOAD_SELECTOR.options.Clear();
            foreach (FileInfo f in info) {
                string tempString = Path.GetFileName(Convert.ToString(f));
                DATA_LOAD_SELECTOR.options.Add(new TMP_Dropdown.OptionData(){
                    text = tempString
                });
            }
        }

    }
    
    /// <summary>
    /// Builds one prefab from Resources/scifi, named by buildObject or, when that is null, by the
    /// build dropdown's current entry, places it at buildPos and records it as the data manager's
    /// builtObject. A buildScale with any zero component keeps the prefab's own scale, so the
    /// default zero vector and also (2, 0, 2) leave the scale untouched.
    /// </summary>
    public void BUILD_OBJECT_AT_POSITION(Vector3 buildPos, Quaternion buildRot = default, Vector3 buildScale = default, string buildObject = null)
    {
        
        bool CHECK = false;   
        // The dropdown index is read even when buildObject names the prefab, since the feedback
        // line below always reports the dropdown entry.
        int buildObjectIndex = SIM_MODE_BUILD_SELECTOR.GetComponent<TMP_Dropdown>().value;
        GameObject buildPrefab;

        if (buildObject == null)
        {
            buildPrefab = Resources.Load("scifi/" + SIM_MODE_BUILD_SELECTOR.GetComponent<TMP_Dropdown>().options[buildObjectIndex].text) as GameObject;
        }
        else
        {
            buildPrefab = Resources.Load("scifi/" + buildObject) as GameObject;
        }
        
        
        CORE_DEBUG.DebugFeedback("scifi/" + SIM_MODE_BUILD_SELECTOR.GetComponent<TMP_Dropdown>().options[buildObjectIndex].text);
        
        // Resources.Load returns null when nothing exists at that path, and the "as GameObject"
        // cast also yields null for an asset of another type; either way nothing is built or
        // counted.
        if (buildPrefab == null)
        {
            Debug.Log("BUILD OBJECT: FAILED, NO SUCH OBJECT!");
            return;
        }
        else
        {
            CHECK = true;
        }
        
        
        
        // The instance is created at (0, 1, 0) and then moved, so buildPos decides its final
        // position.
        buildInstance = Instantiate(buildPrefab, new Vector3(0f,1f,0f), buildRot);
        buildInstance.transform.position = buildPos;

        if (buildScale.x != 0 && buildScale.y != 0 && buildScale.z != 0)
        {
            buildInstance.transform.localScale = buildScale;
        }

        // Each successful build raises ROOM_CONTROLLER's core object counter by one and renames
        // the instance to the prefab name, replacing the "(Clone)" suffix Instantiate adds.
        if (buildInstance != null)
        {
            if (CHECK == true)
            {
                if (buildObject == null)
                {
                    ROOM_CONTROLLER.coreObjectCounter_RELAY = ROOM_CONTROLLER.coreObjectCounter_RELAY + 1;
                    buildInstance.name = SIM_MODE_BUILD_SELECTOR.GetComponent<TMP_Dropdown>().options[buildObjectIndex].text;

                    // Layer 2 is Unity's built-in Ignore Raycast layer, so built walls and
                    // ceilings do not take raycasts.
                    if (buildInstance.gameObject.tag == "ROOM_CEILING" || buildInstance.gameObject.tag == "ROOM_WALL")
                    {
                        buildInstance.gameObject.layer = 2;
                    }
                }
                else
                {
                    // A caller-named build gets that name, for example "door_a" rather than the
                    // dropdown entry.
                    ROOM_CONTROLLER.coreObjectCounter_RELAY = ROOM_CONTROLLER.coreObjectCounter_RELAY + 1;
                    buildInstance.name = buildObject;
                    
                    
                    if (buildInstance.gameObject.tag == "ROOM_CEILING" || buildInstance.gameObject.tag == "ROOM_WALL")
                    {
                        buildInstance.gameObject.layer = 2;
                    }

                }
                
                
            }
            else
            {
                if (buildObject == null)
                {
                    ROOM_CONTROLLER.objectCounter_RELAY = ROOM_CONTROLLER.objectCounter_RELAY + 1;
                    buildInstance.name = SIM_MODE_BUILD_SELECTOR.GetComponent<TMP_Dropdown>().options[buildObjectIndex].text;
                    
                    if (buildInstance.gameObject.tag == "ROOM_CEILING" || buildInstance.gameObject.tag == "ROOM_WALL")
                    {
                        buildInstance.gameObject.layer = 2;
                    }
                }
                else
                {
                    ROOM_CONTROLLER.objectCounter_RELAY = ROOM_CONTROLLER.objectCounter_RELAY + 1;
                    buildInstance.name = buildObject;
                    
                    if (buildInstance.gameObject.tag == "ROOM_CEILING" || buildInstance.gameObject.tag == "ROOM_WALL")
                    {
                        buildInstance.gameObject.layer = 2;
                    }
                    
                }
                
                
            }
            
                        
            // buildObject is null for dropdown builds, so the log then shows an empty name.
            Debug.Log("BUILD OBJECT: " +buildObject +" CREATED SUCCESSFULLY!");

            // The data manager keeps a reference to the new instance in builtObject.
            CORE_DATA_MANAGER.GetComponent<MODULE_DATA_MANAGER>().builtObject = buildInstance.gameObject;
        }
        else
        {
            Debug.Log("BUILD OBJECT: FAILED!");

        }
    }
    /// <summary>
    /// Simpler build from the dropdown only: the object appears at (0, 1, 0) with this component's
    /// rotation, keeps its prefab scale and layer, and is not passed to the data manager.
    /// </summary>
    public void BUILD_OBJECT()
    {
        bool CHECK = false;
        

        int buildObjectIndex = SIM_MODE_BUILD_SELECTOR.GetComponent<TMP_Dropdown>().value;    
        GameObject buildPrefab = Resources.Load("scifi/" + SIM_MODE_BUILD_SELECTOR.GetComponent<TMP_Dropdown>().options[buildObjectIndex].text) as GameObject;



        // Reports the bare prefab name, without the "scifi/" prefix used by
        // BUILD_OBJECT_AT_POSITION.
        CORE_DEBUG.DebugFeedback(SIM_MODE_BUILD_SELECTOR.GetComponent<TMP_Dropdown>().options[buildObjectIndex].text);
        
        if (buildPrefab == null)
        {
            Debug.Log("BUILD OBJECT: FAILED, NO SUCH OBJECT!");
            return;
        }
        else
        {

            CHECK = true;

        }
        
        
        
        
        // This local variable hides the buildInstance field, so the field keeps pointing at the
        // last object made by BUILD_OBJECT_AT_POSITION.
        GameObject buildInstance = Instantiate(buildPrefab, new Vector3(0f,1f,0f), transform.rotation);



        if (buildInstance != null)
        {
            if (CHECK == true)
            {
                // Counted and named the same way as in BUILD_OBJECT_AT_POSITION.
                ROOM_CONTROLLER.coreObjectCounter_RELAY = ROOM_CONTROLLER.coreObjectCounter_RELAY + 1;
                buildInstance.name = SIM_MODE_BUILD_SELECTOR.GetComponent<TMP_Dropdown>().options[buildObjectIndex].text;
                
                
                
            }
            else
            {
                ROOM_CONTROLLER.objectCounter_RELAY = ROOM_CONTROLLER.objectCounter_RELAY + 1;
                buildInstance.name = SIM_MODE_BUILD_SELECTOR.GetComponent<TMP_Dropdown>().options[buildObjectIndex].text;
                
                
                
            }
            

            
            Debug.Log("BUILD OBJECT: CREATED SUCCESSFULLY!");

            

        }
        else
        {
            Debug.Log("BUILD OBJECT: FAILED!");

        }
        
        
    }
    
    
    
    /// <summary>
    /// Shows only the sim panel; cameras, walls and the build cube stay as they are.
    /// </summary>
    public void ENABLE_SIM_MODE_UI()
    {
        SIM_MODE_UI.SetActive(true);
        CORE_DEBUG.DebugFeedback("");

        
    }

    /// <summary>
    /// Hides only the sim panel, without leaving sim mode.
    /// </summary>
    public void DISABLE_SIM_MODE_UI()
    {
        SIM_MODE_UI.SetActive(false);
        CORE_DEBUG.DebugFeedback("");

    }
    
    /// <summary>
    /// Instance entry point for the static switch; the F7, F8 and F9 paths leave sim mode through
    /// DISABLE_SIM_MODE.
    /// </summary>
    public void ENABLE_SIM_MODE()
    {
        ENABLE_SIM_CAM();
    }

    /// <summary>
    /// Instance entry point for DISABLE_SIM_CAM.
    /// </summary>
    public void DISABLE_SIM_MODE()
    {
        DISABLE_SIM_CAM();

    }

    /// <summary>
    /// Enters sim mode: every other camera is switched off, the sim camera comes on at a field of
    /// view of 60, and the build cube and sim panel are shown. Then each active wall's material is
    /// saved into its ENTITY_DATA and replaced with the hide material, and each active ceiling's
    /// renderer is switched off.
    /// </summary>
    public static void ENABLE_SIM_CAM()
    {
        ROOM_CAM1_RELAY.enabled = false;
        ROOM_CAM2_RELAY.enabled = false;
        ROOM_CAM3_RELAY.enabled = false;
        ROOM_CAM4_RELAY.enabled = false;
        PLAYER_CAM_RELAY.enabled = false;
        SIM_CAM_RELAY.enabled = true;
        SIM_CAM_RELAY.fieldOfView = 60f;
        SIM_MODE_ON_RELAY = true;
        SIM_MODE_BUILD_CUBE_RELAY.SetActive(true);
        SIM_MODE_UI_RELAY.SetActive(true);
        
        
        
        
        // FindGameObjectsWithTag returns only active objects, so inactive walls keep their
        // material and are not saved.
        roomWalls_RELAY = GameObject.FindGameObjectsWithTag("ROOM_WALL");
        foreach (GameObject taggedObject in roomWalls_RELAY)
        {
            if (taggedObject != null)
            {
                // The save must come before the swap; DISABLE_SIM_CAM restores from this stored
                // value. Each tagged wall needs both ENTITY_DATA and a MeshRenderer.
                taggedObject.GetComponent<ENTITY_DATA>().entity.OBJECT_MATERIAL = taggedObject.GetComponent<MeshRenderer>().material;
                taggedObject.GetComponent<MeshRenderer>().material = SIM_HIDEMATERIAL_RELAY;
                
            }
        }
        
        // Ceilings are hidden by disabling their renderer rather than swapping a material, so
        // nothing needs to be saved for them.
        roomCeiling_RELAY = GameObject.FindGameObjectsWithTag("ROOM_CEILING");
        foreach (GameObject taggedObject in roomCeiling_RELAY)
        {
            
            if (taggedObject != null)
            {
                taggedObject.GetComponent<MeshRenderer>().enabled = false;

            }
        }
        
        
        
    }

    /// <summary>
    /// Leaves sim mode and returns to the player camera: every room camera and the sim camera are
    /// switched off, the build cube and sim panel are hidden, walls get back the material stored in
    /// their ENTITY_DATA, and ceilings are shown again. It also turns off MODULE_EDITOR's editor
    /// flag and marks the mouse as locked.
    /// </summary>
    public static void DISABLE_SIM_CAM()
    {
        MODULE_EDITOR.CORE_EDITOR_ON = false;
        
        ROOM_CAM1_RELAY.enabled = false;
        ROOM_CAM2_RELAY.enabled = false;
        ROOM_CAM3_RELAY.enabled = false;
        ROOM_CAM4_RELAY.enabled = false;
        SIM_CAM_RELAY.enabled = false;
        PLAYER_CAM_RELAY.enabled = true;
        SIM_MODE_ON_RELAY = false;
        SIM_CAM_RELAY.fieldOfView = 60f;
        SIM_MODE_BUILD_CUBE_RELAY.SetActive(false);
        SIM_MODE_UI_RELAY.SetActive(false);
        
        // Walls are searched again instead of reusing the list from ENABLE_SIM_CAM, so walls added
        // or removed while in sim mode are covered.
        roomWalls_RELAY = GameObject.FindGameObjectsWithTag("ROOM_WALL");
        foreach (GameObject taggedObject in roomWalls_RELAY)
        {
            if (taggedObject != null)
            {
                // Writes back the material stored by ENABLE_SIM_CAM.
                taggedObject.GetComponent<MeshRenderer>().material = taggedObject.GetComponent<ENTITY_DATA>().entity.OBJECT_MATERIAL;
            
            }
        }
        
        roomCeiling_RELAY = GameObject.FindGameObjectsWithTag("ROOM_CEILING");
        foreach (GameObject taggedObject in roomCeiling_RELAY)
        {
            
            if (taggedObject != null)
            {
                taggedObject.GetComponent<MeshRenderer>().enabled = true;
            
            }
        }
        
        // Only the shared flag is set here; Cursor.lockState is not changed by this method.
        MODULE_INTERACTION.MOUSE_IS_LOCKED = true;
    }

    /// <summary>
    /// Fills the selection panel from SIM_MODE_SELECTED_OBJECT_RELAY: its name, its tag's position
    /// in the tag dropdown, its value and the sell button. With no selection the name field shows
    /// "none", the value shows $0 and the sell button is hidden, while the panel itself is left as
    /// it was.
    /// </summary>
    public static void SIM_SELECT_OBJECT()
    {
        if (SIM_MODE_SELECTED_OBJECT_RELAY != null)
        {
            SIM_MODE_ON_SELECTION_UI_RELAY.SetActive(true);
            SIM_UI_OBJECT_NAME_FIELD_RELAY.GetComponent<TMP_InputField>().text = SIM_MODE_SELECTED_OBJECT_RELAY.name;
            // The tag dropdown is searched for the object's tag.
            int index = SIM_UI_OBJECT_TAG_FIELD_RELAY.GetComponent<TMP_Dropdown>().options
                .FindIndex(i => i.text.Equals(SIM_MODE_SELECTED_OBJECT_RELAY.tag));
            // FindIndex gives -1 when no option text matches the tag.
            SIM_UI_OBJECT_TAG_FIELD_RELAY.GetComponent<TMP_Dropdown>().value = index;

            // Objects without MOD_SPECIAL_OBJECT show $0.
            if (SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<MOD_SPECIAL_OBJECT>())
            {
                // The displayed value is objectCost, while a sale pays half of objectOrigCost, so
                // the two figures can differ.
                SIM_UI_OBJECT_VALUE_RELAY.text = "VALUE: $" + SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<MOD_SPECIAL_OBJECT>().objectCost;
            }
            else
            {
                SIM_UI_OBJECT_VALUE_RELAY.text = "VALUE: $0";
            }
            
            SIM_UI_SELL_BUTTON_RELAY.SetActive(true);

        }
        else
        {
            // "none" is the marker that SIM_RENAME_OBJECT checks before renaming.
            SIM_UI_OBJECT_NAME_FIELD_RELAY.GetComponent<TMP_InputField>().text = "none";
            SIM_UI_OBJECT_VALUE_RELAY.text = "VALUE: $0";
            SIM_UI_SELL_BUTTON_RELAY.SetActive(false);
        }
        
        
    }

    /// <summary>
    /// Only hides the panel; the selected object stays set in the relay.
    /// </summary>
    public static void SIM_DESELECT_OBJECT()
    {
        SIM_MODE_ON_SELECTION_UI_RELAY.SetActive(false);
        
    }

    /// <summary>
    /// Hides all three edit panels without touching the selection.
    /// </summary>
    public void UNEXPOSE_OBJECT()
    {
        SIM_UI_CORE_VALUES.SetActive(false);
        SIM_UI_CORE_MATERIAL.SetActive(false);
        SIM_UI_CORE_TEXT.SetActive(false);
    }

    /// <summary>
    /// Shows the edit panels that fit the selected object's SIM_OBJECT_ACCESS. All three panels are
    /// hidden first, so panels from a previous object do not linger. Any non-null mesh slot A to J
    /// opens the values and material panels, and a non-null OBJECT_TEXT opens the values and text
    /// panels and copies its text in. An object without SIM_OBJECT_ACCESS leaves everything hidden;
    /// with no selection at all, nothing changes.
    /// </summary>
    public void EXPOSE_OBJECT()
    {
        if (SIM_MODE_SELECTED_OBJECT_RELAY != null)
        {
            SIM_UI_CORE_VALUES.SetActive(false);
            SIM_UI_CORE_MATERIAL.SetActive(false);
            SIM_UI_CORE_TEXT.SetActive(false);
            Debug.Log("[ACTION: EXPOSE OBJECT]: Selected Object Detected");
            Debug.Log("[ACTION: EXPOSE OBJECT]: Looking for: "+ SIM_MODE_SELECTED_OBJECT_RELAY.gameObject.name + "_mesh");

            // The checks for slots A to J are independent, so one filled slot out of ten is enough
            // to open the material panel.
            if (SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<SIM_OBJECT_ACCESS>())
            {
                if (SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<SIM_OBJECT_ACCESS>().OBJECT_MESH_A != null)
                {
                    Debug.Log("[ACTION: EXPOSE OBJECT]: Mesh Element Found");

                    if (SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<SIM_OBJECT_ACCESS>().OBJECT_MESH_A != null)
                    {
                        Debug.Log("[ACTION: EXPOSE OBJECT]: Mesh Element Exists");

                        Debug.Log("[ACTION: EXPOSE OBJECT]: Success");
                        SIM_UI_CORE_VALUES.SetActive(true);
                        SIM_UI_CORE_MATERIAL.SetActive(true);
                    }
                }
                if (SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<SIM_OBJECT_ACCESS>().OBJECT_MESH_B != null)
                {
                    Debug.Log("[ACTION: EXPOSE OBJECT]: Mesh Element Found");

                    if (SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<SIM_OBJECT_ACCESS>().OBJECT_MESH_B != null)
                    {
                        Debug.Log("[ACTION: EXPOSE OBJECT]: Mesh Element Exists");

                        Debug.Log("[ACTION: EXPOSE OBJECT]: Success");
                        SIM_UI_CORE_VALUES.SetActive(true);
                        SIM_UI_CORE_MATERIAL.SetActive(true);
                    }
                }
                if (SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<SIM_OBJECT_ACCESS>().OBJECT_MESH_C != null)
                {
                    Debug.Log("[ACTION: EXPOSE OBJECT]: Mesh Element Found");

                    if (SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<SIM_OBJECT_ACCESS>().OBJECT_MESH_C != null)
                    {
                        Debug.Log("[ACTION: EXPOSE OBJECT]: Mesh Element Exists");

                        Debug.Log("[ACTION: EXPOSE OBJECT]: Success");
                        SIM_UI_CORE_VALUES.SetActive(true);
                        SIM_UI_CORE_MATERIAL.SetActive(true);
                    }
                }
                if (SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<SIM_OBJECT_ACCESS>().OBJECT_MESH_D != null)
                {
                    Debug.Log("[ACTION: EXPOSE OBJECT]: Mesh Element Found");

                    if (SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<SIM_OBJECT_ACCESS>().OBJECT_MESH_D != null)
                    {
                        Debug.Log("[ACTION: EXPOSE OBJECT]: Mesh Element Exists");

                        Debug.Log("[ACTION: EXPOSE OBJECT]: Success");
                        SIM_UI_CORE_VALUES.SetActive(true);
                        SIM_UI_CORE_MATERIAL.SetActive(true);
                    }
                }
                if (SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<SIM_OBJECT_ACCESS>().OBJECT_MESH_E != null)
                {
                    Debug.Log("[ACTION: EXPOSE OBJECT]: Mesh Element Found");

                    if (SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<SIM_OBJECT_ACCESS>().OBJECT_MESH_E != null)
                    {
                        Debug.Log("[ACTION: EXPOSE OBJECT]: Mesh Element Exists");

                        Debug.Log("[ACTION: EXPOSE OBJECT]: Success");
                        SIM_UI_CORE_VALUES.SetActive(true);
                        SIM_UI_CORE_MATERIAL.SetActive(true);
                    }
                }
                if (SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<SIM_OBJECT_ACCESS>().OBJECT_MESH_F != null)
                {
                    Debug.Log("[ACTION: EXPOSE OBJECT]: Mesh Element Found");

                    if (SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<SIM_OBJECT_ACCESS>().OBJECT_MESH_F != null)
                    {
                        Debug.Log("[ACTION: EXPOSE OBJECT]: Mesh Element Exists");

                        Debug.Log("[ACTION: EXPOSE OBJECT]: Success");
                        SIM_UI_CORE_VALUES.SetActive(true);
                        SIM_UI_CORE_MATERIAL.SetActive(true);
                    }
                }
                if (SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<SIM_OBJECT_ACCESS>().OBJECT_MESH_G != null)
                {
                    Debug.Log("[ACTION: EXPOSE OBJECT]: Mesh Element Found");

                    if (SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<SIM_OBJECT_ACCESS>().OBJECT_MESH_G != null)
                    {
                        Debug.Log("[ACTION: EXPOSE OBJECT]: Mesh Element Exists");

                        Debug.Log("[ACTION: EXPOSE OBJECT]: Success");
                        SIM_UI_CORE_VALUES.SetActive(true);
                        SIM_UI_CORE_MATERIAL.SetActive(true);
                    }
                }
                if (SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<SIM_OBJECT_ACCESS>().OBJECT_MESH_H != null)
                {
                    Debug.Log("[ACTION: EXPOSE OBJECT]: Mesh Element Found");

                    if (SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<SIM_OBJECT_ACCESS>().OBJECT_MESH_H != null)
                    {
                        Debug.Log("[ACTION: EXPOSE OBJECT]: Mesh Element Exists");

                        Debug.Log("[ACTION: EXPOSE OBJECT]: Success");
                        SIM_UI_CORE_VALUES.SetActive(true);
                        SIM_UI_CORE_MATERIAL.SetActive(true);
                    }
                }
                if (SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<SIM_OBJECT_ACCESS>().OBJECT_MESH_I != null)
                {
                    Debug.Log("[ACTION: EXPOSE OBJECT]: Mesh Element Found");

                    if (SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<SIM_OBJECT_ACCESS>().OBJECT_MESH_I != null)
                    {
                        Debug.Log("[ACTION: EXPOSE OBJECT]: Mesh Element Exists");

                        Debug.Log("[ACTION: EXPOSE OBJECT]: Success");
                        SIM_UI_CORE_VALUES.SetActive(true);
                        SIM_UI_CORE_MATERIAL.SetActive(true);
                    }
                }
                if (SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<SIM_OBJECT_ACCESS>().OBJECT_MESH_J != null)
                {
                    Debug.Log("[ACTION: EXPOSE OBJECT]: Mesh Element Found");

                    if (SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<SIM_OBJECT_ACCESS>().OBJECT_MESH_J != null)
                    {
                        Debug.Log("[ACTION: EXPOSE OBJECT]: Mesh Element Exists");

                        Debug.Log("[ACTION: EXPOSE OBJECT]: Success");
                        SIM_UI_CORE_VALUES.SetActive(true);
                        SIM_UI_CORE_MATERIAL.SetActive(true);
                    }
                }

                // OBJECT_TEXT's object must carry a world-space TextMeshPro, not a UI text, for
                // the copy below.
                if (SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<SIM_OBJECT_ACCESS>().OBJECT_TEXT != null)
                {

                    SIM_UI_CORE_VALUES.SetActive(true);
                    SIM_UI_CORE_TEXT.SetActive(true);

                    SIM_UI_CORE_TEXT.GetComponent<TMP_InputField>().text = SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<SIM_OBJECT_ACCESS>().OBJECT_TEXT.gameObject.GetComponent<TextMeshPro>().text;
                    
                }
                else
                {
                    // Without a text target, the text panel stays hidden even if a mesh slot
                    // opened the values panel.
                    SIM_UI_CORE_TEXT.SetActive(false);
                }
            }
        }

    }

    /// <summary>
    /// Writes the text panel's contents back into the selected object's TextMeshPro, the reverse of
    /// the copy in EXPOSE_OBJECT; it needs a selected object that has SIM_OBJECT_ACCESS with
    /// OBJECT_TEXT set.
    /// </summary>
    public void SIM_CHANGE_TEXT()
    {
        SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<SIM_OBJECT_ACCESS>().OBJECT_TEXT.gameObject.GetComponent<TextMeshPro>().text = SIM_UI_CORE_TEXT.GetComponent<TMP_InputField>().text;
    }

    /// <summary>
    /// Loads Resources/materials/ plus the chosen dropdown text and puts it on each non-null mesh
    /// slot from A to J, logging once per slot that was changed. If the load fails, material is
    /// null and no slot is changed.
    /// </summary>
    public void SIM_CHANGE_MATERIAL()
    {
        Material material = Resources.Load("materials/" + SIM_UI_CORE_MATERIAL.GetComponent<TMP_Dropdown>().options[SIM_UI_CORE_MATERIAL.GetComponent<TMP_Dropdown>().value].text) as Material;
        MeshRenderer mesh = SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<SIM_OBJECT_ACCESS>().OBJECT_MESH_A;
        if (mesh != null && material != null)
        {
            // Reading or assigning Renderer.material works on that renderer's own material
            // instance, so other objects sharing the asset keep theirs.
            mesh.material = material;
            Debug.Log("[ACTION: CHANGE MATERIAL]: success: applied materials/" + SIM_UI_CORE_MATERIAL.GetComponent<TMP_Dropdown>().options[SIM_UI_CORE_MATERIAL.GetComponent<TMP_Dropdown>().value].text);
        }
        mesh = SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<SIM_OBJECT_ACCESS>().OBJECT_MESH_B;
  
        if (mesh != null && material != null)
        {
            mesh.material = material;
            Debug.Log("[ACTION: CHANGE MATERIAL]: success: applied materials/" + SIM_UI_CORE_MATERIAL.GetComponent<TMP_Dropdown>().options[SIM_UI_CORE_MATERIAL.GetComponent<TMP_Dropdown>().value].text);
        }
        
        mesh = SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<SIM_OBJECT_ACCESS>().OBJECT_MESH_C;
  
        if (mesh != null && material != null)
        {
            mesh.material = material;
            Debug.Log("[ACTION: CHANGE MATERIAL]: success: applied materials/" + SIM_UI_CORE_MATERIAL.GetComponent<TMP_Dropdown>().options[SIM_UI_CORE_MATERIAL.GetComponent<TMP_Dropdown>().value].text);
        }
        
        mesh = SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<SIM_OBJECT_ACCESS>().OBJECT_MESH_D;
  
        if (mesh != null && material != null)
        {
            mesh.material = material;
            Debug.Log("[ACTION: CHANGE MATERIAL]: success: applied materials/" + SIM_UI_CORE_MATERIAL.GetComponent<TMP_Dropdown>().options[SIM_UI_CORE_MATERIAL.GetComponent<TMP_Dropdown>().value].text);
        }
        
        mesh = SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<SIM_OBJECT_ACCESS>().OBJECT_MESH_E;
  
        if (mesh != null && material != null)
        {
            mesh.material = material;
            Debug.Log("[ACTION: CHANGE MATERIAL]: success: applied materials/" + SIM_UI_CORE_MATERIAL.GetComponent<TMP_Dropdown>().options[SIM_UI_CORE_MATERIAL.GetComponent<TMP_Dropdown>().value].text);
        }
        
        mesh = SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<SIM_OBJECT_ACCESS>().OBJECT_MESH_F;
  
        if (mesh != null && material != null)
        {
            mesh.material = material;
            Debug.Log("[ACTION: CHANGE MATERIAL]: success: applied materials/" + SIM_UI_CORE_MATERIAL.GetComponent<TMP_Dropdown>().options[SIM_UI_CORE_MATERIAL.GetComponent<TMP_Dropdown>().value].text);
        }
        
        mesh = SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<SIM_OBJECT_ACCESS>().OBJECT_MESH_G;
  
        if (mesh != null && material != null)
        {
            mesh.material = material;
            Debug.Log("[ACTION: CHANGE MATERIAL]: success: applied materials/" + SIM_UI_CORE_MATERIAL.GetComponent<TMP_Dropdown>().options[SIM_UI_CORE_MATERIAL.GetComponent<TMP_Dropdown>().value].text);
        }
        
        mesh = SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<SIM_OBJECT_ACCESS>().OBJECT_MESH_H;
  
        if (mesh != null && material != null)
        {
            mesh.material = material;
            Debug.Log("[ACTION: CHANGE MATERIAL]: success: applied materials/" + SIM_UI_CORE_MATERIAL.GetComponent<TMP_Dropdown>().options[SIM_UI_CORE_MATERIAL.GetComponent<TMP_Dropdown>().value].text);
        }
        
        mesh = SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<SIM_OBJECT_ACCESS>().OBJECT_MESH_I;
  
        if (mesh != null && material != null)
        {
            mesh.material = material;
            Debug.Log("[ACTION: CHANGE MATERIAL]: success: applied materials/" + SIM_UI_CORE_MATERIAL.GetComponent<TMP_Dropdown>().options[SIM_UI_CORE_MATERIAL.GetComponent<TMP_Dropdown>().value].text);
        }
        
        mesh = SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<SIM_OBJECT_ACCESS>().OBJECT_MESH_J;
  
        if (mesh != null && material != null)
        {
            mesh.material = material;
            Debug.Log("[ACTION: CHANGE MATERIAL]: success: applied materials/" + SIM_UI_CORE_MATERIAL.GetComponent<TMP_Dropdown>().options[SIM_UI_CORE_MATERIAL.GetComponent<TMP_Dropdown>().value].text);
        }
    }

    public void SIM_SELL_OBJECT()
    {
        // This branch is checked before any null test, so it expects an object to be selected. A
        // parented object without MOD_SPECIAL_OBJECT goes to the parentless branch, which sells
        // nothing without it.
        if (SIM_MODE_SELECTED_OBJECT_RELAY.transform.parent != null && SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<MOD_SPECIAL_OBJECT>() != null)
        {
                            
            // Objects sitting directly under ROOM_OBJECTS, ROOM_FLOOR or ROOM_WALLS, or tagged
            // ROOM_PUZZLES, are sold on their own; any other parent is treated as part of the same
            // item.
            if (SIM_MODE_SELECTED_OBJECT_RELAY.transform.parent.gameObject.name == "ROOM_OBJECTS" || SIM_MODE_SELECTED_OBJECT_RELAY.transform.parent.gameObject.name == "ROOM_FLOOR" || SIM_MODE_SELECTED_OBJECT_RELAY.transform.parent.gameObject.name == "ROOM_WALLS" || SIM_MODE_SELECTED_OBJECT_RELAY.gameObject.tag == "ROOM_PUZZLES")
            {
                // The money goes to the SIM_CONTROLLER on CORE_ACCESS.SIM_CONTROLLER_RELAY; with
                // an objectOrigCost of 120, myMoney rises by 60 and the label is rewritten.
                CORE_ACCESS.SIM_CONTROLLER_RELAY.GetComponent<SIM_CONTROLLER>().myMoney = CORE_ACCESS.SIM_CONTROLLER_RELAY.GetComponent<SIM_CONTROLLER>().myMoney + (SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<MOD_SPECIAL_OBJECT>().objectOrigCost / 2f);
                CORE_ACCESS.SIM_CONTROLLER_RELAY.GetComponent<SIM_CONTROLLER>().myMoneyUI.text = "$" +
                                            Convert.ToString(CORE_ACCESS.SIM_CONTROLLER_RELAY
                                                .GetComponent<SIM_CONTROLLER>().myMoney);
                // Destroy takes effect at the end of the frame, but the relay is cleared at once,
                // so later calls in this frame already see no selection.
                Destroy(SIM_MODE_SELECTED_OBJECT_RELAY.gameObject);
                SIM_MODE_SELECTED_OBJECT_RELAY = null;
                SIM_UI_OBJECT_NAME_FIELD_RELAY.GetComponent<TMP_InputField>().text = "none";
                SIM_UI_OBJECT_VALUE_RELAY.text = "VALUE: $0";
            
                SIM_UI_SELL_BUTTON_RELAY.SetActive(false);
            }
            else
            {
                // Same credit as above: half of objectOrigCost, counted once for the selected
                // object only.
                CORE_ACCESS.SIM_CONTROLLER_RELAY.GetComponent<SIM_CONTROLLER>().myMoney = CORE_ACCESS.SIM_CONTROLLER_RELAY.GetComponent<SIM_CONTROLLER>().myMoney + (SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<MOD_SPECIAL_OBJECT>().objectOrigCost / 2f);
                CORE_ACCESS.SIM_CONTROLLER_RELAY.GetComponent<SIM_CONTROLLER>().myMoneyUI.text = "$" +
                                                                                                Convert.ToString(CORE_ACCESS.SIM_CONTROLLER_RELAY
                                                                                                    .GetComponent<SIM_CONTROLLER>().myMoney);
                // Destroying the parent also destroys the selected object and every sibling under
                // that parent.
                Destroy(SIM_MODE_SELECTED_OBJECT_RELAY.transform.parent.gameObject);
                SIM_MODE_SELECTED_OBJECT_RELAY = null;
                SIM_UI_OBJECT_NAME_FIELD_RELAY.GetComponent<TMP_InputField>().text = "none";
                SIM_UI_OBJECT_VALUE_RELAY.text = "VALUE: $0";
            
                SIM_UI_SELL_BUTTON_RELAY.SetActive(false);
                
            }
                        
        }
        else
        {
            // Parentless objects are sold only when they carry MOD_SPECIAL_OBJECT; otherwise the
            // selection and UI stay unchanged.
            if (SIM_MODE_SELECTED_OBJECT_RELAY != null)
            {
                if (SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<MOD_SPECIAL_OBJECT>() != null)
                {
                    CORE_ACCESS.SIM_CONTROLLER_RELAY.GetComponent<SIM_CONTROLLER>().myMoney = CORE_ACCESS.SIM_CONTROLLER_RELAY.GetComponent<SIM_CONTROLLER>().myMoney + (SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<MOD_SPECIAL_OBJECT>().objectOrigCost / 2f);
                    CORE_ACCESS.SIM_CONTROLLER_RELAY.GetComponent<SIM_CONTROLLER>().myMoneyUI.text = "$" +
                                                                                                    Convert.ToString(CORE_ACCESS.SIM_CONTROLLER_RELAY
                                                                                                        .GetComponent<SIM_CONTROLLER>().myMoney);
                    // Same sale as above, but only the object itself is destroyed.
                    Destroy(SIM_MODE_SELECTED_OBJECT_RELAY.gameObject);
                    SIM_MODE_SELECTED_OBJECT_RELAY = null;
                    SIM_UI_OBJECT_NAME_FIELD_RELAY.GetComponent<TMP_InputField>().text = "none";
                    SIM_UI_OBJECT_VALUE_RELAY.text = "VALUE: $0";
            
                    SIM_UI_SELL_BUTTON_RELAY.SetActive(false);
                }
                
                
                
                
                
            }
            

        }
    }

    /// <summary>
    /// Renames the selected object to the name field's text unless that text is the "none" marker;
    /// it needs a selected object.
    /// </summary>
    public void SIM_RENAME_OBJECT()
    {
        if (SIM_UI_OBJECT_NAME_FIELD_RELAY.GetComponent<TMP_InputField>().text != "none")
        {
            SIM_MODE_SELECTED_OBJECT_RELAY.name = SIM_UI_OBJECT_NAME_FIELD_RELAY.GetComponent<TMP_InputField>().text;
            
        }
    }

    /// <summary>
    /// Reads the instance's tag field, not its static relay, and assigns the chosen option as the
    /// tag; Unity throws if that tag is not defined in the project's tag list.
    /// </summary>
    public void SIM_CHANGE_OBJECT_TAG()
    {
        SIM_MODE_SELECTED_OBJECT_RELAY.tag = SIM_UI_OBJECT_TAG_FIELD.GetComponent<TMP_Dropdown>().options[SIM_UI_OBJECT_TAG_FIELD.GetComponent<TMP_Dropdown>().value].text;
    }

    /// <summary>
    /// Clears the room by destroying every active object that has ENTITY_DATA, except those tagged
    /// ROOM_GROUND, ROOM_WALL or ROOM_CEILING and the one named ROOM_DOORS.
    /// </summary>
    public void SIM_NEW_ROOM()
    {
        // FindObjectsOfType returns only active objects, so inactive room objects survive the
        // clear.
        GameObject[] objects = FindObjectsOfType<GameObject>();
        
        for (var i = 0; i < objects.Length; i++)
        {
            if (objects[i].GetComponent<ENTITY_DATA>())
            {
                if (objects[i].tag != "ROOM_GROUND" && objects[i].tag != "ROOM_WALL" && objects[i].tag != "ROOM_CEILING" && objects[i].name != "ROOM_DOORS")
                {
                    // Destroying an object also removes its children, so a wall parented under a
                    // destroyed object goes with it despite its tag; the removal happens at the
                    // end of the frame.
                    Destroy(objects[i]);
                }
            }
        }
        
    }
}
