using System.Collections.Generic;
using UnityEngine;

using Photon.Pun;

using TMPro;

using System.IO;

public class MODULE_DATA_MANAGER : MonoBehaviour
{
    public GameObject simController;

    private MODULE_ROOM_DATA level;
    private List<ENTITY_DATA.Data> editorObjects;

    public string roomToLoad;
    public string levelFile;

    public GameObject builtObject;

    public TMP_Dropdown DATA_LOAD_SELECTOR;
    public TMP_InputField DATA_SAVE_INPUT;
    
    // Start is called before the first frame update
    void Start()
    {
        ERS_DATA_MANAGER_INITIALISE();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private MODULE_ROOM_DATA ERS_DATA_MANAGER_INITIALISE()
    {
        level = new MODULE_ROOM_DATA();
        level.editorObjects = new List<ENTITY_DATA.Data>();

        return level;
    }

    public void ERS_SET_LEVEL_FILE()
    {
        levelFile = DATA_SAVE_INPUT.text;
    }

    public void ERS_PREP_ROOM_FOR_LOADING()
    {
        int selectedIndex = DATA_LOAD_SELECTOR.GetComponent<TMP_Dropdown>().value;
        roomToLoad = DATA_LOAD_SELECTOR.options[selectedIndex].text;

        Debug.Log("ROOM DATA: " + roomToLoad + " PREPPED FOR LOADING.");
    }

    public void ERS_DATA_MANAGER_LOAD_ROOM()
    {
        ENTITY_DATA[] allData = GameObject.FindObjectsOfType<ENTITY_DATA>();
        
        foreach (ENTITY_DATA p in allData)
        {
            GameObject.Destroy(p.gameObject);
        }
        
        level = new MODULE_ROOM_DATA();
        level.editorObjects = new List<ENTITY_DATA.Data>();

        Debug.Log("current room data: " + level.editorObjects.Count);

        string readPath = Path.Combine(Application.dataPath + "/escapeRooms/", roomToLoad);

        Debug.Log("room to load: " + readPath);
        string data = File.ReadAllText(readPath);
        level = JsonUtility.FromJson<MODULE_ROOM_DATA>(data);

        Debug.Log("loaded room data:" + level.editorObjects.Count);
        
        for (int i = 0; i < level.editorObjects.Count; i++)
        {
            Vector3 pos = level.editorObjects[i].pos;
            Quaternion rot = level.editorObjects[i].rot;
            Vector3 scale = level.editorObjects[i].scale;

            string cellTile = level.editorObjects[i].prefab;

            int powerValue = level.editorObjects[i].powerLevel;
            bool powerConnect = level.editorObjects[i].connectedPower;
            bool powerOverride = level.editorObjects[i].overridePower;

            string displayText = level.editorObjects[i].OBJECT_TEXT_VALUE;

            //BUILD THE OBJECT
            simController.GetComponent<SIM_CONTROLLER>().BUILD_OBJECT_AT_POSITION(pos, rot, scale, cellTile);

           

            //set text and power
            if (builtObject != null)
            {
                

                if (displayText != "")
                {
                    Debug.Log("Setting text: " + displayText + " for object " + builtObject.name);

                    if (builtObject.transform.Find(builtObject.name + " text") != null)
                    {
                        GameObject t = builtObject.transform.Find(builtObject.name + " text").gameObject;

                        if (t != null)
                        {
                            if (t.GetComponent<TextMeshPro>() != null)
                            {
                                Debug.Log("found the text mesh pro component on text object for " + builtObject.name);
                                
                                t.GetComponent<TextMeshPro>().text = displayText;
                            }
                            else
                            {
                                Debug.Log("can't find any text mesh pro components on text objects attached to " + builtObject.name);
                            }
                        }
                        else
                        {
                            Debug.Log("no text objects attached to " + builtObject.name);
                        }
                    }
                    else
                    {
                        Debug.Log("can't find any text objects attached to " + builtObject.name);
                    }

                    
                }
                else
                {
                    Debug.Log("no text for: " + builtObject.name);
                }


                if (builtObject.GetComponent<MOD_POWER>() != null)
                {
                    builtObject.GetComponent<MOD_POWER>().powerLevel = powerValue;
                    builtObject.GetComponent<MOD_POWER>().connectedToPowerSource = powerConnect;
                    builtObject.GetComponent<MOD_POWER>().overridePower = powerOverride;

                    Debug.Log("MOD_POWER installed on " + builtObject.name + "[" + powerValue + "][" + powerConnect + "][" + powerOverride + "]");
                }
                else
                {
                    Debug.Log(builtObject.name + " has no MOD_POWER module - Not installed!");
                }

               

                builtObject.transform.parent = GameObject.Find("ROOM").transform;
            }
        }
    }

    public void ERS_DATA_MANAGER_SAVE_ROOM()
    {
        level = new MODULE_ROOM_DATA();
        level.editorObjects = new List<ENTITY_DATA.Data>();


        foreach (ENTITY_DATA p in GameObject.FindObjectsOfType<ENTITY_DATA>())
        {
            p.GetComponent<ENTITY_DATA>().UPDATE_ENTITY_DATA();

            level.editorObjects.Add(p.entity);
        }

        //Define String to write to file
        string data = JsonUtility.ToJson(level);

        string writePath = Application.dataPath + "/escapeRooms/";
        string fileName = levelFile + ".escaperoom";

        if (!Directory.Exists(writePath))
        {
            Directory.CreateDirectory(writePath);
        }

        //Define the file path
        writePath = Path.Combine(writePath, fileName);

        //Create the file, or overwrite if the file exists.
        if (File.Exists(writePath))
        {
            File.Delete(writePath);
        }

        File.WriteAllText(writePath, data);

        CORE_DEBUG.DebugFeedback(fileName + " saved to Escape Rooms folder.");
    }
}
