/*
 * Drives the developer console end to end through the shared GameTest helpers. Run feeds scripted
 * steps such as key presses, typing and waits. Enter submits console lines one after another, so a
 * multi-step command receives its answers in order. Text, Find and Get read back UI text, scene
 * objects and components. Every test first presses BackQuote, which switches to edit mode and
 * shows the console panel. The selection is observed through the static
 * MODULE_INTERACTION.activeObject_RELAY, so it carries across the Enter calls within one test.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The developer console: jobs J1 to J5.</summary>
public class ConsoleTests : GameTest
{
    [Fact]
    public void J1_BackQuoteOpensTheConsoleHintsAndEnterSelectsAnObject()
    {
        // Starting in play mode, one BackQuote changes the mode label and shows the console panel;
        // the same key at the end reverses both.
        Run("press BackQuote");
        Assert.Equal("EDIT MODE", Text("EDIT_MODE"));
        Assert.True(Find("CONSOLE_PANEL").activeSelf);

        // One typed letter is enough for the hint field to offer the matching command; Backspace
        // then clears it so the next entry is only the object name.
        Run("type b");
        Assert.Equal("build", Text("MESSAGE_INFO"));
        Run("press Backspace");
        // A name matching a scene object selects it instead of running a command, tinting only
        // that object blue and making it the shared active object.
        Enter("crate");
        Assert.True(Get<HIGHLIGHT_OBJECT>("crate").isSelected);
        Assert.Equal(Color.blue, Get<Renderer>("crate").sharedMaterial.color);
        Assert.Equal(Color.white, Get<Renderer>("pivot").sharedMaterial.color);
        Assert.Same(Find("crate"), MODULE_INTERACTION.activeObject_RELAY);
        // The hint still works while an object is selected, so selecting does not disturb command
        // completion.
        Run("type b");
        Assert.Equal("build", Text("MESSAGE_INFO"));

        Run("press BackQuote");
        Assert.Equal("PLAY MODE", Text("EDIT_MODE"));
        Assert.False(Find("CONSOLE_PANEL").activeSelf);
    }

    [Fact]
    public void AnUnknownNameIsNeitherObjectNorCommandWhileACommandKeepsItsFeedback()
    {
        Run("press BackQuote");
        // A line matching neither an object nor a command gives the generic failure; a real
        // command then replaces it, and its feedback is also echoed into Output under the field
        // name in brackets.
        Enter("nothing here");
        Assert.Equal("NO SUCH OBJECT OR COMMAND!", Text("LAST_MESSAGE"));
        Enter("light off");
        Assert.Equal("The light turned off!", Text("LAST_MESSAGE"));
        Assert.Contains("[LAST_MESSAGE] The light turned off!", Output);
    }

    [Fact]
    public void J2_BuildCopiesASceneObjectOrAPrefabAndTheOtherEditsChangeTheSelection()
    {
        Run("press BackQuote");
        // Each "build" prompts for a source name: "crate" copies the scene object to a separate
        // crate1 at (0, 1, 0), "cube" yields a cube1, and an unknown name only logs a failure.
        Enter("build", "crate", "build", "cube", "build", "no such thing");
        Assert.Equal(new Vector3(0, 1, 0), Find("crate1").transform.position);
        Assert.NotSame(Find("crate"), Find("crate1"));
        Assert.NotNull(Find("cube1"));
        Assert.Contains("BUILD OBJECT: FAILED, NO SUCH OBJECT!", Output);

        // The crate starts at (3, 0, 2), the position "reset" returns to, so "move x" with answer
        // 2 gives (5, 0, 2); rename and relabel change name and tag without losing the selection.
        Enter("crate", "rename", "box", "relabel", "POWER", "move x", "2");
        GameObject box = Find("box");
        Assert.Equal("POWER", box.tag);
        Assert.Equal(new Vector3(5, 0, 2), box.transform.position);
        // "relocate" asks for x, y and z in turn; a third answer that is not a number fails the
        // whole move, and a complete relocate afterwards still works.
        Enter("relocate", "9", "9", "nine");
        Assert.Equal("MOVE FAILED: NOT A NUMBER!", Text("LAST_MESSAGE"));
        Enter("relocate", "1", "2", "3");
        Assert.Equal(new Vector3(1, 2, 3), box.transform.position);
        // The answer to "move to" is read as a target name, not as a console line, so it neither
        // changes the selection nor logs the unknown-name failure.
        Enter("move to", "LEVER");
        Assert.Equal(Find("LEVER").transform.position, box.transform.position);
        Assert.Same(box, MODULE_INTERACTION.activeObject_RELAY);
        Assert.DoesNotContain("NO SUCH OBJECT OR COMMAND!", Output);
        // Reset returns to the starting (3, 0, 2) even after a rename, a retag and three moves.
        Enter("reset");
        Assert.Equal(new Vector3(3, 0, 2), box.transform.position);

        // Attaching parents the selection under the target and also locks it, freezes its body and
        // marks it static; attachments chain, as BUTTON A then hangs under crate1.
        Enter("crate1", "attach to", "pivot");
        Assert.Same(Find("pivot").transform, Find("crate1").transform.parent);
        Assert.True(Get<HIGHLIGHT_OBJECT>("crate1").isLocked);
        Assert.Equal(RigidbodyConstraints.FreezeAll, Get<Rigidbody>("crate1").constraints);
        Assert.True(Get<HIGHLIGHT_OBJECT>("crate1").isStatic);
        Enter("BUTTON A", "attach to", "crate1");
        Assert.Same(Find("crate1").transform, Find("BUTTON A").transform.parent);

        // Deleting reports the deleted name, and the object can no longer be found.
        Enter("box", "delete");
        Assert.Equal("OBJECT DELETED: box", Text("LAST_MESSAGE"));
        Assert.Null(Find("box"));
    }

    [Fact]
    public void EditsWithNothingSelectedSayTheyFailed()
    {
        Run("press BackQuote");
        // Each edit here runs with nothing selected, and each check follows one such attempt.
        Enter("delete", "delete");
        Assert.Equal("DELETE OBJECT FAILED: NO OBJECT SELECTED!", Text("LAST_MESSAGE"));
        Enter("rename");
        Assert.Equal("RENAME FAILED: NO SUCH OBJECT", Text("MESSAGE_INFO"));
        // Without a selection "move x" shows no failure; the console is expected to stay at tier 1
        // of its command steps.
        Enter("move x");
        Assert.Equal(1, Get<CORE_CONSOLE>("CORE_CONSOLE").commandTier);
        Enter("relocate");
        Assert.Equal("MOVE FAILED: NO SUCH OBJECT", Text("MESSAGE_INFO"));
        // Several edits run back to back without a selection; only the last message is checked,
        // and none of them may throw.
        Enter("attach to", "red", "is switch", "can rotate", "freeze");
        Assert.Equal("CANT FREEZE OBJECT: NO OBJECT RIGIDBODY DETECTED!", Text("LAST_MESSAGE"));
        Assert.DoesNotContain("Exception", Output);
    }

    [Fact]
    public void ARenameToATakenNameGetsTheCounterAndAMoveAnswerThatIsNoNumberFailsAndEndsTheStep()
    {
        Run("press BackQuote");
        // Renaming to a name already taken ("pivot") appends a counter, so the crate becomes
        // pivot1.
        Enter("crate", "rename", "pivot");
        Assert.Null(Find("crate"));
        Assert.NotNull(Find("pivot1"));
        // A non-number answer fails the move and ends that step, so y stays 0 and the next "move
        // y" starts a fresh prompt that accepts 2.
        Enter("move y", "up");
        Assert.Equal("MOVE FAILED: NOT A NUMBER!", Text("LAST_MESSAGE"));
        Assert.Equal(0f, MODULE_INTERACTION.activeObject_RELAY.transform.position.y);
        Enter("move y", "2");
        Assert.Equal(2f, MODULE_INTERACTION.activeObject_RELAY.transform.position.y);
    }

    [Fact]
    public void J3_PhysicsCommandsChangeConstraintsGravityAndColliders()
    {
        Run("press BackQuote");
        // The body is fetched once and checked after every command, so all of them must act on
        // this same Rigidbody.
        var body = Get<Rigidbody>("crate");
        Enter("crate", "freeze");
        Assert.Equal(RigidbodyConstraints.FreezeAll, body.constraints);
        Enter("unfreeze");
        Assert.Equal(RigidbodyConstraints.None, body.constraints);
        // From None, an axis freeze sets only that rotation bit; the following "unfreeze rot y" is
        // expected to leave None, although Y was never frozen.
        Enter("freeze rot z");
        Assert.Equal(RigidbodyConstraints.FreezeRotationZ, body.constraints);
        Enter("unfreeze rot y");
        Assert.Equal(RigidbodyConstraints.None, body.constraints);
        Enter("gravity off");
        Assert.False(body.useGravity);
        Enter("gravity on");
        Assert.True(body.useGravity);
        // The physic material name follows the command word, and Program.Show includes the current
        // one in its dump.
        Enter("is bouncy");
        Assert.Equal("bouncy", Get<BoxCollider>("crate").material.name);
        Assert.Contains(" material=bouncy", PlayerHost.Program.Show("crate"));
        Enter("is slippy");
        Assert.Equal("slippy", Get<BoxCollider>("crate").material.name);

        // The built cube1 starts without a Rigidbody; "physics on" makes its MeshCollider convex
        // and adds one, and two "physics off" in a row must leave none.
        Enter("build", "cube", "cube1", "physics on");
        Assert.True(Get<MeshCollider>("cube1").convex);
        Assert.NotNull(Get<Rigidbody>("cube1"));
        Enter("physics off", "physics off");
        Assert.Null(Get<Rigidbody>("cube1"));

        // Zero gravity applies to the Player's body and to room objects such as the crate alike.
        Enter("zero gravity");
        Assert.False(Get<Rigidbody>("Player").useGravity);
        Assert.False(body.useGravity);
        Enter("normal gravity");
        Assert.True(Get<Rigidbody>("Player").useGravity);

        // Pausing freezes every constraint on room bodies and playing clears them to None with an
        // empty message field; the Pause key toggles the same two states.
        Enter("pause");
        Assert.Equal(RigidbodyConstraints.FreezeAll, Get<Rigidbody>("pivot").constraints);
        Enter("play");
        Assert.Equal(RigidbodyConstraints.None, Get<Rigidbody>("pivot").constraints);
        Assert.Equal("", Text("LAST_MESSAGE"));
        Run("press Pause");
        Assert.Equal(RigidbodyConstraints.FreezeAll, Get<Rigidbody>("pivot").constraints);
        Run("press Pause");
        Assert.Equal(RigidbodyConstraints.None, Get<Rigidbody>("pivot").constraints);
        // "fizzx off" removes the Rigidbody from room objects entirely instead of freezing it.
        Enter("fizzx off");
        Assert.Null(Get<Rigidbody>("pivot"));
    }

    [Fact]
    public void FizzxGivesEveryRoomObjectPhysics()
    {
        Run("press BackQuote");
        Enter("build", "cube");
        // A freshly built cube1 has no Rigidbody until "fizzx on", which gives it both a Rigidbody
        // and a MeshCollider.
        Assert.Null(Get<Rigidbody>("cube1"));
        Enter("fizzx on");
        Assert.NotNull(Get<Rigidbody>("cube1"));
        Assert.NotNull(Get<MeshCollider>("cube1"));
    }

    [Fact]
    public void FreezingAnObjectWithoutARigidbodySaysSo()
    {
        Run("press BackQuote");
        // The built cube1 has no Rigidbody, so both freeze commands fail, each message naming its
        // own action and axis.
        Enter("build", "cube", "cube1", "freeze");
        Assert.Equal("CANT FREEZE OBJECT: NO OBJECT RIGIDBODY DETECTED!", Text("LAST_MESSAGE"));
        Enter("unfreeze rot y");
        Assert.Equal("CANT FREEZE ROTATION ON Y AXIS: NO OBJECT RIGIDBODY DETECTED!", Text("LAST_MESSAGE"));
    }

    [Fact]
    public void J4_LooksAndModsChangeTheSelectedObject()
    {
        Run("press BackQuote");
        // A material command swaps the shared material by name, while a colour command recolours
        // only the selected object, leaving pivot white.
        Enter("crate", "matt grey");
        Assert.Equal("MAT_GREY", Get<Renderer>("crate").sharedMaterial.name);
        Assert.Equal("PAINT OBJECT: SUCCESS!", Text("LAST_MESSAGE"));
        Enter("red");
        Assert.Equal(Color.red, Get<Renderer>("crate").sharedMaterial.color);
        Assert.Equal(Color.white, Get<Renderer>("pivot").sharedMaterial.color);

        // Mods are components: "is switch" and "not switch" add and remove MOD_SWITCH, while grab
        // and drop are separate flags on HIGHLIGHT_OBJECT.
        Enter("is switch");
        Assert.NotNull(Get<MOD_SWITCH>("crate"));
        Enter("not switch");
        Assert.Null(Get<MOD_SWITCH>("crate"));
        Enter("cant grab", "cant drop");
        Assert.False(Get<HIGHLIGHT_OBJECT>("crate").isGrabbable);
        Assert.False(Get<HIGHLIGHT_OBJECT>("crate").isDroppable);
        Enter("can grab");
        Assert.True(Get<HIGHLIGHT_OBJECT>("crate").isGrabbable);

        // Rotating on Y turns the crate one degree per waited step, so ten waits add exactly ten
        // degrees to three places.
        Enter("can rotate", "rotate on y");
        Transform crate = Find("crate").transform;
        float turned = crate.eulerAngles.y;
        Run("wait 10");
        Assert.Equal(turned + 10, crate.eulerAngles.y, 3);
        // Pausing holds the angle through five waits, and playing resumes turning from there.
        Enter("pause rotation");
        turned = crate.eulerAngles.y;
        Run("wait 5");
        Assert.Equal(turned, crate.eulerAngles.y, 3);
        Enter("play rotation");
        Run("wait 5");
        Assert.NotEqual(turned, crate.eulerAngles.y, 3);
        // Stopping only clears the Y flag and keeps the mod; "cant rotate" then removes the
        // component itself.
        Enter("stop rotation");
        Assert.False(Get<MOD_ROTATE>("crate").isRotatingOnY);
        Enter("cant rotate");
        Assert.Null(Get<MOD_ROTATE>("crate"));
    }

    [Fact]
    public void RotatingWithoutTheRotateModSaysSo()
    {
        Run("press BackQuote");
        // Without "can rotate" the crate has no MOD_ROTATE, so each rotation command fails with a
        // message naming that command.
        Enter("crate", "rotate on x");
        Assert.Equal("CANT ROTATE ON X: NO ROTATE MOD DETECTED!", Text("LAST_MESSAGE"));
        Enter("stop rotation");
        Assert.Equal("CANT STOP ROTATION: NO ROTATE MOD DETECTED!", Text("LAST_MESSAGE"));
    }

    [Fact]
    public void J5_RoomCommandsChangeCodeLightPowerAndObjects()
    {
        Run("press BackQuote");
        // The pattern counts lines made only of four bracketed single digits, each followed by a
        // space; exactly two such lines are expected in Output over the run.
        Enter("reset code");
        Assert.Equal("The exit code was reset!", Text("LAST_MESSAGE"));
        Assert.Equal(2, Regex.Matches(Output, @"^(\[\d\] ){4}\r?$", RegexOptions.Multiline).Count);

        // The light command toggles only ROOM_LIGHT, while power off also darkens it and power on
        // relights it and leaves the countdown running.
        Enter("light off");
        Assert.False(Find("ROOM_LIGHT").activeSelf);
        Enter("light on");
        Assert.True(Find("ROOM_LIGHT").activeSelf);
        Enter("power off");
        Assert.False(Get<ROOM_POWER>("ROOM").powerOn);
        Assert.False(Find("ROOM_LIGHT").activeSelf);
        Enter("power on");
        Assert.True(Get<ROOM_POWER>("ROOM").powerOn);
        Assert.True(Find("ROOM_LIGHT").activeSelf);
        Assert.True(Get<MOD_COUNTDOWN>("count down").countDown);

        // "reset room" puts the crate back at (3, 0, 2) after a relocate to (9, 0, 9); "new room"
        // then removes the room's objects but keeps the room light.
        Enter("crate", "relocate", "9", "0", "9", "reset room");
        Assert.Equal(new Vector3(3, 0, 2), Find("crate").transform.position);
        Enter("new room");
        Assert.Null(Find("crate"));
        Assert.Null(Find("pivot"));
        Assert.NotNull(Find("ROOM_LIGHT"));
    }
}
