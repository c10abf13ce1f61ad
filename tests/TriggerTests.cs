/*
 * Exercises the scene's triggers and colliders end to end by moving objects through console
 * commands or held keys, letting a number of wait steps pass, and checking component fields,
 * transforms, texts and the captured output. MoveTo and Lift wrap the console, so most tests put
 * an object into a trigger, check the effect, then lift it out and check that the effect is
 * undone. The countdown checks imply that 60 wait steps take one second off the timer.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

/// <summary>Triggers and collisions: jobs J19 to J21 and J23 to J26. Objects are moved as a user
/// moves them: with the console's "move to", "move y" or "relocate", or by walking.</summary>
public class TriggerTests : GameTest
{
    /// <summary>
    /// Puts the object at the named target through the console's "move to", which is how every
    /// trigger in these tests is entered.
    /// </summary>
    static void MoveTo(string name, string target) { Console(name, "move to", target); }

    /// <summary>
    /// Moves the object with "move y" and a value of 5; the tests rely on this taking it out of the
    /// trigger it was in.
    /// </summary>
    static void Lift(string name) { Console(name, "move y", "5"); }

    [Fact]
    public void J19_TheCellOfTheSocketsLevelPowersTheRoomAndTakingItAwayCutsThePower()
    {
        // Seating the cell must show the ON message, light the room, power MACHINE and start the
        // countdown just under the 70 seconds that room power gives it.
        MoveTo("ROOM_POWER", "socket");
        Assert.Contains("[LAST_MESSAGE] POWER STATUS: ON", Output);
        Assert.True(Find("ROOM_LIGHT").activeSelf);
        Assert.True(Get<MOD_POWER>("MACHINE").hasPower);
        Assert.True(Find("MACHINE LIGHT").activeSelf);
        Assert.True(Get<MOD_COUNTDOWN>("count down").timeLeft > 69);

        // Taking the cell back out has to undo every effect at once and also stop the countdown.
        Lift("ROOM_POWER");
        Assert.False(Get<ROOM_POWER>("ROOM").powerOn);
        Assert.False(Find("ROOM_LIGHT").activeSelf);
        Assert.False(Get<MOD_POWER>("MACHINE").hasPower);
        Assert.True(Get<MOD_COUNTDOWN>("count down").stop);
    }

    [Fact]
    public void ACellOfAnotherLevelIsTooLow()
    {
        // The weak cell carries the same OBJECTS tag as other movable items, so any rejection
        // comes from its level and not from its tag.
        Assert.Equal("OBJECTS", Find("weak cell").tag);
        MoveTo("weak cell", "socket");
        Assert.Equal("POWER FAILURE: FUSE POWER LEVEL IS TOO LOW!", Text("LAST_MESSAGE"));
        Assert.False(Get<ROOM_POWER>("ROOM").powerOn);
    }

    [Fact]
    public void FusesTakenOutCutThePowerUntilAllAreBack()
    {
        // Power has to be on first, or removing fuses would change nothing that can be seen.
        MoveTo("ROOM_POWER", "socket");
        Lift("fuse a");
        Lift("fuse b");
        Assert.False(Get<ROOM_POWER>("ROOM").powerActive);
        Assert.False(Find("ROOM_LIGHT").activeSelf);
        Assert.Contains("a power device was removed from slot A", Output);

        // With only one fuse back, power and light must stay off; both slots have to be filled.
        MoveTo("fuse a", "slot a");
        Assert.False(Get<ROOM_POWER>("ROOM").powerActive);
        Assert.False(Find("ROOM_LIGHT").activeSelf);
        MoveTo("fuse b", "slot b");
        Assert.True(Get<ROOM_POWER>("ROOM").powerActive);
        Assert.True(Find("ROOM_LIGHT").activeSelf);
        // A seated fuse is frozen in place and reports power itself.
        Assert.Equal(RigidbodyConstraints.FreezeAll, Get<Rigidbody>("fuse a").constraints);
        Assert.True(Get<MOD_POWER>("fuse a").hasPower);
    }

    [Fact]
    public void AFuseInTheLockInZoneLocksTheDoorAndLeavingItStopsTheCountdown()
    {
        // Unlocks first so that the lock caused by LOCK_IN can be seen.
        Get<MOD_SLIDING_DOOR>("ROOM_DOORS").doorsAreLocked = false;
        MoveTo("fuse b", "LOCK_IN");
        Assert.True(Get<MOD_SLIDING_DOOR>("ROOM_DOORS").doorsAreLocked);
        Assert.False(Find("ROOM DISPLAY").activeSelf);
        // Starts the countdown so that removing the fuse has something to stop.
        Run("ui COUNTDOWN CALLER|FUNCTION_CALL_COUNTDOWN.FunctionToCall");
        Assert.False(Get<MOD_COUNTDOWN>("count down").stop);
        Lift("fuse b");
        Assert.True(Get<MOD_COUNTDOWN>("count down").stop);
    }

    [Fact]
    public void J20_TheCountdownRunsHoldsAndResumes()
    {
        var countdown = Get<MOD_COUNTDOWN>("count down");
        // Calling the caller while the countdown object is inactive must not log an exception.
        Find("count down").SetActive(false);
        Run("ui COUNTDOWN CALLER|FUNCTION_CALL_COUNTDOWN.FunctionToCall");
        Assert.DoesNotContain("Exception", Output);
        Find("count down").SetActive(true);
        Run("ui count down|FUNCTION_START_COUNTDOWN.startCountDown", "wait 60");
        // Precision 1 rounds both values to one decimal place: 60 steps from 120 leave 119.0.
        Assert.Equal(119f, countdown.timeLeft, 1);
        // The display shows the time truncated to an int, for example 119.
        Assert.Equal(((int)countdown.timeLeft).ToString(), Get<TextMeshPro>("countDownDisplay").text);
        // Without power the timer holds, so 30 more steps leave it unchanged.
        Console("power off");
        float held = countdown.timeLeft;
        Run("wait 30");
        Assert.Equal(held, countdown.timeLeft);
        // Calling the caller again resumes from the held value instead of resetting to 120; 30
        // steps take 0.5 off it.
        Run("ui COUNTDOWN CALLER|FUNCTION_CALL_COUNTDOWN.FunctionToCall", "wait 30");
        Assert.Equal(held - 0.5f, countdown.timeLeft, 1);
    }

    [Fact]
    public void TheCallerStartsAStoppedCountdownAtTwoMinutesAndRoomPowerAtSeventySeconds()
    {
        Run("ui COUNTDOWN CALLER|FUNCTION_CALL_COUNTDOWN.FunctionToCall");
        // A stopped countdown started by the caller begins at 120.
        Assert.Equal(120f, Get<MOD_COUNTDOWN>("count down").timeLeft, 1);
        Start();
        // After a restart, power on sets the timer to 70, and the range check allows for up to one
        // second already elapsed.
        Console("power on");
        Assert.True(Get<MOD_COUNTDOWN>("count down").timeLeft is > 69 and <= 70);
    }

    /// <summary>
    /// Calls PlayerHost.Program.Start and then lets one wait step pass before the test goes on.
    /// </summary>
    static void Start()
    {
        PlayerHost.Program.Start();
        Run("wait 1");
    }

    [Fact]
    public void J21_TheExitOpensForThePlayerOnceTheCodeUnlocksIt()
    {
        Run("hold W", "wait 140", "release W");
        // Walking forward for 140 steps reaches the exit, but the door stays at its closed local
        // height of 1.
        Assert.Equal(1f, Find("ROOM_DOORS LEFT").transform.localPosition.y);
        Run("hold S", "wait 140", "release S");
        // Types each digit of the keypad's entryCodes in order, then confirms with KEY ENTER.
        foreach (int digit in Get<MOD_ENTRY_CODE>("KEYPAD").entryCodes.ToArray()) Run("press Alpha" + digit);
        ClickOn("KEY ENTER");
        // The same walk now opens the door past 2.5; the extra 30 steps give it time to slide.
        Run("hold W", "wait 140", "release W", "wait 30");
        Assert.True(Find("ROOM_DOORS LEFT").transform.localPosition.y > 2.5f);
    }

    [Fact]
    public void APoweredSlidingDoorStaysShutWithoutPower()
    {
        // Walks over to the extra door, which stays at height 1 until power arrives.
        Run("hold D", "wait 100", "release D", "hold W", "wait 200", "release W");
        Assert.Equal(1f, Find("ROOM_DOORS_EXTRA LEFT").transform.localPosition.y);
        Console("power on");
        Run("wait 30");
        Assert.True(Find("ROOM_DOORS_EXTRA LEFT").transform.localPosition.y > 2.5f);
    }

    [Fact]
    public void J21_TheSlideDoorOpensWithKOrATriggerAndShutsWithL()
    {
        Transform door = Find("SLIDE DOOR").transform;
        Run("press K", "wait 30");
        // Precision 0 rounds both values to whole numbers, so an opened door only has to sit near
        // x 7.
        Assert.Equal(7.25f, door.position.x, 0);
        Assert.True(Get<MOD_OPEN_LR>("SLIDE DOOR").isOpen);
        Run("press L", "wait 30");
        Assert.Equal(10.1f, door.position.x, 1);
        Assert.False(Get<MOD_OPEN_LR>("SLIDE DOOR").isOpen);

        // Pushing the crate into the door's trigger opens it just as K does.
        MoveTo("crate", "SLIDE DOOR");
        Assert.Equal("Door is opening!", Text("LAST_MESSAGE"));
        Run("wait 30");
        Assert.True(door.position.x < 7.5f);

        // A MOD_OPEN_LR added at runtime and set to open reversed along Y must also answer K and
        // L; after opening and closing it must end within 0.1 of 0.9.
        var hatch = new GameObject("HATCH DOOR");
        hatch.transform.position = new Vector3(20, 1, 20);
        hatch.transform.localScale = new Vector3(1, 2, 0.2f);
        var lift = hatch.AddComponent<MOD_OPEN_LR>();
        lift.openDir = "Y";
        lift.reverseDir = true;
        Run("press K", "wait 20", "press L", "wait 40");
        Assert.False(lift.isOpen);
        Assert.Equal(0.9f, hatch.transform.position.y, 0.1f);
    }

    [Fact]
    public void J21_TheHatchTurnsWithSpaceWhileSomethingIsInsideAndThePlateMovesItsGate()
    {
        // Space does nothing while the hatch is empty.
        Run("press Space");
        Assert.False(Get<MOD_OPEN_CLOSE>("HATCH").isOpen);
        MoveTo("crate", "HATCH");
        Run("press Space");
        Assert.True(Get<MOD_OPEN_CLOSE>("HATCH").isOpen);
        // Once open, the hatch is turned to 270 degrees about Y.
        Assert.Equal(270f, Find("HATCH").transform.eulerAngles.y, 2);

        MoveTo("pivot", "plate");
        // A pressed plate is squashed to a y scale of 0.01.
        Assert.Equal(0.01f, Find("plate").transform.localScale.y);
        Run("wait 20");
        Assert.True(Get<OPEN_CLOSE_OBJECT>("GATE").isOpen);
        Assert.True(Find("GATE").transform.position.y > 2.5f);

        // Changing openDirection to LEFT and pressing the plate again moves the gate sideways to
        // about x 7.4, not up.
        Get<OPEN_CLOSE_OBJECT>("GATE").openDirection = "LEFT";
        Lift("pivot");
        Run("wait 20");
        MoveTo("pivot", "plate");
        Run("wait 40");
        Assert.True(Get<OPEN_CLOSE_OBJECT>("GATE").isOpen);
        Assert.Equal(7.4f, Find("GATE").transform.position.x, 0.1f);
    }

    [Fact]
    public void ASecondObjectOnThePlateChangesNothingAndTheLastLeavingClosesTheGate()
    {
        MoveTo("pivot", "plate");
        MoveTo("crate", "plate");
        // Only the first object on the plate logs an activation line; the crate adds none.
        Assert.Single(Output.Split('\n').Where(l => l.StartsWith("PRESSURE PLATE ACTIVATED")));
        Lift("crate");
        // The plate stays pressed while the pivot remains, and the gate only starts closing once
        // the last object leaves.
        Assert.True(Get<PRESSURE_PLATE>("plate").underPressure);
        Assert.False(Get<OPEN_CLOSE_OBJECT>("GATE").isClosing);
        Lift("pivot");
        Assert.False(Get<PRESSURE_PLATE>("plate").underPressure);
        Assert.True(Get<OPEN_CLOSE_OBJECT>("GATE").isClosing);
    }

    [Fact]
    public void J23_NineCatsInTheBoxUnlockItsDoorsAndACatLeavingRelocksThem()
    {
        var box = Get<CAT_IN_A_BOX>("cat box");
        // catty raises the count from 16 to 18, which unlocks the doors and shows the clue text;
        // lifting it returns to 16 and relocks them.
        Assert.Equal(16, box.catCount);
        Assert.True(Get<MOD_SLIDING_DOOR>("CAT_DOORS").doorsAreLocked);
        MoveTo("catty", "cat box");
        Assert.Equal(18, box.catCount);
        Assert.False(Get<MOD_SLIDING_DOOR>("CAT_DOORS").doorsAreLocked);
        Assert.StartsWith("Vet Day:\n\n (0) Cats", Get<TextMeshPro>("CAT CLUE").text);
        Lift("catty");
        Assert.Equal(16, box.catCount);
        Assert.True(Get<MOD_SLIDING_DOOR>("CAT_DOORS").doorsAreLocked);
    }

    [Fact]
    public void ACatMeowsOnABumpAndPurrsInTheHand()
    {
        // A bump plays catty's own audio but not the purr; only being held in PLAYER_HAND starts
        // the purr.
        MoveTo("catty", "crate");
        Assert.True(Get<AudioSource>("catty").isPlaying);
        Assert.False(Get<AudioSource>("purr").isPlaying);
        MoveTo("catty", "PLAYER_HAND");
        Assert.True(Get<AudioSource>("purr").isPlaying);
    }

    [Fact]
    public void J24_TheScoreCountsEntriesAndTheCallersResetIt()
    {
        // Every entry adds one, so two entries read "2" and the score caller sets it back to "0".
        MoveTo("crate", "score zone");
        Lift("crate");
        MoveTo("crate", "score zone");
        Assert.Equal("2", Get<TextMeshPro>("SCORE").text);
        Run("ui SCORE CALLER|FUNCTION_CALL_RESETSCORE.FunctionToCall");
        Assert.Equal("0", Get<TextMeshPro>("SCORE").text);
        Lift("crate");
        MoveTo("crate", "score zone");
        // A further entry followed by the generic caller still reads "0".
        Run("ui CALLER|FUNCTION_CALL.CallFunction");
        Assert.Equal("0", Get<TextMeshPro>("SCORE").text);

        string bottles = Get<TextMeshPro>("BOTTLES").text;
        Run("wait 1");
        // The third space-separated word of BOTTLES is a number that rises by 20000 per step; for
        // example 100 becomes 20100.
        Assert.Equal(int.Parse(bottles.Split(' ')[2]) + 20000, int.Parse(Get<TextMeshPro>("BOTTLES").text.Split(' ')[2]));
    }

    [Fact]
    public void J25_APoweredPortalCarriesAnObjectAndItsVelocityToTheOtherPortal()
    {
        Console("power on");
        // With power on, the crate arrives exactly at portal 2 and its velocity is turned around:
        // (0,0,2) becomes (0,0,-2).
        Get<Rigidbody>("crate").velocity = new Vector3(0, 0, 2);
        MoveTo("crate", "portal 1");
        Assert.Equal(Find("portal 2").transform.position, Find("crate").transform.position);
        Assert.Equal(new Vector3(0, 0, -2), Get<Rigidbody>("crate").velocity);
    }

    [Fact]
    public void APortalWithoutPowerCarriesNothing()
    {
        // Without power the crate stays where it was placed.
        MoveTo("crate", "portal 1");
        Assert.Equal(Find("portal 1").transform.position, Find("crate").transform.position);
    }

    [Fact]
    public void J25_TheMotorTheSpinnerAndAPoweredMachineMove()
    {
        Transform motor = Find("MOTOR").transform, spinner = Find("SPINNER").transform, rotor = Find("MACHINE ROTOR").transform;
        float y = motor.position.y, turned = spinner.eulerAngles.y;
        Run("wait 10");
        // Over 10 steps the motor rises 0.5 and the spinner turns 10 degrees, while the unpowered
        // rotor stays at 0.
        Assert.Equal(y + 0.5f, motor.position.y, 3);
        Assert.Equal(turned + 10, spinner.eulerAngles.y, 2);
        Assert.Equal(0f, rotor.eulerAngles.y);
        Run("wait 80");
        // After 80 more steps the motor reports UP.
        Assert.Equal("UP", Get<MOD_MOTOR>("MOTOR").curMotorDirection);

        Console("power on");
        Run("wait 2");
        // The rotor turns only while powered and holds its angle once power is cut.
        Assert.NotEqual(0f, rotor.eulerAngles.y);
        Console("power off");
        float stopped = rotor.eulerAngles.y;
        Run("wait 2");
        Assert.Equal(stopped, rotor.eulerAngles.y);
    }

    [Fact]
    public void TheMotorReversesOnMeetingAWall()
    {
        // Relocating the motor against the wall leaves it reporting UP.
        Console("MOTOR", "relocate", "19.4", "1", "0");
        Assert.Equal("UP", Get<MOD_MOTOR>("MOTOR").curMotorDirection);
    }

    [Fact]
    public void J26_TouchEffectsRecolourPaintCullAndRemove()
    {
        // The order matters: the crate must still exist for MIDAS and the airball before CULL
        // destroys it.
        MoveTo("crate", "LOCKDOWN");
        // LOCKDOWN turns the room light orange (255, 128, 0).
        Assert.Equal((Color)new Color32(255, 128, 0, 255), Get<Light>("ROOM_LIGHT").color);
        MoveTo("crate", "MIDAS");
        Assert.Equal("MAT_GOLD", Get<Renderer>("crate").sharedMaterial.name);
        MoveTo("airball", "crate");
        Assert.Null(Find("airball"));
        MoveTo("crate", "CULL");
        Assert.Null(Find("crate"));
        Run("ui junk|DESTROY.DestroyGameObject");
        Assert.Null(Find("junk"));

        // Pointing at HOVER SIGN shows its hint, and pointing at LAMP clears the message.
        PointAt("HOVER SIGN");
        Assert.Equal("PRESS E TO PICK THINGS UP", Text("MESSAGE_INFO"));
        PointAt("LAMP");
        Assert.Equal("", Text("MESSAGE_INFO"));
    }
}
