/*
 * Drives build mode and the save and load cycle of rooms through scripted input, then checks the
 * scene, the relay fields and the UI text that result. Each test passes Run a series of command
 * strings, and their order is the order of events: presses, holds and releases, clicks, waits,
 * mouse moves, drags and drops, field values written as name|value, and UI calls written as
 * object|Class.METHOD. Console feeds typed commands to the game, PointAt and ClickOn aim at a
 * named object, and Find, Get and Text read the scene back. Every save goes through the Save
 * helper, which wraps the two data manager calls in a pair of F9 presses.
 */
using System.IO;
using TMPro;
using UnityEngine;
using Xunit;

/// <summary>Build mode and saved rooms: jobs J7 to J12.</summary>
public class BuildModeTests : GameTest
{
    static string Money { get { return Text("MONEY"); } }

    [Fact]
    public void J7_TabSwitchesToTheSimCameraAndHidesWallsAndCeilingAndBack()
    {
        Run("press Tab");
        Assert.True(Get<Camera>("SimCam").enabled);
        Assert.False(Get<Camera>("PlayerCamera").enabled);
        // In sim mode the walls share MAT_HIDE; on leaving they expect "MAT_WALL (Instance)", the
        // name the stub Renderer gives the private copy it makes when material is first read, so
        // the game must restore the wall through material and not through sharedMaterial.
        Assert.Equal("MAT_HIDE", Get<Renderer>("wall 1").sharedMaterial.name);
        Assert.False(Get<MeshRenderer>("ROOM_CEILING").enabled);
        Assert.True(Find("SIM_MODE_UI").activeSelf);

        Run("press Tab");
        Assert.False(Get<Camera>("SimCam").enabled);
        Assert.True(Get<Camera>("PlayerCamera").enabled);
        Assert.Equal("MAT_WALL (Instance)", Get<Renderer>("wall 1").sharedMaterial.name);
        Assert.True(Get<MeshRenderer>("ROOM_CEILING").enabled);
        Assert.False(Find("SIM_MODE_UI").activeSelf);

        // Leaving through the EXIT_SIM_MODE button must clear the relay flag just as a second Tab
        // does.
        Run("press Tab", "ui GameController|MODULE_EDITOR.EXIT_SIM_MODE");
        Assert.False(SIM_CONTROLLER.SIM_MODE_ON_RELAY);
        // F3 must enable only the third room camera, turning off the first one and the player
        // camera.
        Run("press F3");
        Assert.True(Get<Camera>("ROOM_CAM3").enabled);
        Assert.False(Get<Camera>("ROOM_CAM1").enabled);
        Assert.False(Get<Camera>("PlayerCamera").enabled);
    }

    [Fact]
    public void J8_AClickSelectsAnObjectThatKeysLiftMoveScaleAndTurn()
    {
        Run("press Tab");
        // One click fills the value panel, the message line and the name field, and moves the
        // build cube onto the selected object.
        ClickOn("pivot");
        Assert.Equal("VALUE: $100", Text("SIM_UI_OBJECT_VALUE"));
        Assert.Equal("pivot - $50", Text("LAST_MESSAGE"));
        Assert.Equal("pivot", Get<TMP_InputField>("SIM_UI_OBJECT_NAME_FIELD").text);
        Transform pivot = Find("pivot").transform;
        Assert.Equal(pivot.position, Find("SIM_MODE_BUILD_CUBE").transform.position);

        Run("press UpArrow", "press UpArrow", "press DownArrow", "press LeftArrow");
        // From y 0, where the next test shows the pivot stands, two UpArrow presses and one
        // DownArrow press give one net step, so y 0.25 means a quarter unit per step.
        Assert.Equal(new Vector3(0, 0.25f, 3), pivot.position);
        Run("press R", "press R", "press F");
        // The crate in J12 reaches 1.1 after one R, so R adds 0.1 and F takes 0.1 away: 1 + 0.1 +
        // 0.1 − 0.1 = 1.1.
        Assert.Equal(1.1f, pivot.localScale.x, 4);
        Run("press Z", "press X", "press X");
        // From an unturned pivot, Z adds 45° of yaw and X takes 45° away, so 45 − 90 = −45, which
        // reads as 315; with Shift held Z adds only 15°, so −30 reads as 330.
        Assert.Equal(315f, pivot.eulerAngles.y, 2);
        Run("hold LeftShift", "press Z", "release LeftShift");
        Assert.Equal(330f, pivot.eulerAngles.y, 2);
        Run("press G");
        // G leaves only vertical movement free, freezing all rotation and the two horizontal axes.
        Assert.Equal(RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ, Get<Rigidbody>("pivot").constraints);

        PointAt("pivot");
        Run("drag", "wait 10", "mouse 1240 820", "wait 1", "drop");
        Ray ray = Get<Camera>("SimCam").ScreenPointToRay(new Vector3(1240, 820, 0));
        // The expected drop point is where the SimCam ray through screen point (1240, 820) meets
        // the ground plane y = 0; the pivot takes that x and z but keeps its lifted height of
        // 0.25.
        new Plane(Vector3.up, Vector3.zero).Raycast(ray, out float distance);
        Assert.Equal(ray.GetPoint(distance).x, pivot.position.x, 3);
        Assert.Equal(ray.GetPoint(distance).z, pivot.position.z, 3);
        Assert.Equal(0.25f, pivot.position.y, 3);

        Run("hold Q", "wait 4", "release Q");
        // Holding Q turns the camera controller and holding S widens the field of view; both
        // results depend on the number of waited frames.
        Assert.Equal(350f, Find("SimCamController").transform.eulerAngles.y, 2);
        Run("hold S", "wait 2", "release S");
        Assert.Equal(72f, Get<Camera>("SimCam").fieldOfView);

        Run("press Tab");
        // The console runs with sim mode off; after the crate is parented under ROOM_WALLS, a
        // click must still select the crate itself and not its new parent.
        Console("crate", "attach to", "ROOM_WALLS", "crate", "relocate", "5", "0", "5");
        Run("press Tab");
        ClickOn("crate");
        Assert.Same(Find("crate"), SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY);
    }

    [Fact]
    public void AClickOnNothingSelectableClearsTheSelection()
    {
        Run("press Tab");
        ClickOn("pivot");
        // KEY 5 cannot be selected, so clicking it clears the selection, and the following UpArrow
        // must leave the pivot at y 0.
        ClickOn("KEY 5");
        Assert.Null(SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY);
        Run("press UpArrow");
        Assert.Equal(0f, Find("pivot").transform.position.y);
    }

    [Fact]
    public void J9_ARightClickBuildsTheListsPrefabAboveAnObjectAndDeleteSellsIt()
    {
        Run("press Tab");
        PointAt("pivot");
        // "click 1" builds the prefab chosen in the list; the build lands one unit above the
        // pointed-at pivot at (0, 1, 2) and adds one to the core object counter.
        Run("click 1");
        Assert.Equal("scifi/crate", Text("LAST_MESSAGE"));
        Assert.Equal(1, ROOM_CONTROLLER.coreObjectCounter_RELAY);
        GameObject built = Get<MODULE_DATA_MANAGER>("DataManager").builtObject;
        Assert.Equal("crate", built.name);
        Assert.Equal(new Vector3(0, 1, 2), built.transform.position);

        PointAt(built);
        // Deleting the built crate sells it, raising the money to $5050 and destroying only the
        // crate; Assert.False on it relies on Unity's rule that a destroyed object compares as
        // false.
        Run("click", "press Delete");
        Assert.Equal("$5050", Money);
        Assert.False(built);
        Assert.NotNull(Find("pivot"));
        Assert.Equal("VALUE: $0", Text("SIM_UI_OBJECT_VALUE"));

        // The BUILD_OBJECT button, with list entry 1 chosen, builds the screen at (0, 1, 0).
        Run("field SIM_MODE_BUILD_SELECTOR|1", "ui SimController|SIM_CONTROLLER.BUILD_OBJECT");
        Assert.Equal(new Vector3(0, 1, 0), Find("screen").transform.position);

        var list = Get<TMP_Dropdown>("SIM_MODE_BUILD_SELECTOR");
        list.options.Add(new TMP_Dropdown.OptionData("lamp post"));
        // The appended entry is the last option and names no prefab, so the build must fail with
        // the message and throw no exception.
        Run("field SIM_MODE_BUILD_SELECTOR|" + (list.options.Count - 1));
        PointAt("pivot");
        Run("click 1");
        Assert.Contains("BUILD OBJECT: FAILED, NO SUCH OBJECT!", Output);
        Assert.DoesNotContain("Exception", Output);
    }

    [Fact]
    public void DeleteSellsTheGroupOfAChildAndRefusesWhatIsNotForSale()
    {
        Run("press Tab", "field SIM_MODE_BUILD_SELECTOR|1");
        PointAt("crate");
        Run("click 1");
        PointAt("screen panel");
        // Delete aimed at "screen panel", a child, sells the whole built screen group: money
        // reaches $5150 and "screen" is gone.
        Run("press Delete");
        Assert.Equal("$5150", Money);
        Assert.Null(Find("screen"));

        PointAt("KEY 5");
        // KEY 5 is not for sale, so the refusal message appears and the money does not change.
        Run("press Delete");
        Assert.Equal("Can't sell that!", Text("LAST_MESSAGE"));
        Assert.Equal("$5150", Money);

        ClickOn("LAMP");
        // Once LAMP, which was never built, is parented under the crate, Delete must keep both
        // objects and leave the money as it was.
        Console("LAMP", "attach to", "crate");
        Run("press Delete");
        Assert.Equal("$5150", Money);
        Assert.NotNull(Find("crate"));
        Assert.DoesNotContain("Exception", Output);
    }

    [Fact]
    public void J10_ThePanelRenamesRetagsRetextsAndRepaintsTheSelection()
    {
        Run("press Tab", "field SIM_MODE_BUILD_SELECTOR|1");
        ClickOn("pivot");
        // The material picker appears for the pivot and the text field stays hidden, since the
        // pivot has no text child.
        Assert.True(Find("SIM_UI_CORE_MATERIAL").activeSelf);
        Assert.False(Find("SIM_UI_CORE_TEXT").activeSelf);
        // The name "none" is refused, so the pivot keeps its name; the rename to "box" that
        // follows does succeed.
        Run("field SIM_UI_OBJECT_NAME_FIELD|none", "ui SimController|SIM_CONTROLLER.SIM_RENAME_OBJECT");
        Assert.NotNull(Find("pivot"));
        Run("field SIM_UI_OBJECT_NAME_FIELD|box", "ui SimController|SIM_CONTROLLER.SIM_RENAME_OBJECT");
        Run("field SIM_UI_OBJECT_TAG_FIELD|2", "ui SimController|SIM_CONTROLLER.SIM_CHANGE_OBJECT_TAG");
        // Tag entry 2 gives POWER and material entry 1 gives MAT_GREY, both applied to the renamed
        // box.
        Run("field SIM_UI_CORE_MATERIAL|1", "ui SimController|SIM_CONTROLLER.SIM_CHANGE_MATERIAL");
        GameObject box = Find("box");
        Assert.Equal("POWER", box.tag);
        Assert.Equal("MAT_GREY", box.GetComponent<Renderer>().sharedMaterial.name);

        PointAt("crate");
        Run("click 1");
        // A screen panel with a text child shows the text field, and SIM_CHANGE_TEXT writes into
        // the "screen text" child.
        ClickOn("screen panel");
        Assert.True(Find("SIM_UI_CORE_TEXT").activeSelf);
        Run("field SIM_UI_CORE_TEXT|HELLO", "ui SimController|SIM_CONTROLLER.SIM_CHANGE_TEXT");
        Assert.Equal("HELLO", Get<TextMeshPro>("screen text").text);
        Run("ui SimController|SIM_CONTROLLER.UNEXPOSE_OBJECT");
        Assert.False(Find("SIM_UI_CORE_VALUES").activeSelf);
        Assert.False(Find("SIM_UI_CORE_TEXT").activeSelf);
    }

    static void Save(string name)
    {
        // The order matters: F9 opens the panel, the name is typed, ERS_SET_LEVEL_FILE picks the
        // file before ERS_DATA_MANAGER_SAVE_ROOM writes it, and the second F9 closes the panel.
        Run("press F9", "field DATA_SAVE_INPUT|" + name, "ui DataManager|MODULE_DATA_MANAGER.ERS_SET_LEVEL_FILE",
            "ui DataManager|MODULE_DATA_MANAGER.ERS_DATA_MANAGER_SAVE_ROOM", "press F9");
    }

    [Fact]
    public void J11_SavingWritesEveryEntityToTheRoomFileUnderItsName()
    {
        Save("lab");
        string file = Path.Combine(dataPath, "escapeRooms", "lab.escaperoom");
        Assert.Equal("lab.escaperoom saved to Escape Rooms folder.", Text("LAST_MESSAGE"));
        var room = JsonUtility.FromJson<MODULE_ROOM_DATA>(File.ReadAllText(file));
        // The file holds all six entities, and the crate is stored with its name, position and
        // prefab.
        Assert.Equal(6, room.editorObjects.Count);
        Assert.Contains(room.editorObjects, e => e.name == "crate" && e.pos == new Vector3(3, 0, 2) && e.prefab == "crate");

        // Saving again under the same name overwrites the file, so the folder still holds one
        // file.
        Save("lab");
        Assert.Single(Directory.GetFiles(Path.Combine(dataPath, "escapeRooms")));
    }

    [Fact]
    public void J12_F7PutsTheRoomBackAsSavedAndBuildModeStillWorks()
    {
        Run("press Tab");
        ClickOn("crate");
        // The crate is saved with a scale of 1.1 and then moved to (5, 0, 5), so the reload must
        // bring back both its old place and its old scale.
        Run("press R", "press Tab");
        Save("lab");
        Console("crate", "relocate", "5", "0", "5");
        Run("press F7");
        Assert.Equal(6, Object.FindObjectsOfType<ENTITY_DATA>().Length);
        Assert.Contains(Object.FindObjectsOfType<ENTITY_DATA>(), e => e.name == "crate" && e.transform.position == new Vector3(3, 0, 2)
            && System.Math.Abs(e.transform.localScale.x - 1.1f) < 1e-4);
        // Reloading keeps the six entities but not the pivot, and it places the wall under ROOM
        // again; the Tab that follows proves build mode still hides the rebuilt wall.
        Assert.Null(Find("pivot"));
        Assert.Same(Find("ROOM").transform, Find("wall").transform.parent);
        Run("press Tab");
        Assert.Equal("MAT_HIDE", Get<Renderer>("wall").sharedMaterial.name);
        Assert.DoesNotContain("Exception", Output);
    }

    [Fact]
    public void LoadingFromTheListRestoresASavedTextAndPower()
    {
        Run("press Tab", "field SIM_MODE_BUILD_SELECTOR|1");
        PointAt("crate");
        Run("click 1");
        // The text and the power flag are set straight on the components, so only the save file
        // can carry them across the new room.
        Get<TextMeshPro>("screen text").text = "HELLO";
        Get<MOD_POWER>("screen").connectedToPowerSource = true;
        Run("press Tab");
        Save("lab");
        Console("new room");
        // F8 lists the save, and the prep and load calls rebuild the room from it; the restored
        // power flag must also yield a power level of 1.
        Run("press F8", "ui DataManager|MODULE_DATA_MANAGER.ERS_PREP_ROOM_FOR_LOADING", "ui DataManager|MODULE_DATA_MANAGER.ERS_DATA_MANAGER_LOAD_ROOM");
        Assert.Equal("lab.escaperoom", Get<TMP_Dropdown>("DATA_LOAD_SELECTOR").options[0].text);
        Assert.Equal("HELLO", Get<TextMeshPro>("screen text").text);
        Assert.True(Get<MOD_POWER>("screen").connectedToPowerSource);
        Assert.Equal(1, Get<MOD_POWER>("screen").powerLevel);
    }

    [Fact]
    public void BeforeAnySaveF8ListsNothingAndF7DoesNothing()
    {
        // With no save yet, the first F8 opens an empty list and the second one closes the panel.
        Run("press F8");
        Assert.True(Find("DATA_MANAGER_UI").activeSelf);
        Assert.Empty(Get<TMP_Dropdown>("DATA_LOAD_SELECTOR").options);
        Run("press F8");

        Console("crate", "relocate", "5", "0", "5");
        // With no saved room, F7 leaves the crate where the console put it and throws no
        // exception.
        Run("press F7");
        Assert.Equal(new Vector3(5, 0, 5), Find("crate").transform.position);
        Assert.DoesNotContain("Exception", Output);
    }
}
