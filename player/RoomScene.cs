// The scene ERS_SCIFI_ROOM, built in code as the game's main scene wires it (the engine stand-in does
// not load scene files). Prefabs and materials are blank placeholders.
using System.Collections.Generic;
using StandIn;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace PlayerHost
{
    public static class RoomScene
    {
        public const string Name = "ERS_SCIFI_ROOM";

        /// <summary>Clears the engine, registers this scene's builder and loads it.</summary>
        public static void Start()
        {
            Engine.Reset();
            Engine.RegisterScene(Name, Build);
            Engine.LoadScene(Name);
        }

        static GameObject Make(string name, Transform parent = null, Vector3 position = default, string tag = null)
        {
            var g = new GameObject(name);
            if (tag != null) g.tag = tag;
            if (parent != null) g.transform.SetParent(parent, false);
            g.transform.localPosition = position;
            return g;
        }

        static Material Mat(string name, Color color)
        {
            var m = new Material(name) { color = color };
            Engine.RegisterResource("materials/" + name, m);
            return m;
        }

        // A solid thing: a box collider and a renderer.
        static GameObject Block(string name, Transform parent, Vector3 position, Vector3 scale, Material material, string tag = null)
        {
            GameObject g = Make(name, parent, position, tag);
            g.transform.localScale = scale;
            g.AddComponent<BoxCollider>();
            g.AddComponent<MeshRenderer>().sharedMaterial = material;
            return g;
        }

        static T ScreenText<T>(string name, Transform parent, string text = "") where T : TMP_Text
        {
            var t = Make(name, parent).AddComponent<T>();
            t.text = text;
            return t;
        }

        static TMP_Dropdown Dropdown(string name, Transform parent, params string[] options)
        {
            var d = Make(name, parent).AddComponent<TMP_Dropdown>();
            foreach (string o in options) d.options.Add(new TMP_Dropdown.OptionData(o));
            return d;
        }

        // An object of the room that can be picked up, reset, saved and sold.
        static GameObject Entity(string name, Transform parent, Vector3 position, Material material, string prefab, float cost, string tag = "OBJECTS")
        {
            GameObject g = Block(name, parent, position, Vector3.one, material, tag);
            g.AddComponent<Rigidbody>();
            var h = g.AddComponent<HIGHLIGHT_OBJECT>();
            h.isGrabbable = true;
            h.isInteractable = true;
            h.isDroppable = true;
            g.AddComponent<MOD_RESET>();
            var special = g.AddComponent<MOD_SPECIAL_OBJECT>();
            special.prefab = prefab;
            special.objectID = prefab;
            special.objectOrigCost = cost;
            special.objectCost = cost;
            special.objectTheme = "scifi";
            g.AddComponent<SIM_OBJECT_ACCESS>().OBJECT_MESH_A = g.GetComponent<MeshRenderer>();
            g.AddComponent<ENTITY_DATA>();
            return g;
        }

        static GameObject Prefab(string path, GameObject prefab)
        {
            Engine.RegisterResource(path, prefab);
            return prefab;
        }

        static void Build()
        {
            Material white = Mat("MAT_WHITE", Color.white);
            Material grey = Mat("MAT_GREY", new Color(0.5f, 0.5f, 0.5f));
            Material darkGrey = Mat("MAT_DARK_GREY", new Color(0.25f, 0.25f, 0.25f));
            Material hide = Mat("MAT_HIDE", new Color(1, 1, 1, 0.2f));
            Material wallMat = Mat("MAT_WALL", new Color(0.8f, 0.8f, 0.9f));

            Make("EventSystem").AddComponent<EventSystem>();

            // ---- the player ----
            GameObject player = Make("Player", null, Vector3.zero, "Player");
            player.AddComponent<Rigidbody>();
            player.AddComponent<BoxCollider>().size = new Vector3(0.8f, 1f, 0.8f);
            var character = player.AddComponent<CHARACTER_CONTROLLER>();
            GameObject playerCamera = Make("PlayerCamera", player.transform, Vector3.zero, "MainCamera");
            var camera = playerCamera.AddComponent<Camera>();
            playerCamera.AddComponent<CAMERA_CONTROLLER>().playerCam = camera;
            GameObject hand = Make("PLAYER_HAND", playerCamera.transform, new Vector3(0.4f, -0.3f, 1f));
            character.playerHand = hand;

            // ---- the room ----
            GameObject room = Make("ROOM", null, Vector3.zero, "ROOM");
            var roomPower = room.AddComponent<ROOM_POWER>();
            GameObject roomLight = Make("ROOM_LIGHT", room.transform, new Vector3(0, 4, 0));
            var light = roomLight.AddComponent<Light>();
            roomPower.roomLight = roomLight;
            Transform objects = Make("ROOM_OBJECTS", room.transform).transform;
            Transform floor = Make("ROOM_FLOOR", room.transform).transform;
            Transform walls = Make("ROOM_WALLS", room.transform).transform;
            Block("ROOM_GROUND", floor, new Vector3(0, -1.01f, 0), new Vector3(40, 1, 40), grey, "ROOM_GROUND");
            Block("ROOM_CEILING", room.transform, new Vector3(0, 5.5f, 0), new Vector3(40, 1, 40), white, "ROOM_CEILING");
            GameObject wallPrefab = Prefab("scifi/wall", Block("wall", null, Vector3.zero, new Vector3(40, 6, 1), wallMat, "ROOM_WALL"));
            wallPrefab.AddComponent<MOD_SPECIAL_OBJECT>().prefab = "wall";
            wallPrefab.AddComponent<ENTITY_DATA>();
            for (int i = 0; i < 4; i++)
            {
                GameObject wall = Block("wall " + (i + 1), walls, Vector3.zero, new Vector3(40, 6, 1), wallMat, "ROOM_WALL");
                wall.transform.position = Quaternion.Euler(0, 90 * i, 0) * new Vector3(0, 2, 20);
                wall.transform.rotation = Quaternion.Euler(0, 90 * i, 0);
                var special = wall.AddComponent<MOD_SPECIAL_OBJECT>();
                special.prefab = "wall";
                special.objectID = "wall";
                wall.AddComponent<ENTITY_DATA>();
            }

            GameObject pivot = Entity("pivot", objects, new Vector3(0, 0, 2), white, "crate", 100);
            Entity("crate", objects, new Vector3(3, 0, 2), white, "crate", 100);
            Prefab("scifi/crate", Entity("crate", null, Vector3.zero, white, "crate", 100));
            Prefab("cube", Block("cube", null, Vector3.zero, Vector3.one, white, "OBJECTS")).AddComponent<HIGHLIGHT_OBJECT>();

            // ---- puzzles ----
            GameObject keypad = Make("KEYPAD", null, new Vector3(-6, 0.5f, 6));
            var entryCode = keypad.AddComponent<MOD_ENTRY_CODE>();

            GameObject countDown = Make("count down", null, new Vector3(-6, 2, 6));
            var countdown = countDown.AddComponent<MOD_COUNTDOWN>();
            countdown.countDownDisplay = Make("countDownDisplay", countDown.transform).AddComponent<TextMeshPro>();

            // ---- the controllers ----
            GameObject gameController = Make("GameController");
            GameObject roomController = Make("RoomController");
            GameObject core = Make("CORE_CONSOLE");
            GameObject ui = Make("UI");
            GameObject simController = Make("SimController");
            GameObject dataManager = Make("DataManager");
            GameObject simCamController = Make("SimCamController", null, new Vector3(0, 0, 0));

            var physicBouncy = new PhysicMaterial("bouncy");
            var physicSlippy = new PhysicMaterial("slippy");
            var materials = gameController.AddComponent<CORE_MATERIALS>();
            materials.mattWhite = white;
            materials.mattGrey = grey;
            materials.mattDarkGrey = darkGrey;
            materials.physicMat_Bouncy = physicBouncy;
            materials.physicMat_Slippy = physicSlippy;
            gameController.AddComponent<GAME_CONTROLLER>().playerCam = camera;
            gameController.AddComponent<MODULE_GAME>();
            gameController.AddComponent<PLAYER_CONTROLLER>();

            // UI texts
            var messageInfo = ScreenText<TextMeshProUGUI>("MESSAGE_INFO", ui.transform);
            var editMode = ScreenText<TextMeshProUGUI>("EDIT_MODE", ui.transform, "PLAY MODE");
            var lastMessage = ScreenText<TextMeshProUGUI>("LAST_MESSAGE", ui.transform);
            var toolText = ScreenText<TextMeshProUGUI>("TOOL_TEXT", ui.transform, "TOOL: NONE");
            var money = ScreenText<TextMeshProUGUI>("MONEY", ui.transform);
            var uiController = ui.AddComponent<UI_CONTROLLER>();
            uiController.messageInfo = messageInfo;
            uiController.crosshair = Make("CROSSHAIR", ui.transform).AddComponent<Image>();
            var setup = ui.AddComponent<SETUP_UI>();
            setup.UI_EDIT_MODE_TEXT = editMode;
            setup.UI_LAST_MESSAGE = lastMessage;
            setup.UI_TITLE = ScreenText<TextMeshProUGUI>("TITLE", ui.transform, "ESCAPE ROOM");
            setup.UI_TITLE_BG = ScreenText<TextMeshProUGUI>("TITLE_BG", ui.transform, "ESCAPE ROOM");
            setup.QUICK_HINTS = ScreenText<TextMeshProUGUI>("QUICK_HINTS", ui.transform, "` CONSOLE  TAB BUILD MODE");
            setup.CONSOLE_HINTS = ScreenText<TextMeshProUGUI>("CONSOLE_HINTS", ui.transform, "build, delete, rename, move…");
            setup.TOOL_UI = toolText;
            setup.UI_LOGO = Make("LOGO", ui.transform).AddComponent<RawImage>();

            // the editor and its tools
            GameObject grid = Block("EDITOR_GRID", null, new Vector3(0, -0.505f, 0), new Vector3(40, 0.01f, 40), white);
            grid.GetComponent<MeshRenderer>().enabled = false;
            grid.AddComponent<EDITOR_GRID>();
            GameObject dataManagerUI = Make("DATA_MANAGER_UI", ui.transform);
            var editor = gameController.AddComponent<MODULE_EDITOR>();
            editor.roomController = roomController;
            editor.playerHand = hand;
            editor.DEBUG_EDIT_MODE = editMode;
            editor.editorGrid = grid;
            editor.DATA_MANAGER_UI = dataManagerUI;
            var tools = gameController.AddComponent<TOOL_CONTROLLER>();
            tools.activeToolText = toolText;
            tools.toolPaintGun = Make("TOOL_PAINTGUN", hand.transform);
            tools.toolPaintGun.AddComponent<TOOL_PAINTGUN>();
            tools.toolRayGun = Make("TOOL_RAYGUN", hand.transform);
            tools.toolRayGun.AddComponent<TOOL_RAYGUN>();
            tools.toolAirGun = Make("TOOL_AIRGUN", hand.transform);
            tools.toolAirGun.AddComponent<TOOL_AIRGUN>();

            // the room's controller
            roomController.AddComponent<AudioSource>();
            var interaction = roomController.AddComponent<MODULE_INTERACTION>();
            interaction.objectInHand_MAT = white;
            var roomControl = roomController.AddComponent<ROOM_CONTROLLER>();
            roomControl.rC = roomController;
            roomControl.ambientNoise = roomController.GetComponent<AudioSource>();
            var access = roomController.AddComponent<ROOM_ACCESS>();
            access.ENTRY_CODE = keypad;
            access.ROOM_LIGHT = light;
            access.ROOM_POWER = room;
            var edit = roomController.AddComponent<EDIT_OBJECTS>();
            edit.gameController = gameController;
            edit.roomController = roomController;

            // the console
            var coreAccess = core.AddComponent<CORE_ACCESS>();
            coreAccess.SIM_CONTROLLER = simController;
            coreAccess.SIM_CAM_CONTROLLER = simCamController;
            coreAccess.CONSOLE_PANEL = Make("CONSOLE_PANEL", core.transform);
            coreAccess.CONSOLE_PANEL.SetActive(false);
            coreAccess.CONSOLE_MARKER = ScreenText<TextMeshProUGUI>("CONSOLE_MARKER", core.transform, ">");
            coreAccess.CONSOLE_MARKER.gameObject.SetActive(false);
            coreAccess.CONSOLE_ENTRY = ScreenText<TextMeshProUGUI>("CONSOLE_ENTRY", core.transform);
            coreAccess.CONSOLE_ENTRY.gameObject.SetActive(false);
            coreAccess.CORE_DEBUG_LAST_MESSAGE = lastMessage;
            var console = core.AddComponent<CORE_CONSOLE>();
            console.DEBUG_EDIT_MODE = editMode;
            console.playerHand = hand;
            console.command = ScreenText<TextMeshProUGUI>("CONSOLE_COMMAND", coreAccess.CONSOLE_PANEL.transform);
            console.commandentry = ScreenText<TextMeshProUGUI>("CONSOLE_COMMAND_ENTRY", coreAccess.CONSOLE_PANEL.transform);
            console.rC = roomController;
            console.gC = gameController;
            console.CORE = core;
            console.escapeSkin = new GUISkin();

            // build mode
            var sim = simController.AddComponent<SIM_CONTROLLER>();
            var simCamObject = Make("SimCam", simCamController.transform, new Vector3(0, 20, 0));
            simCamObject.transform.rotation = Quaternion.Euler(90, 0, 0);
            var simCam = simCamObject.AddComponent<Camera>();
            simCam.enabled = false;
            var simCamScript = simCamObject.AddComponent<SIM_CAM>();
            simCamScript.simController = simController;
            simCamScript.simCam = simCam;
            simCamController.AddComponent<SIM_CAM_CONTROLLER>();
            Camera RoomCam(int n, Vector3 position)
            {
                var c = Make("ROOM_CAM" + n, null, position).AddComponent<Camera>();
                c.transform.LookAt(Vector3.zero);
                c.enabled = false;
                return c;
            }
            sim.CORE_CONTROLLER = gameController;
            sim.CORE_DATA_MANAGER = dataManager;
            sim.SIM_CAM = simCam;
            sim.PLAYER_CAM = camera;
            sim.ROOM_CAM1 = RoomCam(1, new Vector3(0, 4, 18));
            sim.ROOM_CAM2 = RoomCam(2, new Vector3(18, 4, 0));
            sim.ROOM_CAM3 = RoomCam(3, new Vector3(0, 4, -18));
            sim.ROOM_CAM4 = RoomCam(4, new Vector3(-18, 4, 0));
            sim.SIM_MODE_UI = Make("SIM_MODE_UI", ui.transform);
            sim.SIM_MODE_UI.SetActive(false);
            Transform simUI = sim.SIM_MODE_UI.transform;
            sim.SIM_MODE_ON_SELECTION_UI = Make("SIM_SELECTION_UI", simUI);
            Transform selection = sim.SIM_MODE_ON_SELECTION_UI.transform;
            sim.SIM_UI_CORE_VALUES = Make("SIM_UI_CORE_VALUES", selection);
            sim.SIM_UI_CORE_MATERIAL = Dropdown("SIM_UI_CORE_MATERIAL", selection, "MAT_WHITE", "MAT_GREY", "MAT_DARK_GREY", "MAT_WALL").gameObject;
            sim.SIM_UI_CORE_TEXT = Make("SIM_UI_CORE_TEXT", selection);
            sim.SIM_UI_CORE_TEXT.AddComponent<TMP_InputField>();
            sim.SIM_UI_OBJECT_NAME_FIELD = Make("SIM_UI_OBJECT_NAME_FIELD", selection);
            sim.SIM_UI_OBJECT_NAME_FIELD.AddComponent<TMP_InputField>();
            sim.SIM_UI_OBJECT_TAG_FIELD = Dropdown("SIM_UI_OBJECT_TAG_FIELD", selection, "OBJECTS", "ROOM_PUZZLES", "POWER", "Untagged").gameObject;
            sim.SIM_UI_OBJECT_VALUE = ScreenText<TextMeshProUGUI>("SIM_UI_OBJECT_VALUE", selection, "VALUE: $0");
            sim.SIM_UI_SELL_BUTTON = Make("SIM_UI_SELL_BUTTON", selection);
            sim.SIM_MODE_BUILD_SELECTOR = Dropdown("SIM_MODE_BUILD_SELECTOR", simUI, "crate", "wall").gameObject;
            sim.SIM_MODE_BUILD_CUBE = Make("SIM_MODE_BUILD_CUBE");
            sim.SIM_MODE_BUILD_CUBE.SetActive(false);
            sim.DATA_MANAGER_UI = dataManagerUI;
            sim.DATA_LOAD_SELECTOR = Dropdown("DATA_LOAD_SELECTOR", dataManagerUI.transform);
            sim.DATA_SAVE_INPUT = Make("DATA_SAVE_INPUT", dataManagerUI.transform).AddComponent<TMP_InputField>();
            sim.myMoneyUI = money;
            sim.myMoney = 5000;
            sim.SIM_SHOWMATERIAL = wallMat;
            sim.SIM_HIDEMATERIAL = hide;
            dataManagerUI.SetActive(false);
            var data = dataManager.AddComponent<MODULE_DATA_MANAGER>();
            data.simController = simController;
            data.DATA_LOAD_SELECTOR = sim.DATA_LOAD_SELECTOR;
            data.DATA_SAVE_INPUT = sim.DATA_SAVE_INPUT;
        }
    }
}
