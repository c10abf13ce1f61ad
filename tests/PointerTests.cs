/*
 * Exercises pointing, keys and clicks in play and edit mode. PointAt and ClickOn target a named
 * object, Console submits console lines, and Run feeds key, mouse and wait steps. Results are read
 * from component fields, transforms and materials, and from static relays such as
 * MODULE_INTERACTION.activeObject_RELAY and MODULE_EDITOR.CORE_OBJECT_IS_SELECTED. Several tests
 * turn the room power on first, because a button without power refuses to act. Moves are compared
 * to four decimal places so that float error does not fail a check.
 */
using System.Linq;
using PlayerHost;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>Pointer, keys and clicks: jobs J6, J13 to J18 and J22.</summary>
public class PointerTests : GameTest
{
    [Fact]
    public void J6_APoweredButtonMovesInRunsItsCommandRaisesItsRadioButtonAndSpringsBack()
    {
        // Power goes on first, and both starting z values are kept to measure the press against.
        Console("power on");
        float a = Find("BUTTON A").transform.position.z, b = Find("BUTTON B").transform.position.z;
        PointAt("BUTTON A");
        Run("press E");
        // E at BUTTON A pushes only that button in by 0.05 on z and runs its command, which here
        // turns the room light off.
        Assert.True(Get<MOD_PRESS>("BUTTON A").depressed);
        Assert.Equal(a - 0.05f, Find("BUTTON A").transform.position.z, 4);
        Assert.Equal(b, Find("BUTTON B").transform.position.z, 4);
        Assert.False(Find("ROOM_LIGHT").activeSelf);
        // After 32 waits the button has sprung back to its starting z.
        Run("wait 32");
        Assert.False(Get<MOD_PRESS>("BUTTON A").depressed);
        Assert.Equal(a, Find("BUTTON A").transform.position.z, 4);
        // Two quick presses still end exactly at the start, so a second press while depressed does
        // not push the button further.
        Run("press E", "press E", "wait 32");
        Assert.Equal(a, Find("BUTTON A").transform.position.z, 4);
    }

    [Fact]
    public void AButtonWhoseMasterHasNoRoomPowerSaysSoAndStaysPut()
    {
        float a = Find("BUTTON A").transform.position.z;
        // Without room power a click only shows "NO POWER!", and the button neither depresses nor
        // moves.
        ClickOn("BUTTON A");
        Assert.Equal("NO POWER!", Text("LAST_MESSAGE"));
        Assert.False(Get<MOD_PRESS>("BUTTON A").depressed);
        Assert.Equal(a, Find("BUTTON A").transform.position.z);
    }

    [Fact]
    public void J13_EAtAGrabbableObjectInReachSnapsItToTheHandAndEAgainDropsIt()
    {
        // With no explicit aim, E picks up pivot, which snaps to the hand, is selected and is
        // frozen; a second E releases it, unfreezes it and clears the active object.
        Run("press E");
        Assert.Equal(Find("PLAYER_HAND").transform.position, Find("pivot").transform.position);
        Assert.True(Get<HIGHLIGHT_OBJECT>("pivot").isSelected);
        Assert.Equal(RigidbodyConstraints.FreezeAll, Get<Rigidbody>("pivot").constraints);
        Run("press E");
        Assert.False(Get<HIGHLIGHT_OBJECT>("pivot").isSelected);
        Assert.Equal(RigidbodyConstraints.None, Get<Rigidbody>("pivot").constraints);
        Assert.Null(MODULE_INTERACTION.activeObject_RELAY);
    }

    [Fact]
    public void NothingIsPickedUpOutOfReachOrWhenNotGrabbable()
    {
        // The crate is out of reach and the switch cannot be grabbed, so neither E nor a click
        // moves them or leaves anything selected in the editor.
        Vector3 crate = Find("crate").transform.position, light = Find("SWITCH").transform.position;
        PointAt("crate");
        Run("press E");
        PointAt("SWITCH");
        Run("click");
        Assert.Equal(crate, Find("crate").transform.position);
        Assert.Equal(light, Find("SWITCH").transform.position);
        Assert.False(MODULE_EDITOR.CORE_OBJECT_IS_SELECTED);
    }

    [Fact]
    public void J14_InEditModeASwitchIsWiredToALampAndInPlayModeItFlicksTheLamp()
    {
        // An unwired switch in play mode only logs that nothing is assigned to it and must not
        // throw.
        PointAt("SWITCH");
        Run("press E");
        Assert.Contains("NO OBJECT ASSIGNED TO SWITCH!", Output);
        Assert.DoesNotContain("Exception", Output);

        // In edit mode "click 2" clears the active object; after two clicks on LAMP it is the
        // active object.
        Run("press BackQuote", "click 2");
        Assert.Null(MODULE_INTERACTION.activeObject_RELAY);
        ClickOn("LAMP");
        ClickOn("LAMP");
        Assert.Same(Find("LAMP"), MODULE_INTERACTION.activeObject_RELAY);
        Assert.DoesNotContain("Exception", Output);
        // Wiring: after clearing, clicking SWITCH and then LAMP sets LAMP as the switch's attached
        // object.
        Run("click 2");
        ClickOn("SWITCH");
        ClickOn("LAMP");
        Assert.Same(Find("LAMP"), Get<MOD_SWITCH>("SWITCH").property_attachedTo);
        Run("press BackQuote");

        // Back in play mode each E flips the lamp while the switch shifts 0.15 along x; E at
        // another object leaves the lamp alone.
        float x = Find("SWITCH").transform.position.x;
        PointAt("SWITCH");
        Run("press E");
        Assert.True(Find("LAMP").activeSelf);
        Assert.Equal(x - 0.15f, Find("SWITCH").transform.position.x, 4);
        Run("press E");
        Assert.False(Find("LAMP").activeSelf);
        PointAt("crate");
        Run("press E");
        Assert.False(Find("LAMP").activeSelf);
    }

    [Fact]
    public void J15_EditorToolsScaleCopyPushAndShowTheGrid()
    {
        // Number keys pick editor tools and the label follows; equipping one tool unequips the
        // previous one, so Alpha4 is pressed again to hold the air gun for the push below.
        Run("press BackQuote", "press Alpha2");
        Assert.Equal("TOOL: PAINT GUN", Text("TOOL_TEXT"));
        Assert.True(Get<TOOL_PAINTGUN>("TOOL_PAINTGUN").paintGunIsEquipped);
        Run("press Alpha4");
        Assert.Equal("TOOL: AIR GUN", Text("TOOL_TEXT"));
        Assert.False(Get<TOOL_PAINTGUN>("TOOL_PAINTGUN").paintGunIsEquipped);
        Run("press Alpha3");
        Assert.False(Get<TOOL_AIRGUN>("TOOL_AIRGUN").airGunIsEquipped);
        Run("press Alpha4");
        Run("hold LeftShift", "press Backspace", "release LeftShift");

        Enter("crate");
        // Control with UpArrow scales only the selection, from 1 to 1.1; holding Shift and
        // DownArrow for nine waits brings it back to 1.0.
        Run("press LeftControl UpArrow");
        Assert.Equal(1.1f, Find("crate").transform.localScale.x, 4);
        Assert.Equal(1f, Find("pivot").transform.localScale.x);
        Run("hold LeftShift", "hold DownArrow", "wait 9", "release DownArrow", "release LeftShift");
        Assert.Equal(1.0f, Find("crate").transform.localScale.x, 3);

        // The air gun click pushes the aimed pivot along z faster than 1.5, while the selected
        // crate stays still.
        Run("click");
        Assert.True(Get<Rigidbody>("pivot").velocity.z > 1.5f);
        Assert.Equal(0f, Get<Rigidbody>("crate").velocity.z);

        PointAt("LAMP");
        // Moving the pointer to (960, 60) shows the editor grid, and aiming back at LAMP hides it.
        Run("mouse 960 60");
        Assert.True(Get<MeshRenderer>("EDITOR_GRID").enabled);
        PointAt("LAMP");
        Assert.False(Get<MeshRenderer>("EDITOR_GRID").enabled);

        // Control with V pastes a crate(Clone) at the hand position, distinct from the crate
        // itself.
        Run("press LeftControl V");
        GameObject copy = Find("crate(Clone)");
        Assert.Equal(Find("PLAYER_HAND").transform.position, copy.transform.position);
        Assert.NotSame(Find("crate"), copy);
    }

    [Fact]
    public void KeyThreeEquipsTheRayGunThenCyclesItsFourModesBackToTheFirst()
    {
        // The first Alpha3 equips the ray gun in its DELETE / CLONE mode; each further press
        // advances one mode, so four presses come back to the first, and Alpha1 unequips all
        // tools.
        Run("press BackQuote", "press Alpha3");
        Assert.Equal("TOOL: RAY GUN [DELETE / CLONE]", Text("TOOL_TEXT"));
        string[] modes = { "SHRINK / GROW", "FREEZE / UNFREEZE", "ANTI-GRAV / GRAV", "DELETE / CLONE" };
        foreach (string mode in modes)
        {
            Run("press Alpha3");
            Assert.Equal("TOOL: RAY GUN [" + mode + "]", Text("TOOL_TEXT"));
        }
        Run("press Alpha1");
        Assert.Equal("TOOL: NONE", Text("TOOL_TEXT"));
        Assert.False(Get<TOOL_RAYGUN>("TOOL_RAYGUN").rayGunIsEquipped);
    }

    [Fact]
    public void J16_MouseLookCursorTogglesStaticCamerasTheSimCameraZoneLookAtAndWalking()
    {
        // The program restarts with static cameras enabled, and one wait runs before M frees the
        // cursor and turns mouse look off.
        Program.Start(staticCams: true);
        Run("wait 1", "press M");
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Assert.False(CAMERA_CONTROLLER.mouseLook_ON);
        // M relocks the cursor, and moving the pointer 100 pixels right of (960, 540) is expected
        // to yaw the camera to 20 degrees.
        Run("press M", "mouse 1060 540");
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.Equal(20f, Find("PlayerCamera").transform.eulerAngles.y, 3);
        // LeftAlt frees the cursor and hides the crosshair; a second press restores the lock and
        // mouse look.
        Run("press LeftAlt");
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Assert.False(Find("CROSSHAIR").activeSelf);
        Run("press LeftAlt");
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.True(CAMERA_CONTROLLER.mouseLook_ON);

        // A dot product above 0.999 between LOOKAT's forward axis and the unit direction to pivot
        // means the two point almost the same way.
        Vector3 toPivot = Find("pivot").transform.position - Find("LOOKAT").transform.position;
        Assert.True(Vector3.Dot(Find("LOOKAT").transform.forward, toPivot.normalized) > 0.999f);

        // Holding D for nine waits moves the player 0.5 along x; holding S for 110 waits reaches
        // the entry zone, and the simulation camera controller moves to that zone's position.
        Run("hold D", "wait 9", "release D");
        Assert.Equal(0.5f, Find("Player").transform.position.x, 3);
        Run("hold S", "wait 110", "release S");
        Assert.Equal(Find("ENTER_ROOM").transform.position, Find("SimCamController").transform.position);

        // Arrow keys switch from the player camera to the static cameras: Up shows north, Right
        // moves to east and Left returns to north, keeping only one active.
        Run("press UpArrow");
        Assert.False(Find("PlayerCamera").activeSelf);
        Assert.True(Find("STATIC_CAM_N").activeSelf);
        Run("press RightArrow");
        Assert.True(Find("STATIC_CAM_E").activeSelf);
        Assert.False(Find("STATIC_CAM_N").activeSelf);
        Run("press LeftArrow");
        Assert.True(Find("STATIC_CAM_N").activeSelf);
        Assert.DoesNotContain("Exception", Output);
    }

    [Fact]
    public void J17_NumberKeysAndTheQualityButtonsSetTheQualityLevel()
    {
        // Outside edit mode Alpha3 sets quality level 2, one below the key's number, and logs its
        // name; the on-screen button sets level 4.
        Run("press Alpha3");
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Assert.Contains("Quality Medium", Output);
        Run("button Very High");
        Assert.Equal(4, QualitySettings.GetQualityLevel());
    }

    [Fact]
    public void J18_TheRightCodeClickedKeyByKeyUnlocksTheDoorsAndStopsTheCountdown()
    {
        // Clicking each code digit in order tints that key green; ENTER then unlocks the doors,
        // turns the light and the code light green and stops the countdown.
        Console("power on");
        int[] code = Get<MOD_ENTRY_CODE>("KEYPAD").entryCodes.ToArray();
        foreach (int digit in code)
        {
            ClickOn("KEY " + digit);
            Assert.Equal("MAT_GREEN", Get<Renderer>("KEY " + digit).sharedMaterial.name);
        }
        ClickOn("KEY ENTER");
        Assert.Equal("CORRECT! :)", Text("LAST_MESSAGE"));
        Assert.False(Get<MOD_SLIDING_DOOR>("ROOM_DOORS").doorsAreLocked);
        Assert.Equal(Color.green, Get<Light>("ROOM_LIGHT").color);
        Assert.Equal("MAT_GREEN", Get<Renderer>("CODE_LIGHT 4a").sharedMaterial.name);
        Assert.True(Get<MOD_COUNTDOWN>("count down").stop);
    }

    [Fact]
    public void NumberKeysClicksAndTheEnterKeyShareOneCodePositionAndTheLastDigitIsKept()
    {
        // Key presses and clicks feed one shared entry: two typed digits and ENTER are judged
        // incorrect, entry then restarts, and one clicked digit plus the remaining typed digits
        // reproduce the whole code.
        int[] code = Get<MOD_ENTRY_CODE>("KEYPAD").entryCodes.ToArray();
        Run("press Alpha" + code[0], "press Alpha" + code[1]);
        ClickOn("KEY ENTER");
        Assert.Equal("INCORRECT! :(", Text("LAST_MESSAGE"));
        ClickOn("KEY " + code[0]);
        foreach (int digit in code.Skip(1)) Run("press Alpha" + digit);
        Assert.Equal(code, Get<MOD_ENTRY_CODE>("KEYPAD").enteredCode);
        ClickOn("KEY ENTER");
        Assert.Equal("CORRECT! :)", Text("LAST_MESSAGE"));
        Assert.DoesNotContain("Exception", Output);
    }

    [Fact]
    public void AWrongDigitIsTintedAndTheEnterKeyRelocksTheDoors()
    {
        Console("power on");
        int[] code = Get<MOD_ENTRY_CODE>("KEYPAD").entryCodes.ToArray();
        // Adding one modulo 10 always gives a different digit from 0 to 9, for example 9 becomes
        // 0, so the first digit entered is wrong.
        int wrong = (code[0] + 1) % 10;
        ClickOn("KEY " + wrong);
        Assert.Equal("MAT_DARK_GREY", Get<Renderer>("KEY " + wrong).sharedMaterial.name);
        // A wrong entry reports failure, keeps the doors locked, turns the light red and sets the
        // code position back to 0.
        ClickOn("KEY ENTER");
        Assert.Equal("INCORRECT! :(", Text("LAST_MESSAGE"));
        Assert.True(Get<MOD_SLIDING_DOOR>("ROOM_DOORS").doorsAreLocked);
        Assert.Equal(Color.red, Get<Light>("ROOM_LIGHT").color);
        Assert.Equal(0, Get<MOD_ENTRY_CODE>("KEYPAD").currentCodeNo);
    }

    [Fact]
    public void J22_LeverHandlesMoveTheLeverAStepWithinItsRange()
    {
        // LEVER_UP at setting 0 stays at 0 with the handle at 270 degrees; three LEVER_DOWN clicks
        // go 0, 1, 2 and stop at 2, with the handle at 90 degrees.
        var lever = Get<MOD_LEVER>("LEVER");
        ClickOn("LEVER_UP");
        Assert.Equal(0, lever.leverSetting);
        Assert.Equal(270f, Find("LEVER_HANDLE").transform.localEulerAngles.x, 2);
        ClickOn("LEVER_UP");
        Assert.Equal(0, lever.leverSetting);
        ClickOn("LEVER_DOWN");
        ClickOn("LEVER_DOWN");
        ClickOn("LEVER_DOWN");
        Assert.Equal(2, lever.leverSetting);
        Assert.Equal(90f, Find("LEVER_HANDLE").transform.localEulerAngles.x, 2);
    }
}
