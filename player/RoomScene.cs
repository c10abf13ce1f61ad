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
    /// <summary>
    /// Start clears the engine and registers Build under Name before loading, so every load of this
    /// scene runs Build again and creates all of its objects anew.
    /// </summary>
    public static class RoomScene
    {
        public const string Name = "ERS_SCIFI_ROOM";

        /// <summary>MODULE_GAME.staticCamsOn, the inspector setting, for every build of the scene.</summary>
        public static bool StaticCams;

        /// <summary>Clears the engine, registers this scene's builder and loads it.</summary>
        public static void Start()
        {
            // The builder must be registered before LoadScene asks for it by name.
            Engine.Reset();
            Engine.RegisterScene(Name, Build);
            Engine.LoadScene(Name);
        }

        /// <summary>
        /// The parent is set with worldPositionStays false and position is then applied as
        /// localPosition, so position is relative to the parent, or world position when there is
        /// none; the tag is set only when given.
        /// </summary>
        static GameObject Make(string name, Transform parent = null, Vector3 position = default, string tag = null)
        {
            var g = new GameObject(name);
            if (tag != null) g.tag = tag;
            if (parent != null) g.transform.SetParent(parent, false);
            g.transform.localPosition = position;
            return g;
        }

        /// <summary>
        /// Each material is also registered as a resource under "materials/" plus its name, e.g.
        /// "materials/MAT_WHITE"; Build creates every name only once.
        /// </summary>
        static Material Mat(string name, Color color)
        {
            var m = new Material(name) { color = color };
            Engine.RegisterResource("materials/" + name, m);
            return m;
        }

        // A solid thing: a box collider and a renderer.
        static GameObject Block(string name, Transform parent, Vector3 position, Vector3 scale, Material material, string tag = null)
        {
            // Scale goes on the transform, not on the collider, so the object's scale alone sizes
            // the block.
            GameObject g = Make(name, parent, position, tag);
            g.transform.localScale = scale;
            g.AddComponent<BoxCollider>();
            g.AddComponent<MeshRenderer>().sharedMaterial = material;
            return g;
        }

        // Makes the object's box collider, added where it has none, a trigger of that size.
        static GameObject Trigger(GameObject g, Vector3 size)
        {
            // A block keeps its one collider, now turned into a trigger of the given local size;
            // an object without one gets a new collider.
            var box = g.GetComponent<BoxCollider>() ?? g.AddComponent<BoxCollider>();
            box.isTrigger = true;
            box.size = size;
            return g;
        }

        /// <summary>
        /// Works for both screen texts (TextMeshProUGUI, which the Program's text watch prints) and
        /// 3D texts; the default "" is not printed when first seen.
        /// </summary>
        static T ScreenText<T>(string name, Transform parent, string text = "") where T : TMP_Text
        {
            var t = Make(name, parent).AddComponent<T>();
            t.text = text;
            return t;
        }

        /// <summary>
        /// Options are added in the given order, so an option's index is its place in the list,
        /// starting at 0.
        /// </summary>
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

        /// <summary>
        /// Returns the registered object so a call can be chained, as the "cube" line does.
        /// </summary>
        static GameObject Prefab(string path, GameObject prefab)
        {
            Engine.RegisterResource(path, prefab);
            return prefab;
        }

        /// <summary>
        /// Steps run in order because later wiring needs earlier locals (keypad, light, exit,
        /// countDown); the local helpers Carried, Machine and Special are declared near the end but
        /// C# lets them be called earlier in the method.
        /// </summary>
        static void Build()
        {
            Material white = Mat("MAT_WHITE", Color.white);
            Material grey = Mat("MAT_GREY", new Color(0.5f, 0.5f, 0.5f));
            Material darkGrey = Mat("MAT_DARK_GREY", new Color(0.25f, 0.25f, 0.25f));
            // Alpha 0.2 makes this the see-through material later handed to build mode as
            // SIM_HIDEMATERIAL.
            Material hide = Mat("MAT_HIDE", new Color(1, 1, 1, 0.2f));
            Material wallMat = Mat("MAT_WALL", new Color(0.8f, 0.8f, 0.9f));

            Make("EventSystem").AddComponent<EventSystem>();

            // ---- the player ----
            GameObject player = Make("Player", null, Vector3.zero, "Player");
            // The player body is a 0.8 by 1 by 0.8 box with a rigidbody.
            player.AddComponent<Rigidbody>();
            player.AddComponent<BoxCollider>().size = new Vector3(0.8f, 1f, 0.8f);
            var character = player.AddComponent<CHARACTER_CONTROLLER>();
            // The camera sits at the player's origin as a child and is tagged MainCamera;
            // GAME_CONTROLLER and build mode receive this same camera.
            GameObject playerCamera = Make("PlayerCamera", player.transform, Vector3.zero, "MainCamera");
            var camera = playerCamera.AddComponent<Camera>();
            // Layer 2 is Unity's Ignore Raycast layer, keeping the camera's and hand's own small
            // triggers out of default raycasts.
            playerCamera.layer = 2;
            Trigger(playerCamera, new Vector3(0.2f, 0.2f, 0.2f));
            playerCamera.AddComponent<CAMERA_CONTROLLER>().playerCam = camera;
            // Local to the camera: 0.4 right, 0.3 down and 1 ahead, so the hand follows every
            // camera turn.
            GameObject hand = Make("PLAYER_HAND", playerCamera.transform, new Vector3(0.4f, -0.3f, 1f));
            hand.layer = 2;
            Trigger(hand, new Vector3(0.2f, 0.2f, 0.2f));
            // The same hand object is also handed to the editor and the console below.
            character.playerHand = hand;

            // ---- the room ----
            GameObject room = Make("ROOM", null, Vector3.zero, "ROOM");
            // ROOM_POWER holds the light's object, which starts inactive; its Light component goes
            // to the lockdown effect and to ROOM_ACCESS.
            var roomPower = room.AddComponent<ROOM_POWER>();
            GameObject roomLight = Make("ROOM_LIGHT", room.transform, new Vector3(0, 4, 0));
            var light = roomLight.AddComponent<Light>();
            roomPower.roomLight = roomLight;
            roomLight.SetActive(false);
            // Placed entities go under ROOM_OBJECTS; the ground sits under ROOM_FLOOR and the four
            // walls under ROOM_WALLS.
            Transform objects = Make("ROOM_OBJECTS", room.transform).transform;
            Transform floor = Make("ROOM_FLOOR", room.transform).transform;
            Transform walls = Make("ROOM_WALLS", room.transform).transform;
            // Centre at y -1.01 with height 1 puts the ground's top at y -0.51; the 40 by 40 size
            // matches the square the walls close.
            Block("ROOM_GROUND", floor, new Vector3(0, -1.01f, 0), new Vector3(40, 1, 40), grey, "ROOM_GROUND");
            // walls and ceilings are on layer 2 (Ignore Raycast), as the build mode puts them
            Block("ROOM_CEILING", room.transform, new Vector3(0, 5.5f, 0), new Vector3(40, 1, 40), white, "ROOM_CEILING").layer = 2;
            // Each wall is 40 wide, 6 high and 1 deep, a special object with id and prefab "wall"
            // and original cost 200; unlike Entity it sets no current cost.
            GameObject Wall(string name, Transform parent)
            {
                GameObject wall = Block(name, parent, Vector3.zero, new Vector3(40, 6, 1), wallMat, "ROOM_WALL");
                wall.layer = 2;
                var special = wall.AddComponent<MOD_SPECIAL_OBJECT>();
                special.prefab = "wall";
                special.objectID = "wall";
                special.objectOrigCost = 200;
                wall.AddComponent<SIM_OBJECT_ACCESS>().OBJECT_MESH_A = wall.GetComponent<MeshRenderer>();
                wall.AddComponent<ENTITY_DATA>();
                return wall;
            }
            // The prefab is a live unparented object named "wall" at the origin, registered as
            // "scifi/wall".
            Prefab("scifi/wall", Wall("wall", null));
            for (int i = 0; i < 4; i++)
            {
                GameObject wall = Wall("wall " + (i + 1), walls);
                // Rotating (0, 2, 20) by 90 degrees per step gives (0,2,20), (20,2,0), (0,2,-20)
                // and (-20,2,0); centre height 2 with height 6 spans y -1 to 5, meeting the
                // ceiling, which spans 5 to 6.
                wall.transform.position = Quaternion.Euler(0, 90 * i, 0) * new Vector3(0, 2, 20);
                wall.transform.rotation = Quaternion.Euler(0, 90 * i, 0);
            }

            // pivot is an ordinary crate entity whose transform the LOOKAT block turns toward.
            GameObject pivot = Entity("pivot", objects, new Vector3(0, 0, 2), white, "crate", 100);
            Entity("crate", objects, new Vector3(3, 0, 2), white, "crate", 100);
            // This second "crate" is the unparented prefab at the origin, registered as
            // "scifi/crate"; it is separate from the one placed in the room.
            Prefab("scifi/crate", Entity("crate", null, Vector3.zero, white, "crate", 100));
            // The screen prefab is tagged ROOM_PUZZLES, costs 300, and its text child sits 0.6 in
            // front on the negative z side.
            GameObject screenPrefab = Entity("screen", null, Vector3.zero, darkGrey, "screen", 300, "ROOM_PUZZLES");
            screenPrefab.GetComponent<SIM_OBJECT_ACCESS>().OBJECT_TEXT = Make("screen text", screenPrefab.transform, new Vector3(0, 0, -0.6f)).AddComponent<TextMeshPro>();
            screenPrefab.AddComponent<MOD_POWER>().powerLevel = 1;
            Block("screen panel", screenPrefab.transform, new Vector3(0, 0.75f, 0), new Vector3(0.8f, 0.5f, 0.2f), white);
            Prefab("scifi/screen", screenPrefab);
            // Registered as "cube", without the "scifi/" prefix, and given only a HIGHLIGHT_OBJECT
            // with default settings.
            Prefab("cube", Block("cube", null, Vector3.zero, Vector3.one, white, "OBJECTS")).AddComponent<HIGHLIGHT_OBJECT>();

            // ---- puzzles, on a board 3 units in front of the player ----
            Material red = Mat("MAT_RED", Color.red);
            Material green = Mat("MAT_GREEN", Color.green);
            Material lampMat = Mat("MAT_LIGHT", new Color(1, 1, 0.8f));
            // small, 0.25 by 0.25 by 0.1, sizes every key, button, lever handle and sign on the
            // board.
            Vector3 small = new Vector3(0.25f, 0.25f, 0.1f);
            GameObject keypad = Make("KEYPAD", null, new Vector3(-2.4f, 0, 3));
            var entryCode = keypad.AddComponent<MOD_ENTRY_CODE>();
            entryCode.requiresPower = true;
            entryCode.neutralCodeMAT = grey;
            entryCode.incorrectCodeMAT = red;
            entryCode.correctCodeMAT = green;
            entryCode.btnRight = green;
            entryCode.btnPressed = darkGrey;
            entryCode.btnNotPressed = white;
            // The keypad needs power and gets its own MOD_POWER that already has power.
            keypad.AddComponent<MOD_POWER>().hasPower = true;
            // Each sound is a child object holding an AudioSource; the keypad receives the object,
            // not the source.
            GameObject Sound(string name)
            {
                GameObject g = Make(name, keypad.transform);
                g.AddComponent<AudioSource>();
                return g;
            }
            entryCode.sndButtonPressed = Sound("SND_BUTTON");
            entryCode.sndEntryWrong = Sound("SND_WRONG");
            entryCode.sndEntryCorrect = Sound("SND_CORRECT");
            var digits = new GameObject[10];
            for (int i = 0; i < 10; i++)
            {
                // Keys 1 to 9 form a 3 by 3 grid: column (i-1)%3*0.3 and row 0.9-(i-1)/3*0.3 with
                // integer division, so 5 lands at (0.3, 0.6) and 9 at (0.6, 0.3); 0 sits at (0.3,
                // 0) under 8.
                var position = i == 0 ? new Vector3(0.3f, 0, 0) : new Vector3((i - 1) % 3 * 0.3f, 0.9f - (i - 1) / 3 * 0.3f, 0);
                digits[i] = Block("KEY " + i, keypad.transform, position, small, white);
                var key = digits[i].AddComponent<MOD_ENTRY_CODE_BUTTON>();
                key.codePanel = keypad;
                // Each key sends its digit as a string, "0" to "9".
                key.buttonCode = i.ToString();
            }
            // Each digit key fills its own field here; the same array later fills EXIT_CODE_KEYS,
            // so both scripts share the same key objects.
            entryCode.button0 = digits[0]; entryCode.button1 = digits[1]; entryCode.button2 = digits[2];
            entryCode.button3 = digits[3]; entryCode.button4 = digits[4]; entryCode.button5 = digits[5];
            entryCode.button6 = digits[6]; entryCode.button7 = digits[7]; entryCode.button8 = digits[8];
            entryCode.button9 = digits[9];
            // ENTER sits at (0.6, 0), under 9 and next to 0.
            entryCode.buttonEnter = Block("KEY ENTER", keypad.transform, new Vector3(0.6f, 0, 0), small, white);
            var enter = entryCode.buttonEnter.AddComponent<MOD_ENTRY_ENTER_BUTTON>();
            enter.codePanel = keypad;
            // Four pairs of lights: n from 1 to 4 puts x at 0, 0.2, 0.4 and 0.6; "a" is at y 1.3
            // and "b" 0.15 above; all start grey and inactive.
            GameObject CodeLight(int n, string side)
            {
                GameObject g = Make("CODE_LIGHT " + n + side, keypad.transform, new Vector3((n - 1) * 0.2f, 1.3f + (side == "a" ? 0 : 0.15f), 0));
                g.AddComponent<MeshRenderer>().sharedMaterial = grey;
                g.SetActive(false);
                return g;
            }
            enter.codeLight1a = CodeLight(1, "a"); enter.codeLight1b = CodeLight(1, "b");
            enter.codeLight2a = CodeLight(2, "a"); enter.codeLight2b = CodeLight(2, "b");
            enter.codeLight3a = CodeLight(3, "a"); enter.codeLight3b = CodeLight(3, "b");
            enter.codeLight4a = CodeLight(4, "a"); enter.codeLight4b = CodeLight(4, "b");
            // the number keys reach the keypad from where the player stands in front of the board
            Trigger(keypad, new Vector3(5, 4, 2.8f)).GetComponent<BoxCollider>().center = new Vector3(1.4f, 0, -3);
            // The keypad's large trigger goes on layer 2 like the player's own triggers.
            keypad.layer = 2;
            var codeKeys = keypad.AddComponent<EXIT_CODE_KEYS>();
            codeKeys.codePanel = keypad;
            codeKeys.button0 = digits[0]; codeKeys.button1 = digits[1]; codeKeys.button2 = digits[2];
            codeKeys.button3 = digits[3]; codeKeys.button4 = digits[4]; codeKeys.button5 = digits[5];
            codeKeys.button6 = digits[6]; codeKeys.button7 = digits[7]; codeKeys.button8 = digits[8];
            codeKeys.button9 = digits[9]; codeKeys.buttonEnter = entryCode.buttonEnter;

            // buttons: A runs a console command and raises B, its radio button
            GameObject buttonB = Block("BUTTON B", null, new Vector3(-0.9f, 0.5f, 3), small, white);
            var pressB = buttonB.AddComponent<MOD_PRESS>();
            GameObject buttonA = Block("BUTTON A", null, new Vector3(-1.2f, 0.5f, 3), small, white);
            var pressA = buttonA.AddComponent<MOD_PRESS>();
            // The command is stored as plain console text.
            pressA.ConsoleCommandToRun = "light off";
            pressA.radioButton1 = buttonB;
            foreach (var press in new[] { pressA, pressB })
            {
                // Both buttons share the keypad as buttonMaster, the ROOM object (which holds
                // ROOM_POWER) as roomPower, and press along "z".
                press.buttonMaster = keypad;
                press.roomPower = room;
                press.pressDirection = "z";
            }

            // a switch wired to a lamp in edit mode
            GameObject Interactive(string name, Vector3 position, string type)
            {
                GameObject g = Block(name, null, position, new Vector3(0.3f, 0.3f, 0.3f), white, "OBJECTS");
                g.AddComponent<HIGHLIGHT_OBJECT>().isInteractable = true;
                var interaction = g.AddComponent<SCRIPT_INTERACTION>();
                interaction.property_interactionType = type;
                return g;
            }
            Interactive("SWITCH", new Vector3(1.2f, 0.5f, 3), "INTERACTION_SWITCH").AddComponent<MOD_SWITCH>();
            // LAMP gets no extra script, only the light-coloured material in place of white.
            Interactive("LAMP", new Vector3(1.7f, 0.5f, 3), "INTERACTION_LIGHT").GetComponent<MeshRenderer>().sharedMaterial = lampMat;

            // a lever moved a step by its two handles
            GameObject lever = Make("LEVER", null, new Vector3(2.3f, 0.5f, 3));
            var leverScript = lever.AddComponent<MOD_LEVER>();
            // The handle is a child at the lever's centre; the two pull blocks sit 0.45 above and
            // below it.
            leverScript.leverHandle = Block("LEVER_HANDLE", lever.transform, Vector3.zero, new Vector3(0.1f, 0.4f, 0.1f), darkGrey);
            // Each pull block points back at the LEVER object that holds MOD_LEVER, not at the
            // handle.
            Block("LEVER_UP", lever.transform, new Vector3(0, 0.45f, 0), small, white).AddComponent<MOD_LEVER_PULL_UP>().linkedLever = lever;
            Block("LEVER_DOWN", lever.transform, new Vector3(0, -0.45f, 0), small, white).AddComponent<MOD_LEVER_PULL_DOWN>().linkedLever = lever;

            // looks at pivot
            Block("LOOKAT", null, new Vector3(-2.5f, 1.5f, 1), small, darkGrey).AddComponent<MOD_LOOKAT>().lookAtObject = pivot.transform;

            // sliding doors: the exit, unlocked by the keypad's code, a powered one and the cats' one
            MOD_SLIDING_DOOR SlidingDoor(string name, Vector3 position, bool locked)
            {
                GameObject doors = Make(name, null, position);
                Trigger(doors, new Vector3(4, 3, 4));
                var sliding = doors.AddComponent<MOD_SLIDING_DOOR>();
                sliding.doorsAreLocked = locked;
                sliding.leftDoor = Make(name + " LEFT", doors.transform, new Vector3(-0.75f, 1, 0)).transform;
                sliding.rightDoor = Make(name + " RIGHT", doors.transform, new Vector3(0.75f, 1, 0)).transform;
                return sliding;
            }
            // The exit stands at z 9, locked; MOD_LOCK_IN below receives its object as the door to
            // lock.
            var exit = SlidingDoor("ROOM_DOORS", new Vector3(0, 0, 9), true);
            var extra = SlidingDoor("ROOM_DOORS_EXTRA", new Vector3(6, 0, 12), false);
            // This door needs power, and Machine makes it a powered machine tagged POWER.
            extra.doorsRequirePower = true;
            Machine(extra.gameObject);
            // The cats' doors stand 5 units beyond the cat box along -z and start locked;
            // CAT_IN_A_BOX gets their object.
            var catDoors = SlidingDoor("CAT_DOORS", new Vector3(-10, 0, -15), true);

            // doors of other kinds
            GameObject slideDoor = Block("SLIDE DOOR", null, new Vector3(10, 1, 3), new Vector3(2, 2, 0.2f), darkGrey);
            // The slide door's block collider becomes a 3 by 1 by 10 trigger in local units.
            Trigger(slideDoor, new Vector3(3, 1, 10));
            slideDoor.AddComponent<MOD_OPEN_LR>();
            GameObject hatch = Block("HATCH", null, new Vector3(12, 0.5f, -3), new Vector3(1.5f, 1, 1.5f), darkGrey);
            // The hatch keeps its block collider size and only makes it a trigger.
            hatch.GetComponent<BoxCollider>().isTrigger = true;
            hatch.AddComponent<MOD_OPEN_CLOSE>();
            // The gate has a renderer and OPEN_CLOSE_OBJECT but no collider; the pressure plate
            // links to it.
            GameObject gate = Make("GATE", null, new Vector3(10, 1.5f, -1));
            gate.transform.localScale = new Vector3(2, 2, 0.2f);
            gate.AddComponent<MeshRenderer>().sharedMaterial = darkGrey;
            gate.AddComponent<OPEN_CLOSE_OBJECT>();
            // Centre y -0.45 and height 0.07 span -0.485 to -0.415, just above the ground's top at
            // -0.51.
            GameObject plate = Block("plate", null, new Vector3(10, -0.45f, -3), new Vector3(1.5f, 0.07f, 1.5f), grey);
            // A tall 1 by 20 by 1 trigger column rises over the plate.
            Trigger(plate, new Vector3(1, 20, 1));
            plate.AddComponent<PRESSURE_PLATE>().linkedTo = gate;

            // cats: eight in the box, one outside; each has two colliders, so each counts twice
            GameObject catBox = Make("cat box", null, new Vector3(-10, 0, -10));
            // With the box at (-10, 0, -10), the 4 by 2 by 4 trigger covers x -12 to -8 and z -12
            // to -8.
            Trigger(catBox, new Vector3(4, 2, 4));
            var cats = catBox.AddComponent<CAT_IN_A_BOX>();
            cats.doors = catDoors.gameObject;
            cats.roomClue = Make("CAT CLUE", catBox.transform, new Vector3(0, 2, 0)).AddComponent<TextMeshPro>();
            for (int i = 0; i < 9; i++)
            {
                // Cat 0 stands at (-6, 0, -10), outside the trigger; cats 1 to 8 form two rows of
                // four with x -11.25, -10.5, -9.75, -9 and z -11 or -9.5, all inside it.
                var position = i == 0 ? new Vector3(-6, 0, -10) : new Vector3(-11.25f + (i - 1) % 4 * 0.75f, 0, -11 + (i - 1) / 4 * 1.5f);
                GameObject cat = Carried("catty", position, 0.5f, white);
                // Carried already gave the cat a box collider, so this sphere is its second
                // collider.
                cat.AddComponent<SphereCollider>();
                cat.AddComponent<AudioSource>();
                var meow = cat.AddComponent<CAT_MEOW>();
                // The purr plays from a child's AudioSource, separate from the one on the cat
                // itself.
                meow.CatPurr = Make("purr", cat.transform).AddComponent<AudioSource>();
            }

            // counters and calls
            GameObject scoreZone = Make("score zone", null, new Vector3(10, 0, -8));
            Trigger(scoreZone, new Vector3(1.5f, 1.5f, 1.5f));
            var increment = scoreZone.AddComponent<MOD_INCREMENT>();
            // SCORE floats 2 above the zone and starts at "0".
            increment.displayText3D = Make("SCORE", scoreZone.transform, new Vector3(0, 2, 0)).AddComponent<TextMeshPro>();
            increment.displayText3D.text = "0";
            // SCORE RESET targets the score text, and its functionCaller points back at SCORE
            // CALLER.
            var resetScore = Make("SCORE RESET", scoreZone.transform).AddComponent<FUNCTION_RESET_SCORE>();
            resetScore.targetText = increment.displayText3D;
            GameObject scoreCaller = Make("SCORE CALLER", scoreZone.transform);
            scoreCaller.AddComponent<FUNCTION_CALL_RESETSCORE>().targetObject = resetScore.gameObject;
            resetScore.functionCaller = scoreCaller;
            // CALLER names its target script and method as strings, "FUNCTION_CALL_RESETSCORE" and
            // "FunctionToCall" on SCORE CALLER, which in turn targets SCORE RESET.
            var call = Make("CALLER", scoreZone.transform).AddComponent<FUNCTION_CALL>();
            call.targetObject = scoreCaller;
            call.targetScript = "FUNCTION_CALL_RESETSCORE";
            call.functionToCall = "FunctionToCall";
            // The bottle count text is a separate unparented object half a unit above STATS.
            Make("STATS", null, new Vector3(12, 2, -10)).AddComponent<stats>().plasticbottles = Make("BOTTLES", null, new Vector3(12, 2.5f, -10)).AddComponent<TextMeshPro>();

            // motion
            GameObject portal = Block("portal 1", null, new Vector3(14, 0.5f, 0), Vector3.one, darkGrey);
            portal.AddComponent<MOD_PORTAL>();
            Machine(portal);
            Make("portal 2", null, new Vector3(14, 0.5f, 8));
            GameObject motor = Block("MOTOR", null, new Vector3(15, 1, -15), new Vector3(0.5f, 0.5f, 0.5f), darkGrey);
            // The motor's collider is a trigger and it carries a rigidbody; motorSpeed is 0.05.
            motor.GetComponent<BoxCollider>().isTrigger = true;
            motor.AddComponent<Rigidbody>();
            motor.AddComponent<MOD_MOTOR>().motorSpeed = 0.05f;
            // The spinner starts rotating, on the Y axis.
            var spinner = Block("SPINNER", null, new Vector3(16, 1, -8), new Vector3(0.5f, 0.5f, 0.5f), white).AddComponent<MOD_ROTATE>();
            spinner.isRotating = true;
            spinner.isRotatingOnY = true;

            // touch effects
            GameObject lockdown = Make("LOCKDOWN", null, new Vector3(-14, 0.5f, -2));
            Trigger(lockdown, new Vector3(1.5f, 1.5f, 1.5f));
            var lockdownScript = lockdown.AddComponent<MOD_LOCKDOWN>();
            // Lockdown gets the room light's Light component and an orange target colour (255,
            // 128, 0).
            lockdownScript.targetLight = light;
            lockdownScript.targetColor = new Color32(255, 128, 0, 255);
            // MAT_GOLD is created and registered here, only for MIDAS to paint with.
            Block("MIDAS", null, new Vector3(-14, 0.5f, 2), Vector3.one, darkGrey).AddComponent<MOD_MIDAS_TOUCH>().matToPaint = Mat("MAT_GOLD", new Color(1, 0.84f, 0));
            GameObject cull = Make("CULL", null, new Vector3(-16, 0.5f, -14));
            Trigger(cull, new Vector3(1.5f, 1.5f, 1.5f));
            // CULL is a 1.5 cube trigger with CULL_EM and nothing else.
            cull.AddComponent<CULL_EM>();
            Carried("airball", new Vector3(-16, 0.5f, -6), 0.3f, white).AddComponent<BULLET_AIRBALL>();
            Block("junk", null, new Vector3(-16, 0.5f, -8), new Vector3(0.5f, 0.5f, 0.5f), grey).AddComponent<DESTROY>();
            // ---- travel and the rest ----
            GameObject computer = Block("MAINTENANCE COMPUTER", null, new Vector3(-5, 0.5f, -2), Vector3.one, darkGrey);
            Trigger(computer, new Vector3(3, 2, 3));
            Machine(computer).hasPower = true;
            var maintenance = computer.AddComponent<ACCESS_MAINTENANCE_COMPUTER>();
            maintenance.MAINTENANCE_COMPUTER_ON_MAT = green;
            maintenance.MAINTENANCE_COMPUTER_OFF_MAT = darkGrey;
            // The display and its text are children above the computer; the display starts
            // inactive.
            maintenance.MAINTENANCE_COMPUTER_DISPLAY = Make("MAINTENANCE DISPLAY", computer.transform, new Vector3(0, 1, 0));
            maintenance.MAINTENANCE_COMPUTER_DISPLAY_TEXT = Make("MAINTENANCE TEXT", maintenance.MAINTENANCE_COMPUTER_DISPLAY.transform).AddComponent<TextMeshPro>();
            maintenance.MAINTENANCE_COMPUTER_DISPLAY.SetActive(false);
            maintenance.SCREEN_WHITE = white;
            // One material per screen state: black, empty room, and rooms A to E, each registered
            // under its own name.
            maintenance.SCREEN_BLACK = Mat("SCREEN_BLACK", Color.black);
            maintenance.SCREEN_EMPTY_ROOM = Mat("SCREEN_EMPTY_ROOM", new Color(0.2f, 0.2f, 0.3f));
            maintenance.SCREEN_ROOM_A = Mat("SCREEN_ROOM_A", new Color(0.9f, 0.6f, 0.2f));
            maintenance.SCREEN_ROOM_B = Mat("SCREEN_ROOM_B", new Color(0.2f, 0.6f, 0.9f));
            maintenance.SCREEN_ROOM_C = Mat("SCREEN_ROOM_C", new Color(0.6f, 0.9f, 0.2f));
            maintenance.SCREEN_ROOM_D = Mat("SCREEN_ROOM_D", new Color(0.9f, 0.2f, 0.6f));
            maintenance.SCREEN_ROOM_E = Mat("SCREEN_ROOM_E", new Color(0.6f, 0.2f, 0.9f));
            // Panels stand 2 up at z -4 with a white renderer and no collider.
            GameObject Panel(string name, float x)
            {
                GameObject g = Make(name, null, new Vector3(x, 2, -4));
                g.AddComponent<MeshRenderer>().sharedMaterial = white;
                return g;
            }
            // Returns only the text; the display object is its parent, which the next lines fetch
            // through transform.parent, and it starts inactive.
            TextMeshPro ScreenDisplay(GameObject screen)
            {
                GameObject display = Make(screen.name + "_DISPLAY", screen.transform, new Vector3(0, 0, -0.1f));
                var text = Make(screen.name + "_DISPLAY_TEXT", display.transform).AddComponent<TextMeshPro>();
                display.SetActive(false);
                return text;
            }
            // Each access zone is a 2 by 2 by 2 trigger holding ROOM_ACCESS_ZONE.
            GameObject Zone(string name, Vector3 position)
            {
                GameObject zone = Make(name, null, position);
                Trigger(zone, new Vector3(2, 2, 2));
                zone.AddComponent<ROOM_ACCESS_ZONE>();
                return zone;
            }
            maintenance.ERS1_SCREENA = Panel("ERS1_SCREENA", -7);
            maintenance.ERS1_SCREENB = Panel("ERS1_SCREENB", -6);
            maintenance.ERS1_SCREENB_DISPLAY_TEXT = ScreenDisplay(maintenance.ERS1_SCREENB);
            maintenance.ERS1_SCREENB_DISPLAY = maintenance.ERS1_SCREENB_DISPLAY_TEXT.transform.parent.gameObject;
            maintenance.ERS2_SCREENA = Panel("ERS2_SCREENA", -4);
            maintenance.ERS2_SCREENB = Panel("ERS2_SCREENB", -3);
            maintenance.ERS2_SCREENB_DISPLAY_TEXT = ScreenDisplay(maintenance.ERS2_SCREENB);
            maintenance.ERS2_SCREENB_DISPLAY = maintenance.ERS2_SCREENB_DISPLAY_TEXT.transform.parent.gameObject;
            // The two access zones are 4 apart along z at x -9.
            maintenance.ERS1_ACCESS_ZONE = Zone("ERS1 ZONE", new Vector3(-9, 0, 2));
            maintenance.ERS2_ACCESS_ZONE = Zone("ERS2 ZONE", new Vector3(-9, 0, -2));

            // The door's destination is the name "Suite".
            Block("SUITE DOOR", null, new Vector3(4, 1, -8), new Vector3(2, 3, 0.2f), darkGrey).AddComponent<ENTER_DOOR>().leadsTo = "Suite";
            Block("EXIT PORTAL", null, new Vector3(8, 0.5f, -12), Vector3.one, darkGrey).AddComponent<EXIT_GAME_PORTAL>();
            GameObject escape = Make("ESCAPE ZONE", null, new Vector3(0, 0, 14));
            Trigger(escape, new Vector3(4, 3, 2));
            var escapeBanner = escape.AddComponent<ESCAPE_EM>();
            var demo = Make("DEMO RESET").AddComponent<ERS_SCIFI_DEMO>();
            // The demo reset gets the player object and an empty SPAWN object at the origin as its
            // reset point.
            demo.charController = player;
            demo.resetDemo = Make("SPAWN").transform;
            // The image location is a file path beside the program's base directory.
            Block("WEB IMAGE", null, new Vector3(2.5f, 1.5f, 3), new Vector3(0.8f, 0.4f, 0.1f), white).AddComponent<MOD_RENDER_URL_IMAGE>().url =
                System.IO.Path.Combine(System.AppContext.BaseDirectory, "placeholder.png");

            Block("HOVER SIGN", null, new Vector3(0.8f, 1.2f, 3), small, lampMat).AddComponent<MOD_HOVER_MESSAGE>().hoverMessage = "PRESS E TO PICK THINGS UP";

            GameObject countDown = Make("count down", null, new Vector3(0, 3, 12));
            // The countdown text is a child of count down; MOD_LOCK_IN later receives this object
            // as the countdown to start.
            var countdown = countDown.AddComponent<MOD_COUNTDOWN>();
            countdown.countDownDisplay = Make("countDownDisplay", countDown.transform).AddComponent<TextMeshPro>();
            countDown.AddComponent<FUNCTION_START_COUNTDOWN>();
            // COUNTDOWN CALLER is a separate object one unit to the side, not a child of count
            // down.
            Make("COUNTDOWN CALLER", null, new Vector3(1, 3, 12)).AddComponent<FUNCTION_CALL_COUNTDOWN>();

            // ---- power: a socket for a cell of its level, a fuse box, powered machines ----
            GameObject Special(GameObject g, string id, string prefab = null)
            {
                var special = g.AddComponent<MOD_SPECIAL_OBJECT>();
                special.objectID = id;
                special.prefab = prefab ?? id;
                return g;
            }
            // Like Entity but without reset, special-object, sim and entity data parts, and tagged
            // OBJECTS unless told otherwise.
            GameObject Carried(string name, Vector3 position, float size, Material material, string tag = "OBJECTS")
            {
                GameObject g = Block(name, null, position, new Vector3(size, size, size), material, tag);
                g.AddComponent<Rigidbody>();
                var h = g.AddComponent<HIGHLIGHT_OBJECT>();
                h.isGrabbable = true;
                h.isInteractable = true;
                return g;
            }
            // Replaces any earlier tag with POWER and marks the machine as connected to a power
            // source; callers set hasPower or other fields on the returned MOD_POWER.
            MOD_POWER Machine(GameObject g)
            {
                g.tag = "POWER";
                var power = g.AddComponent<MOD_POWER>();
                power.connectedToPowerSource = true;
                return power;
            }
            GameObject socket = Special(Block("socket", null, new Vector3(-6, 0.5f, 6), new Vector3(0.5f, 0.5f, 0.5f), darkGrey), "power");
            // The socket has power level 2 and MOD_ROOM_POWER.
            socket.AddComponent<MOD_POWER>().powerLevel = 2;
            socket.AddComponent<MOD_ROOM_POWER>();
            // The green cell named ROOM_POWER has level 2, the same as the socket.
            Special(Carried("ROOM_POWER", new Vector3(-6, 0.5f, 4.5f), 0.4f, green), "power").AddComponent<MOD_POWER>().powerLevel = 2;
            // The weak cell's object is tagged Untagged while its special component records
            // "OBJECTS" as objectTag; its level is 1.
            GameObject weakCell = Special(Carried("weak cell", new Vector3(-7.5f, 0.5f, 4.5f), 0.4f, red, "Untagged"), "power");
            weakCell.AddComponent<MOD_POWER>().powerLevel = 1;
            weakCell.GetComponent<MOD_SPECIAL_OBJECT>().objectTag = "OBJECTS";
            // One box whose slots A, B and C report to the PUZZLE_FUSES found by the box's name.
            GameObject fuseBox = Make("FUSE_BOX_A", null, new Vector3(-10, 0.5f, 6));
            // fuseSlotA holds PUZZLE_FUSES on its own object, away from the box.
            Make("fuseSlotA", null, new Vector3(-11, 2, 7)).AddComponent<PUZZLE_FUSES>();
            foreach (string letter in new[] { "A", "B", "C" })
            {
                // A, B and C give 0, 1 and 2, so slots sit at world x -10, -11 and -12 (y 0.5, z
                // 6), and each fuse starts at its slot's position inside its trigger.
                int i = letter[0] - 'A';
                GameObject slot = Make("slot " + letter.ToLower(), fuseBox.transform, new Vector3(-i, 0, 0));
                Trigger(slot, new Vector3(0.6f, 0.6f, 0.6f));
                slot.AddComponent<MOD_FUSE_SLOT>().whichFuse = letter;
                // Fuses use objectID "fuse" and prefab "power fuse", with a MOD_POWER left at its
                // defaults.
                Special(Carried("fuse " + letter.ToLower(), new Vector3(-10 - i, 0.5f, 6), 0.3f, lampMat), "fuse", "power fuse").AddComponent<MOD_POWER>();
            }
            GameObject lockIn = Make("LOCK_IN", null, new Vector3(-14, 0.5f, 6));
            Trigger(lockIn, new Vector3(1.5f, 1.5f, 1.5f));
            var lockInScript = lockIn.AddComponent<MOD_LOCK_IN>();
            // The lock-in zone gets the exit doors' object and the countdown object.
            lockInScript.doorToLock = exit.gameObject;
            lockInScript.countDownToStart = countDown;
            lockInScript.roomDisplayText = Make("ROOM DISPLAY", lockIn.transform, new Vector3(0, 2, 0)).AddComponent<TextMeshPro>();
            // The display text is set here, so its text is not empty from the start.
            lockInScript.roomDisplayText.text = "ESCAPE BEFORE THE TIME RUNS OUT";
            GameObject machine = Block("MACHINE", null, new Vector3(6, 0.5f, 6), Vector3.one, darkGrey);
            var machinePower = Machine(machine);
            var rotor = Block("MACHINE ROTOR", machine.transform, new Vector3(0, 1, 0), new Vector3(0.8f, 0.1f, 0.1f), white).AddComponent<Turn_Move>();
            rotor.turnAmount = 5;
            // The rotor starts disabled and is handed to the machine's MOD_POWER as
            // objectComponent, as is the inactive light.
            rotor.enabled = false;
            machinePower.objectComponent = rotor;
            machinePower.objectLight = Make("MACHINE LIGHT", machine.transform, new Vector3(0, 1.5f, 0));
            machinePower.objectLight.SetActive(false);

            // ---- the controllers ----
            GameObject gameController = Make("GameController");
            GameObject roomController = Make("RoomController");
            GameObject core = Make("CORE_CONSOLE");
            GameObject ui = Make("UI");
            GameObject simController = Make("SimController");
            GameObject dataManager = Make("DataManager");
            GameObject simCamController = Make("SimCamController", null, new Vector3(0, 0, 0));

            // Two physic materials, created only to be handed to CORE_MATERIALS.
            var physicBouncy = new PhysicMaterial("bouncy");
            var physicSlippy = new PhysicMaterial("slippy");
            var materials = gameController.AddComponent<CORE_MATERIALS>();
            materials.mattWhite = white;
            materials.mattGrey = grey;
            materials.mattDarkGrey = darkGrey;
            materials.physicMat_Bouncy = physicBouncy;
            materials.physicMat_Slippy = physicSlippy;
            gameController.AddComponent<GAME_CONTROLLER>().playerCam = camera;
            // staticCamsOn is copied from StaticCams on every build.
            gameController.AddComponent<MODULE_GAME>().staticCamsOn = StaticCams;
            gameController.AddComponent<PLAYER_CONTROLLER>();
            gameController.AddComponent<SYS_SET_QUALITYLEVEL>();

            // UI texts
            var messageInfo = ScreenText<TextMeshProUGUI>("MESSAGE_INFO", ui.transform);
            // The same MESSAGE_INFO text goes to the escape banner and to UI_CONTROLLER.
            escapeBanner.messageInfo = messageInfo;
            // EDIT_MODE starts as "PLAY MODE" and is shared by SETUP_UI, the editor and the
            // console.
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
            // DATA_MANAGER_UI is made here, wired into the editor and build mode, and deactivated
            // only after that wiring.
            GameObject dataManagerUI = Make("DATA_MANAGER_UI", ui.transform);
            var editor = gameController.AddComponent<MODULE_EDITOR>();
            editor.roomController = roomController;
            editor.playerHand = hand;
            editor.DEBUG_EDIT_MODE = editMode;
            editor.editorGrid = grid;
            editor.DATA_MANAGER_UI = dataManagerUI;
            var tools = gameController.AddComponent<TOOL_CONTROLLER>();
            tools.activeToolText = toolText;
            // All three tools are children of the hand, so they move with it.
            tools.toolPaintGun = Make("TOOL_PAINTGUN", hand.transform);
            tools.toolPaintGun.AddComponent<TOOL_PAINTGUN>();
            tools.toolRayGun = Make("TOOL_RAYGUN", hand.transform);
            tools.toolRayGun.AddComponent<TOOL_RAYGUN>();
            // The ray gun's line renderer starts disabled, and raygun_End is the ray gun's own
            // transform.
            tools.toolRayGun.AddComponent<LineRenderer>().enabled = false;
            var rayGun = tools.toolRayGun.AddComponent<RAYGUN_FIRE>();
            rayGun.gameController = gameController;
            rayGun.raygun_End = tools.toolRayGun.transform;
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
            // ROOM_ACCESS gets the keypad, the room light's Light component and the ROOM object.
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
            // The console panel, marker and entry all start inactive.
            coreAccess.CONSOLE_PANEL = Make("CONSOLE_PANEL", core.transform);
            coreAccess.CONSOLE_PANEL.SetActive(false);
            coreAccess.CONSOLE_MARKER = ScreenText<TextMeshProUGUI>("CONSOLE_MARKER", core.transform, ">");
            coreAccess.CONSOLE_MARKER.gameObject.SetActive(false);
            coreAccess.CONSOLE_ENTRY = ScreenText<TextMeshProUGUI>("CONSOLE_ENTRY", core.transform);
            coreAccess.CONSOLE_ENTRY.gameObject.SetActive(false);
            coreAccess.CORE_DEBUG_LAST_MESSAGE = lastMessage;
            core.AddComponent<CORE_DEBUG>();
            var console = core.AddComponent<CORE_CONSOLE>();
            console.DEBUG_EDIT_MODE = editMode;
            console.playerHand = hand;
            // The command texts are children of the inactive console panel.
            console.command = ScreenText<TextMeshProUGUI>("CONSOLE_COMMAND", coreAccess.CONSOLE_PANEL.transform);
            console.commandentry = ScreenText<TextMeshProUGUI>("CONSOLE_COMMAND_ENTRY", coreAccess.CONSOLE_PANEL.transform);
            console.rC = roomController;
            console.gC = gameController;
            console.CORE = core;
            console.escapeSkin = new GUISkin();

            // build mode
            var sim = simController.AddComponent<SIM_CONTROLLER>();
            // SimCam sits 20 up and is pitched 90 degrees to look straight down; it is also tagged
            // MainCamera but its camera starts disabled.
            var simCamObject = Make("SimCam", simCamController.transform, new Vector3(0, 20, 0), "MainCamera");
            simCamObject.transform.rotation = Quaternion.Euler(90, 0, 0);
            var simCam = simCamObject.AddComponent<Camera>();
            simCam.enabled = false;
            var simCamScript = simCamObject.AddComponent<SIM_CAM>();
            simCamScript.simController = simController;
            simCamScript.simCam = simCam;
            simCamController.AddComponent<SIM_CAM_CONTROLLER>();
            GameObject enterRoom = Make("ENTER_ROOM", null, new Vector3(0, 0, -6));
            Trigger(enterRoom, new Vector3(3, 2, 2));
            // The room entry trigger lies 6 units behind the origin and receives the sim camera
            // controller.
            enterRoom.AddComponent<ENTER_ROOM>().SIMCAM = simCamController;

            // static cameras, one on each wall, for MODULE_GAME.staticCamsOn
            var statics = Make("StaticCamController").AddComponent<STATIC_CAM_CONTROLLER>();
            // Each static camera stands 19 from the centre and 4 up, aimed at the origin, with its
            // object inactive.
            Camera StaticCam(string side, Vector3 position)
            {
                GameObject g = Make("STATIC_CAM_" + side, null, position);
                g.transform.LookAt(Vector3.zero);
                var c = g.AddComponent<Camera>();
                g.SetActive(false);
                return c;
            }
            statics.northCam = StaticCam("N", new Vector3(0, 4, 19));
            statics.eastCam = StaticCam("E", new Vector3(19, 4, 0));
            statics.southCam = StaticCam("S", new Vector3(0, 4, -19));
            statics.westCam = StaticCam("W", new Vector3(-19, 4, 0));
            // Room cameras stand 18 out and aim at the origin; only the Camera component is
            // disabled, the object stays active.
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
            // Material options list MAT_WHITE, MAT_GREY, MAT_DARK_GREY and MAT_WALL, in that
            // order.
            sim.SIM_UI_CORE_MATERIAL = Dropdown("SIM_UI_CORE_MATERIAL", selection, "MAT_WHITE", "MAT_GREY", "MAT_DARK_GREY", "MAT_WALL").gameObject;
            sim.SIM_UI_CORE_TEXT = Make("SIM_UI_CORE_TEXT", selection);
            sim.SIM_UI_CORE_TEXT.AddComponent<TMP_InputField>();
            sim.SIM_UI_OBJECT_NAME_FIELD = Make("SIM_UI_OBJECT_NAME_FIELD", selection);
            sim.SIM_UI_OBJECT_NAME_FIELD.AddComponent<TMP_InputField>();
            sim.SIM_UI_OBJECT_TAG_FIELD = Dropdown("SIM_UI_OBJECT_TAG_FIELD", selection, "OBJECTS", "ROOM_PUZZLES", "POWER", "Untagged").gameObject;
            sim.SIM_UI_OBJECT_VALUE = ScreenText<TextMeshProUGUI>("SIM_UI_OBJECT_VALUE", selection, "VALUE: $0");
            sim.SIM_UI_SELL_BUTTON = Make("SIM_UI_SELL_BUTTON", selection);
            // Build choices are crate, screen and wall, matching the "scifi/" prefabs registered
            // above.
            sim.SIM_MODE_BUILD_SELECTOR = Dropdown("SIM_MODE_BUILD_SELECTOR", simUI, "crate", "screen", "wall").gameObject;
            sim.SIM_MODE_BUILD_CUBE = Make("SIM_MODE_BUILD_CUBE");
            sim.SIM_MODE_BUILD_CUBE.SetActive(false);
            sim.DATA_MANAGER_UI = dataManagerUI;
            // The load list starts with no options.
            sim.DATA_LOAD_SELECTOR = Dropdown("DATA_LOAD_SELECTOR", dataManagerUI.transform);
            sim.DATA_SAVE_INPUT = Make("DATA_SAVE_INPUT", dataManagerUI.transform).AddComponent<TMP_InputField>();
            sim.myMoneyUI = money;
            // Build mode starts with 5000 money; the MONEY text is its display.
            sim.myMoney = 5000;
            sim.SIM_SHOWMATERIAL = wallMat;
            sim.SIM_HIDEMATERIAL = hide;
            // Deactivated after every child is made and handed out.
            dataManagerUI.SetActive(false);
            var data = dataManager.AddComponent<MODULE_DATA_MANAGER>();
            data.simController = simController;
            // The data manager shares the same load selector and save input objects as build mode.
            data.DATA_LOAD_SELECTOR = sim.DATA_LOAD_SELECTOR;
            data.DATA_SAVE_INPUT = sim.DATA_SAVE_INPUT;
        }
    }
}
