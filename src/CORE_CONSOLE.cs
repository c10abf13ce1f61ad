/*
 * Runs an in-game command console: the backquote key switches between play and edit mode, each
 * frame's keystrokes build curCommand, and Return passes the trimmed text through eight handler
 * methods in a fixed order. Handlers compare the whole string against literal commands, act mostly
 * on the object held in MODULE_INTERACTION.activeObject_RELAY, and clear commandFailed when they
 * take a command. A command that needs an answer raises commandTier and records activeTierCommand,
 * so the next Return is read as that answer; relocate goes through three such steps, keeping X and
 * Y in value1 and value2. When no handler takes a tier 1 entry, Update falls back to selecting a
 * scene object of that name. SHOW_INTELLISENSE writes a completion hint to the shared message line
 * as the text changes.
 */
using System;
using System.Collections.Generic;
using Uween;
using UnityEngine;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

/// <summary>
/// Only isOn, clearObjects and resetObjects are static; everything else is per-instance state that
/// Update, the handlers and OnGUI share through fields, so a handler sees the tier and prompt state
/// of the instance it is called on.
/// </summary>
public class CORE_CONSOLE : MonoBehaviour
{
    /// <summary>
    /// Shared by the delete handler and its hint, so both compare against the same word.
    /// </summary>
    private const string doDelete = "delete";

    public int consoleTypeTimer;
    /// <summary>
    /// value1, value2 and value3 carry the X, Y and Z answers of the relocate steps between Return
    /// presses, kept as raw strings and parsed only at the last step.
    /// </summary>
    public string value1;
    public string value2;
    public string value3;
    public string value4;
    public string value5;
    public TextMeshProUGUI DEBUG_EDIT_MODE;
    public GameObject playerHand;
    public TextMeshProUGUI command;
    public TextMeshProUGUI commandentry;
    /// <summary>
    /// Text being typed. Plain keys append in lower case and every command literal is lower case,
    /// so matching is exact. Handlers receive it as a parameter of the same name, which hides this
    /// field inside them; setting curCommand = "" there changes only the parameter, and Update
    /// clears the field itself after the chain.
    /// </summary>
    public string curCommand = "";
    public int consoleTypeDelay = 1;
    /// <summary>
    /// 1 means a fresh command is expected. A prompting command adds one, so 2 means the next
    /// Return answers activeTierCommand; the relocate steps raise it to 3 and then 4. Each
    /// completed prompt sets it back to 1.
    /// </summary>
    public int commandTier = 1;
    /// <summary>
    /// Saved from CONSOLE_ENTRY when the console closes and written back when it opens; a Return
    /// clears it, so only text that was never submitted survives a toggle.
    /// </summary>
    public string lastConsoleEntry = "";
    /// <summary>
    /// Names the command waiting for an answer while commandTier is above 1. The tier 2 to 4 blocks
    /// branch on it, and the relocate steps use their own values "move&gt;&gt;X", "move&gt;&gt;Y"
    /// and "move&gt;&gt;Z" rather than the typed word.
    /// </summary>
    public string activeTierCommand;
    /// <summary>
    /// Update sets this true before each Return and a handler that takes the command sets it false.
    /// Some handlers set it true again on failure, so the value left after the whole chain decides
    /// whether Update falls back to an object lookup.
    /// </summary>
    public bool commandFailed = false;
    public GameObject rC;
    public GameObject gC;
    public GameObject CORE;
    /// <summary>
    /// Static, so every instance reads the same open or closed state; OnGUI and all typing branches
    /// do nothing while it is false.
    /// </summary>
    public static bool isOn = false;
    /// <summary>
    /// Receives the text of the OnGUI field each GUI pass; curCommand, which that field displays,
    /// is built only from keystrokes in Update.
    /// </summary>
    public string consoleEntryText = "";
    public GameObject found;
    public GUISkin escapeSkin;
    public string consoleEntryBox = "Welcome to the console, type commands and hit enter.\nOr... click to use this box for multi-line editing and press run.";

    /// <summary>
    /// Hold the tagged objects found by "new room" and "reset room"; each command refills its array
    /// before looping, so earlier contents never carry over.
    /// </summary>
    public static GameObject[] clearObjects;
    public static GameObject[] resetObjects;
    public bool consoleEntrySubmit = false;

    // Start is called before the first frame update
    void Start()
    {
        // Reassigns the welcome text at start, overriding any value serialized into the field from
        // the Inspector.
        consoleEntryBox = "Welcome to the console, type commands and hit enter." + "\n" +
                          "Or... click to use this box for multi-line editing and press run.";
    }

    // Update is called once per frame
    void Update()
    {
        // Show or Hide the console!
        if (Input.GetKeyDown("`"))
        {
            // Closing: hides the panel, marker and entry, keeps the entry text for the next
            // opening, empties the hint line and leaves edit mode.
            if (isOn == true)
            {
                isOn = false;
                // CORE must carry a CORE_ACCESS component; it is looked up again on every use, and
                // each access here depends on it.
                CORE.GetComponent<CORE_ACCESS>().CONSOLE_PANEL.SetActive(false);
                CORE.GetComponent<CORE_ACCESS>().CONSOLE_MARKER.gameObject.SetActive(false);
                CORE.GetComponent<CORE_ACCESS>().CONSOLE_ENTRY.gameObject.SetActive(false);
                // Read after the entry is hidden; deactivating the object leaves its text as
                // typed.
                lastConsoleEntry = CORE.GetComponent<CORE_ACCESS>().CONSOLE_ENTRY.text;
                UI_CONTROLLER.messageInfo_RELAY.text = "";
                // MODULE_EDITOR.CORE_EDITOR_ON follows isOn in both branches, so edit mode is on
                // exactly while the console is open.
                MODULE_EDITOR.CORE_EDITOR_ON = false;
                DEBUG_EDIT_MODE.text = "PLAY MODE";
                playerHand.SetActive(false);
            }
            else
            {
                // Opening. Update goes on past this block, so the typing branch below also runs in
                // this frame with inputString holding "`"; its check on that character keeps the
                // toggle key out of curCommand. curCommand is not cleared here, so text typed
                // before closing is still in it.
                isOn = true;
                UI_CONTROLLER.messageInfo_RELAY.text = "Start typing to select an object for editing, or enter a command. Press enter to run the command!";
                command.text = "";
                commandentry.text = "";
                CORE.GetComponent<CORE_ACCESS>().CONSOLE_PANEL.SetActive(true);
                CORE.GetComponent<CORE_ACCESS>().CONSOLE_MARKER.gameObject.SetActive(true);
                CORE.GetComponent<CORE_ACCESS>().CONSOLE_ENTRY.gameObject.SetActive(true);
                // Restores what was in the entry at the last close, or an empty string if a Return
                // came after it.
                CORE.GetComponent<CORE_ACCESS>().CONSOLE_ENTRY.text = lastConsoleEntry;
                MODULE_EDITOR.CORE_EDITOR_ON = true;
                DEBUG_EDIT_MODE.text = "EDIT MODE";
                playerHand.SetActive(true);
            }
        }

        // Enter code on the keyboard and change the debug console!
        if (Input.GetKeyDown(KeyCode.Return) && isOn == true)
        {
            int cont = 1;
            // Snapshot of the tier before the handlers run, because a handler that finishes a
            // prompt sets commandTier back to 1 and the answer would then look like a fresh
            // command to the test below.
            int tierAtEnter = commandTier;
            Debug.Log("return was pressed!");

            // Trimming lets " pause " match "pause"; the typing branches never trim, so hints are
            // worked out on the untrimmed text.
            curCommand = curCommand.Trim();
            // Clears the feedback line first, so the empty-message test after the chain reflects
            // only this command.
            CORE_DEBUG.DebugFeedback("");
            commandFailed = true;
            // Snapshot of the hint line; if a handler writes a prompt or error there, the text
            // differs and the hint is not recomputed below.
            string infoAtEnter = UI_CONTROLLER.messageInfo_RELAY.text;
            // Each handler gets the same string in this order with no early exit between them. A
            // handler that changes commandTier changes what the later ones see in this same press:
            // after "build" raises the tier to 2, the following handlers run their tier 2 blocks,
            // which pass over it because activeTierCommand is "build". Pause and play are handled
            // first at any tier.
            CONSOLE_CORE_COMMANDS(curCommand);
            CONSOLE_EDITOR_COMMANDS(curCommand);
            CONSOLE_ROOM_COMMANDS(curCommand);
            CONSOLE_OBJECT_COMMANDS(curCommand);
            CONSOLE_OBJECT_MOD_COMMANDS(curCommand);
            CONSOLE_OBJECT_PROPERTY_COMMANDS(curCommand);
            CONSOLE_OBJECT_FUNCTION_COMMANDS(curCommand);
            CONSOLE_UI_COMMANDS(curCommand);

            if (cont == 1)
            {
                // This only runs when the console was not in a follow-up step, no handler moved it
                // into one, took the command or gave feedback, so a prompt's answer and words like
                // "build", "pause" or "light off" are not also looked up as object names.
                if (tierAtEnter == 1 && commandTier == 1 && commandFailed == true && CORE.GetComponent<CORE_ACCESS>().CORE_DEBUG_LAST_MESSAGE.text == "")
                {
                    Debug.Log("looking for object...");
                    if (!GameObject.Find(curCommand))
                    {
                        // Reached only when nothing else reported, so this is the single message a
                        // mistyped entry produces.
                        CORE_DEBUG.DebugFeedback("NO SUCH OBJECT OR COMMAND!");
                    }
                    else
                    {
                        // Becomes the selection that rename, move, delete, attach and the property
                        // commands act on.
                        MODULE_INTERACTION.activeObject_RELAY = GameObject.Find(curCommand);

                        //SELECT THE NEW OBJECT
                        if (MODULE_INTERACTION.activeObject_RELAY.GetComponent<HIGHLIGHT_OBJECT>())
                        {
                            // isSelected is set only when the object has HIGHLIGHT_OBJECT; objects
                            // without it are still stored as the selection.
                            MODULE_INTERACTION.activeObject_RELAY.GetComponent<HIGHLIGHT_OBJECT>().isSelected = true;
                        }
                        if (MODULE_INTERACTION.activeObject_RELAY.GetComponent<Renderer>())
                        {
                            // Renderer.material gives this object its own material instance, so
                            // the blue tint does not spread to other objects sharing the asset.
                            MODULE_INTERACTION.activeObject_RELAY.GetComponent<Renderer>().material.color = new Color32(0, 0, 255, 255);
                        }
                        Debug.Log("FOUND OBJECT: " + MODULE_INTERACTION.activeObject_RELAY.name + " (" + MODULE_INTERACTION.activeObject_RELAY.GetInstanceID() + ")");
                    }
                }

                // This runs while curCommand still holds the submitted text, so the hint matches
                // what was just entered, before the fields are cleared. A prompt or message that a
                // handler put on the hint line stays.
                if (UI_CONTROLLER.messageInfo_RELAY.text == infoAtEnter)
                {
                    SHOW_INTELLISENSE();
                }
                // The only place curCommand is cleared after a Return, since the handlers clear
                // only their parameter; the display texts are emptied with it.
                curCommand = "";
                lastConsoleEntry = "";
                command.text = "";
                commandentry.text = "";
            }
            // This frame's inputString holds the Return ("\n"), which the typing branches below
            // would append to the cleared command.
            return;
        }
        //console entry handler
        if ((Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) && isOn == true)
        {
            // With Shift held, characters go to CONSOLE_ENTRY as well as curCommand, in upper
            // case. Since every command literal is lower case, text typed this way matches no
            // command and can only select an object whose name matches exactly.
            TextMeshProUGUI consoleEntry = CORE.GetComponent<CORE_ACCESS>().CONSOLE_ENTRY;

            // Shift+Backspace clears the whole entry and curCommand rather than one character.
            if (Input.GetKeyDown(KeyCode.Backspace))
            {
                SHOW_INTELLISENSE();
                consoleEntry.text = "";
                curCommand = "";
                return;
            }
            else if (Input.anyKeyDown == true && isOn == true)
            {
                // The toggle key and the box character are not appended when they are the frame's
                // only input; the Replace calls below remove them, and the replacement character,
                // when they arrive together with other characters in one frame's inputString.
                if (Input.inputString != "`" && Input.inputString != "☐")
                {
                    // inputString can hold several characters typed within one frame; all of them
                    // are appended together.
                    curCommand = curCommand + Input.inputString.ToUpper();
                    consoleEntry.text = consoleEntry.text + Input.inputString.ToUpper();


                    SHOW_INTELLISENSE();
                    curCommand = curCommand.Replace("`", "");
                    curCommand = curCommand.Replace("☐", "");
                    curCommand = curCommand.Replace("�", "");
                    return;
                }
            }
        }
        else if (Input.GetKeyDown(KeyCode.Backspace) && isOn == true)
        {
            // Guard for an empty command, where Remove(-1) would throw. Only curCommand loses a
            // character here; CONSOLE_ENTRY is not edited. Because the branches form an else-if
            // chain, a Backspace frame never reaches the append branch below.
            if (curCommand.Length > 0)
            {
                curCommand = curCommand.Remove(curCommand.Length - 1);
            }
            SHOW_INTELLISENSE();
            return;
        }
        else if (Input.anyKeyDown == true && isOn == true)
        {
            // Plain typing: each frame's characters are lowered, appended and the hint refreshed.
            // Keys with no character, such as arrows, give an empty inputString and add nothing.
            if (Input.inputString != "`" && Input.inputString != "☐")
            {
                curCommand = curCommand + Input.inputString.ToLower();

                SHOW_INTELLISENSE();
                curCommand = curCommand.Replace("`", "");
                curCommand = curCommand.Replace("☐", "");
                curCommand = curCommand.Replace("�", "");
            }
        }
    }

    /// <summary>
    /// Runs the same handler chain as a Return press on any given text, but without the rest of
    /// that path: commandFailed and the feedback line are not reset, no object lookup follows, the
    /// text is not lower-cased, and curCommand and the display texts are not cleared. The tier
    /// state is shared with typing, so a call made while a prompt is open is read as that prompt's
    /// answer.
    /// </summary>
    public void RUN_CONSOLE_COMMAND(string runCommand)
    {
        runCommand = runCommand.Trim();
        Debug.Log(runCommand);
        CONSOLE_CORE_COMMANDS(runCommand);
        CONSOLE_EDITOR_COMMANDS(runCommand);
        CONSOLE_ROOM_COMMANDS(runCommand);
        CONSOLE_OBJECT_COMMANDS(runCommand);
        CONSOLE_OBJECT_MOD_COMMANDS(runCommand);
        CONSOLE_OBJECT_PROPERTY_COMMANDS(runCommand);
        CONSOLE_OBJECT_FUNCTION_COMMANDS(runCommand);
        CONSOLE_UI_COMMANDS(runCommand);
    }

    /// <summary>
    /// Checked before every other handler and with no tier test, so these two words act even when
    /// entered as the answer to a prompt.
    /// </summary>
    public void CONSOLE_CORE_COMMANDS(string curCommand)
    {
        // PAUSE THE GAME
        if (curCommand == "pause")
        {
            FUNCTION_STATIC.PAUSE();
            commandFailed = false;
        }
        // PLAY THE GAME
        if (curCommand == "play")
        {
            FUNCTION_STATIC.PLAY();
            commandFailed = false;
        }
    }

    /// <summary>
    /// Handles build, attach to and delete as one else-if chain: prompt words are tested first,
    /// then the tier 2 answer, then tier 1 commands, so at tier 2 "delete" is taken as an answer
    /// and not as the delete command.
    /// </summary>
    public void CONSOLE_EDITOR_COMMANDS(string curCommand)
    {
        // Neither prompt word clears commandFailed; the raised tier is what keeps Update from an
        // object lookup, since that lookup needs commandTier to be 1 afterwards.
        if (curCommand == "build" || curCommand == "!build")
        {
            // Kept as typed, "!build" included; the tier 2 branch accepts both forms.
            activeTierCommand = curCommand;
            UI_CONTROLLER.messageInfo_RELAY.text = "What would you like to build?";
            curCommand = ""; lastConsoleEntry = ""; command.text = ""; commandentry.text = "";
            commandTier = commandTier + 1;
        }
        else if (curCommand == "attach to" && MODULE_INTERACTION.activeObject_RELAY != null)
        {
            activeTierCommand = curCommand;
            // This prompt reads the current selection's name, so it is only armed while an object
            // is selected.
            UI_CONTROLLER.messageInfo_RELAY.text = "What would you like to attach the (" + MODULE_INTERACTION.activeObject_RELAY.name + ") to?";
            curCommand = ""; lastConsoleEntry = ""; command.text = ""; commandentry.text = "";
            commandTier = commandTier + 1;
        }

        // BUILD OBJECT TRANSIENT COMPILATION
        else if (commandTier == 2)
        {
            // BUILD OBJECT 
            if (activeTierCommand == "build" || activeTierCommand == "!build")
            {
                // Records whether the template came from Resources rather than the scene, which
                // picks the counter used in the new name.
                bool resourceActive = false;

                // An active scene object with the typed name is cloned first; only if none exists
                // is a prefab loaded from a Resources folder at that path.
                GameObject buildObject = GameObject.Find(curCommand);
                if (buildObject == null)
                {
                    // Resources.Load returns the asset itself; Instantiate below makes the scene
                    // copy, so renaming touches only the copy.
                    buildObject = Resources.Load(curCommand) as GameObject;
                    if (buildObject == null)
                    {
                        Debug.Log("BUILD OBJECT: FAILED, NO SUCH OBJECT!");
                    }
                    else
                    {
                        resourceActive = true;
                    }
                }

                if (buildObject != null)
                {
                    // Every build appears at (0, 1, 0) with this console object's rotation,
                    // whatever the source's own pose.
                    GameObject newBuild = Instantiate(buildObject, new Vector3(0, 1, 0), transform.rotation);
                    if (newBuild != null)
                    {
                        if (resourceActive == true)
                        {
                            // Example: building "cube" from Resources when coreObjectCounter_RELAY
                            // is 4 raises it to 5 and names the copy "cube5". Cloning a scene
                            // object does the same with objectCounter_RELAY, so the two kinds of
                            // build are numbered separately.
                            ROOM_CONTROLLER.coreObjectCounter_RELAY++;
                            newBuild.name = curCommand + ROOM_CONTROLLER.coreObjectCounter_RELAY;
                        }
                        else
                        {
                            ROOM_CONTROLLER.objectCounter_RELAY++;
                            newBuild.name = curCommand + ROOM_CONTROLLER.objectCounter_RELAY;
                        }

                        Debug.Log("BUILD OBJECT: CREATED SUCCESSFULLY!");
                    }
                    else
                    {
                        Debug.Log("BUILD OBJECT: FAILED!");
                    }
                }

                //RESET COMMANDS
                activeTierCommand = "";
                // Reached whether or not the build worked, so an unknown name still ends the
                // prompt and the next entry is a fresh command. Later handlers in this same press
                // then see tier 1 with the answer text.
                commandTier = 1;
            }

            // ATTACH OBJECT TO
            else if (activeTierCommand == "attach to")
            {
                // The selection from when the prompt was armed is read again here; the target is
                // looked up by name only now, at answer time.
                GameObject attachToObject = MODULE_INTERACTION.activeObject_RELAY;
                GameObject target = GameObject.Find(curCommand);

                // PERFORM ERROR CHECK!
                if (target != null)
                {
                    // The position is copied before parenting; the parent setter keeps the world
                    // pose, so the object sits at the target's pivot and then moves with it.
                    attachToObject.transform.position = target.transform.position;
                    attachToObject.transform.parent = target.transform;

                    // Lock-down prefab
                    if (attachToObject.GetComponent<HIGHLIGHT_OBJECT>())
                    {
                        // These flags turn off interaction and grabbing for the attached object,
                        // and FreezeAll below stops physics from pulling it away from its parent.
                        attachToObject.GetComponent<HIGHLIGHT_OBJECT>().isLocked = true;
                        attachToObject.GetComponent<HIGHLIGHT_OBJECT>().isInteractable = false;
                        attachToObject.GetComponent<HIGHLIGHT_OBJECT>().isGrabbable = false;
                        attachToObject.GetComponent<HIGHLIGHT_OBJECT>().isStatic = true;
                    }

                    if (attachToObject.gameObject.GetComponent<Rigidbody>())
                    {
                        attachToObject.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                    }

                    // After attaching, the selection is cleared, so object commands need a new
                    // selection before they act again.
                    MODULE_EDITOR.CORE_OBJECT_IS_SELECTED = false;
                    MODULE_INTERACTION.activeObject_RELAY = null;


                    Debug.Log("ATTACH OBJECT: ATTACHED SUCCESSFULLY!");
                }
                else
                {
                    Debug.Log("ATTACH OBJECT: FAILED!");
                }

                //RESET COMMANDS
                activeTierCommand = "";
                // As with build, a failed lookup still ends the prompt.
                commandTier = 1;
            }

        }

        // DELETE OBJECT COMPILATION
        else if (commandTier == 1)
        {
            // DELETE LAST SELECTED OBJECT
            if (curCommand == doDelete)
            {
                if (MODULE_INTERACTION.activeObject_RELAY != null)
                {
                    Debug.Log("deleting..");
                    // Destroy takes effect at the end of the frame, so the name and component read
                    // below still refer to the live object.
                    Destroy(MODULE_INTERACTION.activeObject_RELAY);
                    CORE_DEBUG.DebugFeedback("OBJECT DELETED: " + MODULE_INTERACTION.activeObject_RELAY.name);

                    //DESELECT THE OBJECT
                    if (MODULE_INTERACTION.activeObject_RELAY.GetComponent<HIGHLIGHT_OBJECT>())
                    {
                        MODULE_INTERACTION.activeObject_RELAY.GetComponent<HIGHLIGHT_OBJECT>().isSelected = false;
                    }
                    MODULE_INTERACTION.activeObject_RELAY = null;
                }
                else
                {
                    CORE_DEBUG.DebugFeedback("DELETE OBJECT FAILED: NO OBJECT SELECTED!");
                }
                // Cleared in both cases, so "delete" never falls through to the object lookup in
                // Update.
                commandFailed = false;
            }
        }
    }

    /// <summary>
    /// Room commands accept a "!" form or a spaced form. The first five work at any tier and report
    /// through DebugFeedback without touching commandFailed; reset room, new room and the fizzx and
    /// gravity switches work only at tier 1.
    /// </summary>
    public void CONSOLE_ROOM_COMMANDS(string curCommand)
    {
        if (curCommand == "!resetcode" || curCommand == "reset code")
        {
            ROOM_ACCESS.ENTRY_CODE_RELAY.GetComponent<MOD_ENTRY_CODE>().GENERATE_EXIT_CODE();
            CORE_DEBUG.DebugFeedback("The exit code was reset!");
        }
        if (curCommand == "!lighton" || curCommand == "light on")
        {
            ROOM_ACCESS.ROOM_LIGHT_RELAY.gameObject.SetActive(true);
            CORE_DEBUG.DebugFeedback("The light turned on!");
        }
        if (curCommand == "!lightoff" || curCommand == "light off")
        {
            ROOM_ACCESS.ROOM_LIGHT_RELAY.gameObject.SetActive(false);
            CORE_DEBUG.DebugFeedback("The light turned off!");
        }
        if (curCommand == "!poweron" || curCommand == "power on")
        {
            ROOM_ACCESS.ROOM_POWER_RELAY.gameObject.GetComponent<ROOM_POWER>().POWER_ON();
            CORE_DEBUG.DebugFeedback("The power came on!");
        }
        if (curCommand == "!poweroff" || curCommand == "power off")
        {
            ROOM_ACCESS.ROOM_POWER_RELAY.gameObject.GetComponent<ROOM_POWER>().POWER_OFF();
            CORE_DEBUG.DebugFeedback("The power switched off!");
        }


        // ROOM COMPILATION
        if (commandTier == 1)
        {
            //RESET ROOM (Reset code)
            if (curCommand == "reset room")
            {
                // FindGameObjectsWithTag returns only active objects tagged OBJECTS. Each is reset
                // through its MOD_RESET if it has one; the rest are logged and left as they are.
                resetObjects = GameObject.FindGameObjectsWithTag("OBJECTS");
                foreach (GameObject element in resetObjects)
                {
                    if (element != null)
                    {
                        if (element.GetComponent<MOD_RESET>())
                        {
                            element.GetComponent<MOD_RESET>().RESET_ENTITY();
                            Debug.Log("RESET OBJECT: SUCCESS");
                        }
                        else
                        {
                            Debug.Log("COULDN'T RESET OBJECT: NO RESET MOD!");
                        }
                    }
                }
                commandFailed = false;
            }
            //CLEAR OUT ROOM (remove ALL spawned objects)
            if (curCommand == "new room")
            {
                // Destroys every active object tagged OBJECTS; untagged objects stay. Destruction
                // happens at the end of the frame, so the objects still exist for the rest of this
                // press's handlers.
                clearObjects = GameObject.FindGameObjectsWithTag("OBJECTS");
                foreach (GameObject element in clearObjects)
                {
                    if (element != null)
                    {
                        Destroy(element);
                    }
                }
                commandFailed = false;
            }

            // TURN ON FIZZX MODE FOR ALL OBJECTS!
            if (curCommand == "fizzx on" || curCommand == "fizzx" || curCommand == "+fizzx" || curCommand == "run fizzx" || curCommand == "start fizzx")
            {
                // Five spellings turn this on and four turn it off; none needs a selection.
                Debug.Log("WARNING! FIZZX MODE: ON!");
                FUNCTION_FIZZX.FIZZX_ON();
                commandFailed = false;
            }
            // TURN OFF FIZZX MODE FOR ALL OBJECTS!
            if (curCommand == "fizzx off" || curCommand == "no fizzx" || curCommand == "-fizzx" || curCommand == "stop fizzx")
            {
                Debug.Log("PHEW! FIZZX MODE: OFF!");
                FUNCTION_FIZZX.FIZZX_OFF();
                commandFailed = false;
            }

            // TURN ON GRAVITY FOR ALL OBJECTS!
            if (curCommand == "normal gravity")
            {
                // These scene-wide switches need no selection, unlike "gravity on" and "gravity
                // off" in CONSOLE_OBJECT_COMMANDS, which pass the selected object.
                Debug.Log("WARNING! GRAVITY MODE: ON!");
                FUNCTION_GRAVITY.NORMAL_GRAVITY();
                commandFailed = false;
            }
            // TURN OFF GRAVITY FOR ALL OBJECTS!
            if (curCommand == "zero gravity")
            {
                Debug.Log("PHEW! GRAVITY MODE: OFF!");
                FUNCTION_GRAVITY.ZERO_GRAVITY();
                commandFailed = false;
            }
        }
    }

    /// <summary>
    /// The prompting commands here (rename, relabel, move x, move y, move z) need a selection;
    /// without one they put a failure text on the hint line and leave the tier at 1. Each prompt
    /// returns right after raising the tier, so the tier 2 block further down does not read the
    /// prompt word itself as its answer.
    /// </summary>
    public void CONSOLE_OBJECT_COMMANDS(string curCommand)
    {
        //RENAME LAST SELECTED OBJECT
        if (curCommand == "rename")
        {
            if (MODULE_INTERACTION.activeObject_RELAY != null)
            {
                activeTierCommand = curCommand;
                UI_CONTROLLER.messageInfo_RELAY.text = "What would you like to rename (" + MODULE_INTERACTION.activeObject_RELAY.name + ") to?";
                curCommand = ""; lastConsoleEntry = ""; command.text = ""; commandentry.text = "";
                commandTier = commandTier + 1;
                return;
            }
            else
            {
                // Writing the hint line makes it differ from infoAtEnter in Update, so this
                // message stays instead of being replaced by a recomputed hint.
                UI_CONTROLLER.messageInfo_RELAY.text = "RENAME FAILED: NO SUCH OBJECT";
            }
        }

        //RELABEL LAST SELECTED OBJECT
        if (curCommand == "relabel")
        {
            if (MODULE_INTERACTION.activeObject_RELAY != null)
            {
                activeTierCommand = curCommand;
                UI_CONTROLLER.messageInfo_RELAY.text = "What would you like to relabel (" + MODULE_INTERACTION.activeObject_RELAY.name + ") to?";
                curCommand = ""; lastConsoleEntry = ""; command.text = ""; commandentry.text = "";
                commandTier = commandTier + 1;
                return;
            }
            else
            {
                UI_CONTROLLER.messageInfo_RELAY.text = "RELABEL FAILED: NO SUCH OBJECT";
            }
        }

        //MOVE X AXIS LAST SELECTED
        if (curCommand == "move x")
        {
            if (MODULE_INTERACTION.activeObject_RELAY != null)
            {
                activeTierCommand = curCommand;
                UI_CONTROLLER.messageInfo_RELAY.text = "move (" + MODULE_INTERACTION.activeObject_RELAY.name + ") how many units along the X axis?";
                curCommand = ""; lastConsoleEntry = ""; command.text = ""; commandentry.text = "";
                commandTier = commandTier + 1;
                return;
            }
            else
            {
                UI_CONTROLLER.messageInfo_RELAY.text = "MOVE FAILED: NO SUCH OBJECT";
            }
        }
        //MOVE Y AXIS LAST SELECTED
        if (curCommand == "move y")
        {
            if (MODULE_INTERACTION.activeObject_RELAY != null)
            {
                activeTierCommand = curCommand;
                UI_CONTROLLER.messageInfo_RELAY.text = "move (" + MODULE_INTERACTION.activeObject_RELAY.name + ") how many units along the Y axis?";
                curCommand = ""; lastConsoleEntry = ""; command.text = ""; commandentry.text = "";
                commandTier = commandTier + 1;
                return;
            }
            else
            {
                UI_CONTROLLER.messageInfo_RELAY.text = "MOVE FAILED: NO SUCH OBJECT";
            }
        }
        //MOVE Z AXIS LAST SELECTED
        if (curCommand == "move z")
        {
            if (MODULE_INTERACTION.activeObject_RELAY != null)
            {
                activeTierCommand = curCommand;
                UI_CONTROLLER.messageInfo_RELAY.text = "move (" + MODULE_INTERACTION.activeObject_RELAY.name + ") how many units along the Z axis?";
                curCommand = ""; lastConsoleEntry = ""; command.text = ""; commandentry.text = "";
                commandTier = commandTier + 1;
                return;
            }
            else
            {
                UI_CONTROLLER.messageInfo_RELAY.text = "MOVE FAILED: NO SUCH OBJECT";
            }
        }
        // Answers to the prompts above. The selection is read again here, so the object changed is
        // whatever is selected when the answer arrives.
        if (commandTier == 2)
        {
            if (activeTierCommand == "rename")
            {
                GameObject renameObject = MODULE_INTERACTION.activeObject_RELAY;
                // Example: renaming to "door" while an active object named "door" exists and
                // objectCounter_RELAY is 7 gives "door8"; with no such object the name is used as
                // typed. The lookup can also find the selected object itself, so renaming it to
                // its current name adds a number.
                if (GameObject.Find(curCommand))
                {
                    ROOM_CONTROLLER.objectCounter_RELAY++;
                    renameObject.name = curCommand + ROOM_CONTROLLER.objectCounter_RELAY;
                    // RESET THE COMMANDS;
                    activeTierCommand = "";
                    commandTier = 1;
                    return;
                }
                else
                {
                    renameObject.name = curCommand;
                    // RESET THE COMMANDS;
                    activeTierCommand = "";
                    commandTier = 1;
                    return;
                }
            }
            if (activeTierCommand == "relabel")
            {
                // RESET THE COMMANDS; before the tag, as Unity throws for a tag not defined in the
                // project's tag list.
                activeTierCommand = "";
                commandTier = 1;
                MODULE_INTERACTION.activeObject_RELAY.tag = curCommand;
                return;
            }


            //MOVE X AXIS LAST SELECTED
            if (activeTierCommand == "move x")
            {
                // The step is reset before parsing, so input that is not a number still returns
                // the console to tier 1.
                activeTierCommand = "";
                commandTier = 1;
                float units;
                // Translate defaults to the object's own axes, so an answer of 2 moves it two
                // units along its local X, which differs from world X once it is rotated.
                if (float.TryParse(curCommand, out units))
                {
                    MODULE_INTERACTION.activeObject_RELAY.transform.Translate(units, 0, 0);
                }
                else
                {
                    CORE_DEBUG.DebugFeedback("MOVE FAILED: NOT A NUMBER!");
                }
            }
            //MOVE Y AXIS LAST SELECTED
            if (activeTierCommand == "move y")
            {
                // The X block above cleared activeTierCommand, so at most one of these three axis
                // blocks runs for a given answer.
                activeTierCommand = "";
                commandTier = 1;
                float units;
                if (float.TryParse(curCommand, out units))
                {
                    MODULE_INTERACTION.activeObject_RELAY.transform.Translate(0, units, 0);
                }
                else
                {
                    CORE_DEBUG.DebugFeedback("MOVE FAILED: NOT A NUMBER!");
                }
            }
            //MOVE Z AXIS LAST SELECTED
            if (activeTierCommand == "move z")
            {
                activeTierCommand = "";
                commandTier = 1;
                float units;
                if (float.TryParse(curCommand, out units))
                {
                    MODULE_INTERACTION.activeObject_RELAY.transform.Translate(0, 0, units);
                }
                else
                {
                    CORE_DEBUG.DebugFeedback("MOVE FAILED: NOT A NUMBER!");
                }
            }
        }

        // OBJECT FUNCTIONS COMPILATION
        if (commandTier == 1)
        {
            // RESET A PREFAB
            if (curCommand == "reset")
            {
                // Needs a selection with MOD_RESET; otherwise commandFailed stays true and Update
                // then looks for an object named "reset".
                if (MODULE_INTERACTION.activeObject_RELAY != null)
                {
                    if (MODULE_INTERACTION.activeObject_RELAY.GetComponent<MOD_RESET>())
                    {
                        MODULE_INTERACTION.activeObject_RELAY.GetComponent<MOD_RESET>().RESET_ENTITY();
                        commandFailed = false;
                    }
                    else
                    {
                        Debug.Log("CANT RESET OBJECT: NO RESET MOD");
                    }
                }
            }

            // ADD PHYSICS TO A PREFAB
            if (curCommand == "physics on" || curCommand == "physics" || curCommand == "+physics" || curCommand == "add physics")
            {
                // Four spellings each for on and off. A missing selection is reported through
                // feedback, and commandFailed is cleared either way.
                if (MODULE_INTERACTION.activeObject_RELAY != null)
                {
                    Debug.Log("REQUEST - ADD PHYSICS TO OBJECT: " + MODULE_INTERACTION.activeObject_RELAY.name);
                    PROPERTY_PHYSICS.PHYSICS_ON(MODULE_INTERACTION.activeObject_RELAY);
                }
                else
                {
                    CORE_DEBUG.DebugFeedback("APPLY PHYSICS FAILED: NO OBJECT SELECTED!");
                }
                commandFailed = false;
            }
            // REMOVE PHYSICS FROM A PREFAB
            else if (curCommand == "physics off" || curCommand == "no physics" || curCommand == "-physics" || curCommand == "remove physics")
            {
                if (MODULE_INTERACTION.activeObject_RELAY != null)
                {
                    Debug.Log("REQUEST - REMOVE PHYSICS FROM OBJECT: " + MODULE_INTERACTION.activeObject_RELAY.name);
                    PROPERTY_PHYSICS.PHYSICS_OFF(MODULE_INTERACTION.activeObject_RELAY);
                }
                else
                {
                    CORE_DEBUG.DebugFeedback("REMOVE PHYSICS FAILED: NO OBJECT SELECTED!");
                }
                commandFailed = false;
            }

            // ADD GRAVITY TO A PREFAB
            if (curCommand == "+gravity" || curCommand == "gravity" || curCommand == "gravity on")
            {
                // Both gravity branches hand the current selection to PROPERTY_GRAVITY and clear
                // commandFailed whatever the outcome.
                PROPERTY_GRAVITY.GRAVITY_ON(MODULE_INTERACTION.activeObject_RELAY);
                commandFailed = false;
            }
            // REMOVE GRAVITY FROM A PREFAB
            else if (curCommand == "-gravity" || curCommand == "no gravity" || curCommand == "gravity off")
            {
                PROPERTY_GRAVITY.GRAVITY_OFF(MODULE_INTERACTION.activeObject_RELAY);
                commandFailed = false;
            }
        }
    }

    /// <summary>
    /// Adds or removes a MOD_SWITCH on the selection, at tier 1 only.
    /// </summary>
    public void CONSOLE_OBJECT_MOD_COMMANDS(string curCommand)
    {
        // OBJECT MODS COMPILATION
        if (commandTier == 1)
        {

            // CHANGE OBJECT TO SWITCH
            if (curCommand == "is switch" && MODULE_INTERACTION.activeObject_RELAY != null)
            {
                // Adding only when absent keeps at most one MOD_SWITCH from this command. If one
                // is already there, commandFailed stays true and Update goes on to look for an
                // object named "is switch".
                if (MODULE_INTERACTION.activeObject_RELAY.GetComponent<MOD_SWITCH>() == null)
                {
                    MODULE_INTERACTION.activeObject_RELAY.AddComponent<MOD_SWITCH>();
                    commandFailed = false;
                }
            }
            // REMOVE SWITCH FROM AN OBJECT
            if (curCommand == "not switch" && MODULE_INTERACTION.activeObject_RELAY != null)
            {
                if (MODULE_INTERACTION.activeObject_RELAY.GetComponent<MOD_SWITCH>() != null)
                {
                    Destroy(MODULE_INTERACTION.activeObject_RELAY.GetComponent<MOD_SWITCH>());
                    commandFailed = false;
                }
            }
        }
    }

    /// <summary>
    /// Tier 1 property commands. Grab and drop flags need HIGHLIGHT_OBJECT, adding rotation needs
    /// no existing MOD_ROTATE, and colors need a Renderer; when the condition fails the command is
    /// not taken and commandFailed stays true. The material commands clear it without any check.
    /// </summary>
    public void CONSOLE_OBJECT_PROPERTY_COMMANDS(string curCommand)
    {
        // OBJECT PROPERTIES COMPILATION
        if (commandTier == 1)
        {
            //TAKEABLE
            // TURN ON CAN GRAB
            if (curCommand == "can grab" && MODULE_INTERACTION.activeObject_RELAY != null && MODULE_INTERACTION.activeObject_RELAY.GetComponent<HIGHLIGHT_OBJECT>())
            {
                MODULE_INTERACTION.activeObject_RELAY.GetComponent<HIGHLIGHT_OBJECT>().isGrabbable = true;
                commandFailed = false;
            }
            // TURN OFF CAN GRAB
            if (curCommand == "cant grab" && MODULE_INTERACTION.activeObject_RELAY != null && MODULE_INTERACTION.activeObject_RELAY.GetComponent<HIGHLIGHT_OBJECT>())
            {
                MODULE_INTERACTION.activeObject_RELAY.GetComponent<HIGHLIGHT_OBJECT>().isGrabbable = false;
                commandFailed = false;
            }

            //DROPABLE
            // TURN ON CAN DROP
            if (curCommand == "can drop" && MODULE_INTERACTION.activeObject_RELAY != null && MODULE_INTERACTION.activeObject_RELAY.GetComponent<HIGHLIGHT_OBJECT>())
            {
                MODULE_INTERACTION.activeObject_RELAY.GetComponent<HIGHLIGHT_OBJECT>().isDroppable = true;
                commandFailed = false;
            }
            // TURN OFF CAN DROP
            if (curCommand == "cant drop" && MODULE_INTERACTION.activeObject_RELAY != null && MODULE_INTERACTION.activeObject_RELAY.GetComponent<HIGHLIGHT_OBJECT>())
            {
                MODULE_INTERACTION.activeObject_RELAY.GetComponent<HIGHLIGHT_OBJECT>().isDroppable = false;
                commandFailed = false;
            }
            // CAN ROTATE
            if (curCommand == "can rotate" && MODULE_INTERACTION.activeObject_RELAY != null)
            {
                // The rotate, stop, pause and play rotation commands in
                // CONSOLE_OBJECT_FUNCTION_COMMANDS all need the MOD_ROTATE that this adds.
                if (MODULE_INTERACTION.activeObject_RELAY.GetComponent<MOD_ROTATE>() == null)
                {
                    MODULE_INTERACTION.activeObject_RELAY.AddComponent<MOD_ROTATE>();
                    commandFailed = false;
                }
            }
            // CANT ROTATE
            if (curCommand == "cant rotate")
            {
                if (MODULE_INTERACTION.activeObject_RELAY != null && MODULE_INTERACTION.activeObject_RELAY.GetComponent<MOD_ROTATE>() != null)
                {
                    Destroy(MODULE_INTERACTION.activeObject_RELAY.GetComponent<MOD_ROTATE>());
                    commandFailed = false;
                }
            }


            // MATERIAL CHANGE COMMANDS
            if (curCommand == "matt white")
            {
                // The typed literal is passed straight to PROPERTY_MATERIAL.PAINT, so a new finish
                // needs its own branch here with a name that PAINT accepts.
                PROPERTY_MATERIAL.PAINT(MODULE_INTERACTION.activeObject_RELAY, "matt white");
                commandFailed = false;
            }
            if (curCommand == "matt grey")
            {
                PROPERTY_MATERIAL.PAINT(MODULE_INTERACTION.activeObject_RELAY, "matt grey");
                commandFailed = false;
            }
            if (curCommand == "matt dark grey")
            {
                PROPERTY_MATERIAL.PAINT(MODULE_INTERACTION.activeObject_RELAY, "matt dark grey");
                commandFailed = false;
            }


            // OBJECT COLOR CHANGES
            if (curCommand == "red" && MODULE_INTERACTION.activeObject_RELAY != null && MODULE_INTERACTION.activeObject_RELAY.GetComponent<Renderer>())
            {
                // Selecting an object by name in Update tints it blue through the same material,
                // so a color set here is replaced if the object is later selected that way.
                MODULE_INTERACTION.activeObject_RELAY.GetComponent<Renderer>().material.color = CORE_MATERIALS.get_colorRed;
                commandFailed = false;
            }
            if (curCommand == "green" && MODULE_INTERACTION.activeObject_RELAY != null && MODULE_INTERACTION.activeObject_RELAY.GetComponent<Renderer>())
            {
                MODULE_INTERACTION.activeObject_RELAY.GetComponent<Renderer>().material.color = CORE_MATERIALS.get_colorGreen;
                commandFailed = false;
            }
            if (curCommand == "blue" && MODULE_INTERACTION.activeObject_RELAY != null && MODULE_INTERACTION.activeObject_RELAY.GetComponent<Renderer>())
            {
                MODULE_INTERACTION.activeObject_RELAY.GetComponent<Renderer>().material.color = CORE_MATERIALS.get_colorBlue;
                commandFailed = false;
            }

            // OBJECT COLLIDER PROPERTIES
            if (curCommand == "is bouncy" && MODULE_INTERACTION.activeObject_RELAY)
            {
                // Collider types are tried in the order box, sphere, mesh, and only the first one
                // found gets the physic material; any other collider type falls to the failure
                // branch, which reports through feedback.
                if (MODULE_INTERACTION.activeObject_RELAY.GetComponent<BoxCollider>())
                {
                    MODULE_INTERACTION.activeObject_RELAY.GetComponent<BoxCollider>().material = CORE_MATERIALS.get_physicMat_Bouncy;
                    commandFailed = false;
                }
                else if (MODULE_INTERACTION.activeObject_RELAY.GetComponent<SphereCollider>())
                {
                    MODULE_INTERACTION.activeObject_RELAY.GetComponent<SphereCollider>().material = CORE_MATERIALS.get_physicMat_Bouncy;
                    commandFailed = false;
                }
                else if (MODULE_INTERACTION.activeObject_RELAY.GetComponent<MeshCollider>())
                {
                    MODULE_INTERACTION.activeObject_RELAY.GetComponent<MeshCollider>().material = CORE_MATERIALS.get_physicMat_Bouncy;
                    commandFailed = false;
                }
                else
                {
                    CORE_DEBUG.DebugFeedback("APPLYING BOUNCE FAILED: NO OBJECT COLLIDER DETECTED!");
                    commandFailed = true;
                }
            }
            // Same order and fallback as the bounce command, with the slippy material.
            if (curCommand == "is slippy" && MODULE_INTERACTION.activeObject_RELAY)
            {
                if (MODULE_INTERACTION.activeObject_RELAY.GetComponent<BoxCollider>())
                {
                    MODULE_INTERACTION.activeObject_RELAY.GetComponent<BoxCollider>().material = CORE_MATERIALS.get_physicMat_Slippy;
                    commandFailed = false;
                }
                else if (MODULE_INTERACTION.activeObject_RELAY.GetComponent<SphereCollider>())
                {
                    MODULE_INTERACTION.activeObject_RELAY.GetComponent<SphereCollider>().material = CORE_MATERIALS.get_physicMat_Slippy;
                    commandFailed = false;
                }
                else if (MODULE_INTERACTION.activeObject_RELAY.GetComponent<MeshCollider>())
                {
                    MODULE_INTERACTION.activeObject_RELAY.GetComponent<MeshCollider>().material = CORE_MATERIALS.get_physicMat_Slippy;
                    commandFailed = false;
                }
                else
                {
                    CORE_DEBUG.DebugFeedback("APPLYING BOUNCE FAILED: NO OBJECT COLLIDER DETECTED!");
                    commandFailed = true;
                }
            }
        }
    }

    /// <summary>
    /// Holds the two multi-step moves and the tier 1 rigidbody and rotation commands. The tier
    /// blocks are tested 2, 3, 4 and then 1, and each step that raises the tier returns at once, so
    /// one Return advances at most one step.
    /// </summary>
    public void CONSOLE_OBJECT_FUNCTION_COMMANDS(string curCommand)
    {
        // OBJECT FUNCTIONS COMPILATION

        // RELOCATE AN OBJECT
        if (curCommand == "relocate" || curCommand == "move")
        {
            // "relocate" and "move" start a three-answer sequence of absolute world coordinates,
            // unlike "move x" and its siblings, which shift along one local axis.
            if (MODULE_INTERACTION.activeObject_RELAY != null)
            {
                activeTierCommand = "move>>X";
                UI_CONTROLLER.messageInfo_RELAY.text = "Specify X location in units for (" + MODULE_INTERACTION.activeObject_RELAY.name + ")";
                curCommand = ""; lastConsoleEntry = ""; command.text = ""; commandentry.text = "";
                commandTier = commandTier + 1;
                return;
            }
            else
            {
                UI_CONTROLLER.messageInfo_RELAY.text = "MOVE FAILED: NO SUCH OBJECT";
            }
        }
        if (curCommand == "move to" || curCommand == "moveto")
        {
            // Places the selection at another object's position without parenting it, unlike
            // "attach to".
            if (MODULE_INTERACTION.activeObject_RELAY != null)
            {
                activeTierCommand = curCommand;
                UI_CONTROLLER.messageInfo_RELAY.text = "What would you like to move the (" + MODULE_INTERACTION.activeObject_RELAY.name + ") to?";
                curCommand = ""; lastConsoleEntry = ""; command.text = ""; commandentry.text = "";
                commandTier = commandTier + 1;
                return;
            }
            else
            {
                UI_CONTROLLER.messageInfo_RELAY.text = "MOVE FAILED: NO SUCH OBJECT";
            }
        }

        // BACKEND TIER 2 OF RELOCATE COMMANDS
        if (commandTier == 2)
        {
            //RELOCATE WITH X VALUE
            if (activeTierCommand == "move>>X")
            {
                if (MODULE_INTERACTION.activeObject_RELAY != null)
                {
                    activeTierCommand = "move>>Y";
                    // Stored as typed; nothing is parsed until the Z step. Example, with a culture
                    // that uses a point for decimals: answers "1.5", "0" and "-2" end with the
                    // selection at world (1.5, 0, -2).
                    value1 = curCommand;
                    UI_CONTROLLER.messageInfo_RELAY.text = "Specify Y location in units for (" + MODULE_INTERACTION.activeObject_RELAY.name + ")";
                    curCommand = ""; lastConsoleEntry = ""; command.text = ""; commandentry.text = "";
                    // The tier 3 block comes later in this method, so the return below stops it
                    // from reading this same answer as Y.
                    commandTier = commandTier + 1;
                    return;
                }
                else
                {
                    UI_CONTROLLER.messageInfo_RELAY.text = "MOVE FAILED: NO SUCH OBJECT";
                }
            }

            //MOVE TO NAMED LOCATION (e.g. DIFFERENT OBJECT)
            if (activeTierCommand == "move to" || activeTierCommand == "moveto")
            {
                GameObject moveObjectTo = MODULE_INTERACTION.activeObject_RELAY;
                GameObject gotoTarget = GameObject.Find(curCommand);
                if (gotoTarget != null)
                {
                    // Only the world position is copied; rotation and parent stay as they are.
                    moveObjectTo.transform.position = gotoTarget.transform.position;
                }
                else
                {
                    UI_CONTROLLER.messageInfo_RELAY.text = "MOVE FAILED: NO SUCH OBJECT";
                }
                // Reset whether or not the target was found; the tier 1 block at the end of this
                // method then still runs on the answer in this same call.
                activeTierCommand = "";
                commandTier = 1;
            }
        }

        // BACKEND TIER 3 OF RELOCATE COMMANDS
        if (commandTier == 3)
        {
            //RELOCATE WITH Y VALUE (and X value from stale memory)
            if (activeTierCommand == "move>>Y")
            {
                if (MODULE_INTERACTION.activeObject_RELAY != null)
                {
                    activeTierCommand = "move>>Z";
                    value2 = curCommand;
                    UI_CONTROLLER.messageInfo_RELAY.text = "Specify Z location in units for (" + MODULE_INTERACTION.activeObject_RELAY.name + ")";
                    curCommand = ""; lastConsoleEntry = ""; command.text = ""; commandentry.text = "";
                    commandTier = commandTier + 1;
                    return;
                }
                else
                {
                    UI_CONTROLLER.messageInfo_RELAY.text = "MOVE FAILED: NO SUCH OBJECT";
                }
            }
        }

        // BACKEND TIER 4 OF RELOCATE COMMANDS
        if (commandTier == 4)
        {
            //RELOCATE WITH Z VALUE (and X Y values from stale memory)
            if (activeTierCommand == "move>>Z")
            {
                if (MODULE_INTERACTION.activeObject_RELAY != null)
                {
                    activeTierCommand = "";
                    value3 = curCommand;
                    // All three stored strings are parsed with the current culture at once. If any
                    // is not a number, the object stays put and the step still ends.
                    float x, y, z;
                    if (float.TryParse(value1, out x) && float.TryParse(value2, out y) && float.TryParse(value3, out z))
                    {
                        MODULE_INTERACTION.activeObject_RELAY.transform.position = new Vector3(x, y, z);
                    }
                    else
                    {
                        CORE_DEBUG.DebugFeedback("MOVE FAILED: NOT A NUMBER!");
                    }
                    curCommand = ""; lastConsoleEntry = ""; command.text = ""; commandentry.text = "";
                    // Back to tier 1 after the third answer; the X and Y strings stay in value1
                    // and value2 until the next relocate overwrites them.
                    commandTier = 1;
                    return;
                }
                else
                {
                    UI_CONTROLLER.messageInfo_RELAY.text = "MOVE FAILED: NO SUCH OBJECT";
                }
            }
        }

        // 1ST TIER OBJECT COMMANDS
        if (commandTier == 1)
        {
            // FREEZE POSITION
            if (curCommand == "freeze")
            {
                if (MODULE_INTERACTION.activeObject_RELAY != null && MODULE_INTERACTION.activeObject_RELAY.GetComponent<Rigidbody>())
                {
                    // FreezeAll replaces whatever constraints the Rigidbody had.
                    MODULE_INTERACTION.activeObject_RELAY.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                    commandFailed = false;
                }
                else
                {
                    CORE_DEBUG.DebugFeedback("CANT FREEZE OBJECT: NO OBJECT RIGIDBODY DETECTED!");
                    commandFailed = true;
                }
            }
            // UNFREEZE POSITION
            if (curCommand == "unfreeze")
            {
                if (MODULE_INTERACTION.activeObject_RELAY != null && MODULE_INTERACTION.activeObject_RELAY.GetComponent<Rigidbody>())
                {
                    // None clears every constraint, single-axis ones included.
                    MODULE_INTERACTION.activeObject_RELAY.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                    commandFailed = false;
                }
                else
                {
                    CORE_DEBUG.DebugFeedback("CANT UNFREEZE OBJECT: NO OBJECT RIGIDBODY DETECTED!");
                    commandFailed = true;
                }
            }
            // FREEZE Z ROTATION
            if (curCommand == "freeze rot z")
            {
                if (MODULE_INTERACTION.activeObject_RELAY != null && MODULE_INTERACTION.activeObject_RELAY.GetComponent<Rigidbody>())
                {
                    // Assigning FreezeRotationZ alone replaces the previous flags rather than
                    // adding to them, so an object frozen with "freeze" becomes free except for Z
                    // rotation.
                    MODULE_INTERACTION.activeObject_RELAY.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationZ;
                    commandFailed = false;
                }
                else
                {
                    CORE_DEBUG.DebugFeedback("CANT FREEZE ROTATION ON Z AXIS: NO OBJECT RIGIDBODY DETECTED!");
                    commandFailed = true;
                }

            }
            // UNFREEZE YAW ROTATION
            if (curCommand == "unfreeze rot y")
            {
                if (MODULE_INTERACTION.activeObject_RELAY != null && MODULE_INTERACTION.activeObject_RELAY.GetComponent<Rigidbody>())
                {
                    // Sets None, lifting every constraint just as "unfreeze" does.
                    MODULE_INTERACTION.activeObject_RELAY.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                    commandFailed = false;
                }
                else
                {
                    CORE_DEBUG.DebugFeedback("CANT FREEZE ROTATION ON Y AXIS: NO OBJECT RIGIDBODY DETECTED!");
                    commandFailed = true;
                }
            }

            // ROTATE ON X
            if (curCommand == "rotate on x")
            {

                if (MODULE_INTERACTION.activeObject_RELAY != null && MODULE_INTERACTION.activeObject_RELAY.GetComponent<MOD_ROTATE>() != null)
                {
                    // Each rotate command passes its axis to START_ROTATION as a one-letter
                    // lower-case string.
                    MODULE_INTERACTION.activeObject_RELAY.gameObject.GetComponent<MOD_ROTATE>().START_ROTATION("x");
                    commandFailed = false;
                }
                else
                {
                    CORE_DEBUG.DebugFeedback("CANT ROTATE ON X: NO ROTATE MOD DETECTED!");
                    commandFailed = true;
                }

            }
            // ROTATE ON Y
            if (curCommand == "rotate on y")
            {

                if (MODULE_INTERACTION.activeObject_RELAY != null && MODULE_INTERACTION.activeObject_RELAY.GetComponent<MOD_ROTATE>() != null)
                {
                    MODULE_INTERACTION.activeObject_RELAY.gameObject.GetComponent<MOD_ROTATE>().START_ROTATION("y");
                    commandFailed = false;
                }
                else
                {
                    CORE_DEBUG.DebugFeedback("CANT ROTATE ON Y: NO ROTATE MOD DETECTED!");
                    commandFailed = true;
                }

            }
            // ROTATE ON Z
            if (curCommand == "rotate on z")
            {

                if (MODULE_INTERACTION.activeObject_RELAY != null && MODULE_INTERACTION.activeObject_RELAY.GetComponent<MOD_ROTATE>() != null)
                {
                    MODULE_INTERACTION.activeObject_RELAY.gameObject.GetComponent<MOD_ROTATE>().START_ROTATION("z");
                    commandFailed = false;
                }
                else
                {
                    CORE_DEBUG.DebugFeedback("CANT ROTATE ON Z: NO ROTATE MOD DETECTED!");
                    commandFailed = true;
                }

            }

            // ROTATE STOP
            if (curCommand == "stop rotation")
            {

                if (MODULE_INTERACTION.activeObject_RELAY != null && MODULE_INTERACTION.activeObject_RELAY.GetComponent<MOD_ROTATE>() != null)
                {
                    // Stop, pause and play rotation need the same MOD_ROTATE; without it the
                    // failure goes to feedback and commandFailed is set back to true.
                    MODULE_INTERACTION.activeObject_RELAY.gameObject.GetComponent<MOD_ROTATE>().STOP_ROTATION();
                    commandFailed = false;
                }
                else
                {
                    CORE_DEBUG.DebugFeedback("CANT STOP ROTATION: NO ROTATE MOD DETECTED!");
                    commandFailed = true;
                }

            }
            // ROTATE PAUSE
            if (curCommand == "pause rotation")
            {

                if (MODULE_INTERACTION.activeObject_RELAY != null && MODULE_INTERACTION.activeObject_RELAY.GetComponent<MOD_ROTATE>() != null)
                {
                    MODULE_INTERACTION.activeObject_RELAY.gameObject.GetComponent<MOD_ROTATE>().PAUSE_ROTATION();
                    commandFailed = false;
                }
                else
                {
                    CORE_DEBUG.DebugFeedback("CANT PAUSE ROTATION: NO ROTATE MOD DETECTED!");
                    commandFailed = true;
                }

            }
            // ROTATE PLAY
            if (curCommand == "play rotation")
            {

                if (MODULE_INTERACTION.activeObject_RELAY != null && MODULE_INTERACTION.activeObject_RELAY.GetComponent<MOD_ROTATE>() != null)
                {
                    MODULE_INTERACTION.activeObject_RELAY.gameObject.GetComponent<MOD_ROTATE>().PLAY_ROTATION();
                    commandFailed = false;
                }
                else
                {
                    CORE_DEBUG.DebugFeedback("CANT PLAY ROTATION: NO ROTATE MOD DETECTED!");
                    commandFailed = true;
                }

            }
        }
    }

    /// <summary>
    /// Called last in both the Return chain and RUN_CONSOLE_COMMAND and holds no commands; anything
    /// added here sees the tier after every other handler has run.
    /// </summary>
    public void CONSOLE_UI_COMMANDS(string curCommand)
    {
    }

    /// <summary>
    /// IMGUI draws the console field on every GUI pass while the console is open. Example on a 1920
    /// by 1080 screen: width 1920 - 50 = 1870, x = 960 - 935 = 25, y = 540 - 50 = 490, height 50,
    /// so the field spans the screen with 25-pixel margins and its bottom edge on the vertical
    /// center.
    /// </summary>
    void OnGUI()
    {
        if (isOn == true)
        {
            GUI.skin = escapeSkin;
            consoleEntryText = GUI.TextField(new Rect((Screen.width / 2) - ((Screen.width - 50) / 2), (Screen.height / 2) - 50, Screen.width - 50, 50), curCommand);

            GUI.enabled = true;
        }
    }

    /// <summary>
    /// Chooses the hint from the curCommand field, not from a parameter, so callers must update the
    /// field first. The tests are separate ifs rather than an else-if chain, so when several match,
    /// the last one decides the text; when none match, the hint line keeps its previous text.
    /// </summary>
    public void SHOW_INTELLISENSE()
    {
        string showCommand = curCommand;

        // Empty text clears the hint, for example after Backspace removes the last character.
        if (showCommand == "") { UI_CONTROLLER.messageInfo_RELAY.text = ""; }

        //ATTACH TO (tier 1, 2)
        if (showCommand == "a") { UI_CONTROLLER.messageInfo_RELAY.text = "attach to"; }
        // Every prefix from "at" to the full "attach to" shows the same hint; a trailing space
        // after the full command shows the error text instead.
        if (showCommand == "at" || showCommand == "att" || showCommand == "atta" || showCommand == "attac" || showCommand == "attach" || showCommand == "attach " || showCommand == "attach t" || showCommand == "attach to") { UI_CONTROLLER.messageInfo_RELAY.text = "attach to"; }
        if (showCommand == "attach to ") { UI_CONTROLLER.messageInfo_RELAY.text = "error: no more commands!"; }

        //BUILD (tier 1, 2)
        if (showCommand == "b") { UI_CONTROLLER.messageInfo_RELAY.text = "build"; }
        // Example: typing b, u, i, l, d shows "build" at each key; "build " with a trailing space
        // shows the error, though Return trims it and still runs build.
        if (showCommand == "b" || showCommand == "bu" || showCommand == "bui" || showCommand == "buil" || showCommand == "build") { UI_CONTROLLER.messageInfo_RELAY.text = "build"; }
        if (showCommand == "build ") { UI_CONTROLLER.messageInfo_RELAY.text = "error: no more commands!"; }

        if (showCommand == "a") { UI_CONTROLLER.messageInfo_RELAY.text = ""; }
        if (showCommand == "a" || showCommand == "a " || showCommand == "a b" || showCommand == "a c" || showCommand == "") { UI_CONTROLLER.messageInfo_RELAY.text = ""; }
        // A lone space gives the error text. Typing never trims, so after a leading space no later
        // text matches these prefix lists and the hint stays as it was.
        if (showCommand == " ") { UI_CONTROLLER.messageInfo_RELAY.text = "error: no more commands!"; }

        //DELETE  (tier 1)
        if (showCommand == "d") { UI_CONTROLLER.messageInfo_RELAY.text = doDelete; }
        // Uses doDelete, the same constant the delete handler compares against.
        if (showCommand == "de" || showCommand == "del" || showCommand == "dele" || showCommand == "delet" || showCommand == doDelete) { UI_CONTROLLER.messageInfo_RELAY.text = doDelete; }
        if (showCommand == "delete ") { UI_CONTROLLER.messageInfo_RELAY.text = "error: no more commands!"; }

        if (showCommand == "a") { UI_CONTROLLER.messageInfo_RELAY.text = ""; }
        if (showCommand == "a" || showCommand == "a " || showCommand == "a b" || showCommand == "a c" || showCommand == "") { UI_CONTROLLER.messageInfo_RELAY.text = ""; }
        if (showCommand == " ") { UI_CONTROLLER.messageInfo_RELAY.text = "error: no more commands!"; }

        if (showCommand == "a") { UI_CONTROLLER.messageInfo_RELAY.text = ""; }
        if (showCommand == "a" || showCommand == "a " || showCommand == "a b" || showCommand == "a c" || showCommand == "") { UI_CONTROLLER.messageInfo_RELAY.text = ""; }
        if (showCommand == " ") { UI_CONTROLLER.messageInfo_RELAY.text = "error: no more commands!"; }

        if (showCommand == "a") { UI_CONTROLLER.messageInfo_RELAY.text = ""; }
        if (showCommand == "a" || showCommand == "a " || showCommand == "a b" || showCommand == "a c" || showCommand == "") { UI_CONTROLLER.messageInfo_RELAY.text = ""; }
        if (showCommand == " ") { UI_CONTROLLER.messageInfo_RELAY.text = "error: no more commands!"; }

        if (showCommand == "a") { UI_CONTROLLER.messageInfo_RELAY.text = ""; }
        if (showCommand == "a" || showCommand == "a " || showCommand == "a b" || showCommand == "a c" || showCommand == "") { UI_CONTROLLER.messageInfo_RELAY.text = ""; }
        if (showCommand == " ") { UI_CONTROLLER.messageInfo_RELAY.text = "error: no more commands!"; }

        if (showCommand == "a") { UI_CONTROLLER.messageInfo_RELAY.text = ""; }
        if (showCommand == "a" || showCommand == "a " || showCommand == "a b" || showCommand == "a c" || showCommand == "") { UI_CONTROLLER.messageInfo_RELAY.text = ""; }
        if (showCommand == " ") { UI_CONTROLLER.messageInfo_RELAY.text = "error: no more commands!"; }

        if (showCommand == "a") { UI_CONTROLLER.messageInfo_RELAY.text = ""; }
        if (showCommand == "a" || showCommand == "a " || showCommand == "a b" || showCommand == "a c" || showCommand == "") { UI_CONTROLLER.messageInfo_RELAY.text = ""; }
        if (showCommand == " ") { UI_CONTROLLER.messageInfo_RELAY.text = "error: no more commands!"; }

        if (showCommand == "a") { UI_CONTROLLER.messageInfo_RELAY.text = ""; }
        if (showCommand == "a" || showCommand == "a " || showCommand == "a b" || showCommand == "a c" || showCommand == "") { UI_CONTROLLER.messageInfo_RELAY.text = ""; }
        if (showCommand == " ") { UI_CONTROLLER.messageInfo_RELAY.text = "error: no more commands!"; }

        //MOVE (tier 1 to 3) (move, move to, move x, move y, move z)
        if (showCommand == "m") { UI_CONTROLLER.messageInfo_RELAY.text = "move / move x / move y / move z / move to"; }
        // Example: "m" lists all move forms, "mo" to "move" narrow it to "move", and "move " or
        // "move x" shows the axis forms. "move t" matches none of these, so the axis list from
        // "move " stays shown.
        if (showCommand == "mo" || showCommand == "mov" || showCommand == "move") { UI_CONTROLLER.messageInfo_RELAY.text = "move"; }
        if (showCommand == "move " || showCommand == "move " || showCommand == "move x" || showCommand == "move y" || showCommand == "move z") { UI_CONTROLLER.messageInfo_RELAY.text = "move x / move y / move z"; }
        if (showCommand == "move x " || showCommand == "move y " || showCommand == "move z " || showCommand == "move to ") { UI_CONTROLLER.messageInfo_RELAY.text = "error: no more commands!"; }

        if (showCommand == "a") { UI_CONTROLLER.messageInfo_RELAY.text = ""; }
        if (showCommand == "a" || showCommand == "a " || showCommand == "a b" || showCommand == "a c" || showCommand == "") { UI_CONTROLLER.messageInfo_RELAY.text = ""; }
        if (showCommand == " ") { UI_CONTROLLER.messageInfo_RELAY.text = "error: no more commands!"; }

        if (showCommand == "a") { UI_CONTROLLER.messageInfo_RELAY.text = ""; }
        if (showCommand == "a" || showCommand == "a " || showCommand == "a b" || showCommand == "a c" || showCommand == "") { UI_CONTROLLER.messageInfo_RELAY.text = ""; }
        if (showCommand == " ") { UI_CONTROLLER.messageInfo_RELAY.text = "error: no more commands!"; }

        //PAUSE PLAY  (tier 1)
        if (showCommand == "p") { UI_CONTROLLER.messageInfo_RELAY.text = "pause / play"; }
        // Pause and play share "p"; the second letter separates them, "pa" showing pause and "pl"
        // showing play.
        if (showCommand == "pa" || showCommand == "pau" || showCommand == "paus" || showCommand == "pause") { UI_CONTROLLER.messageInfo_RELAY.text = "pause"; }
        if (showCommand == "pl" || showCommand == "pla" || showCommand == "play") { UI_CONTROLLER.messageInfo_RELAY.text = "play"; }
        if (showCommand == "play " || showCommand == "pause ") { UI_CONTROLLER.messageInfo_RELAY.text = "error: no more commands!"; }

        if (showCommand == "a") { UI_CONTROLLER.messageInfo_RELAY.text = ""; }
        if (showCommand == "a" || showCommand == "a " || showCommand == "a b" || showCommand == "a c" || showCommand == "") { UI_CONTROLLER.messageInfo_RELAY.text = ""; }
        if (showCommand == " ") { UI_CONTROLLER.messageInfo_RELAY.text = "error: no more commands!"; }

        //NEW ROOM,  (tier 1)
        if (showCommand == "r") { UI_CONTROLLER.messageInfo_RELAY.text = "new Room / reset"; }
        if (showCommand == "r" || showCommand == "re" || showCommand == "res" || showCommand == "rese" || showCommand == "reset") { UI_CONTROLLER.messageInfo_RELAY.text = "reset"; }
        if (showCommand == "reset ") { UI_CONTROLLER.messageInfo_RELAY.text = "error: no more commands!"; }

        if (showCommand == "a") { UI_CONTROLLER.messageInfo_RELAY.text = ""; }
        if (showCommand == "a" || showCommand == "a " || showCommand == "a b" || showCommand == "a c" || showCommand == "") { UI_CONTROLLER.messageInfo_RELAY.text = ""; }
        if (showCommand == " ") { UI_CONTROLLER.messageInfo_RELAY.text = "error: no more commands!"; }

        if (showCommand == "a") { UI_CONTROLLER.messageInfo_RELAY.text = ""; }
        if (showCommand == "a" || showCommand == "a " || showCommand == "a b" || showCommand == "a c" || showCommand == "") { UI_CONTROLLER.messageInfo_RELAY.text = ""; }
        if (showCommand == " ") { UI_CONTROLLER.messageInfo_RELAY.text = "error: no more commands!"; }

        if (showCommand == "a") { UI_CONTROLLER.messageInfo_RELAY.text = ""; }
        if (showCommand == "a" || showCommand == "a " || showCommand == "a b" || showCommand == "a c" || showCommand == "") { UI_CONTROLLER.messageInfo_RELAY.text = ""; }
        if (showCommand == " ") { UI_CONTROLLER.messageInfo_RELAY.text = "error: no more commands!"; }

        if (showCommand == "a") { UI_CONTROLLER.messageInfo_RELAY.text = ""; }
        if (showCommand == "a" || showCommand == "a " || showCommand == "a b" || showCommand == "a c" || showCommand == "") { UI_CONTROLLER.messageInfo_RELAY.text = ""; }
        if (showCommand == " ") { UI_CONTROLLER.messageInfo_RELAY.text = "error: no more commands!"; }

        if (showCommand == "a") { UI_CONTROLLER.messageInfo_RELAY.text = ""; }
        if (showCommand == "a" || showCommand == "a " || showCommand == "a b" || showCommand == "a c" || showCommand == "") { UI_CONTROLLER.messageInfo_RELAY.text = ""; }
        if (showCommand == " ") { UI_CONTROLLER.messageInfo_RELAY.text = "error: no more commands!"; }

        if (showCommand == "a") { UI_CONTROLLER.messageInfo_RELAY.text = ""; }
        if (showCommand == "a" || showCommand == "a " || showCommand == "a b" || showCommand == "a c" || showCommand == "") { UI_CONTROLLER.messageInfo_RELAY.text = ""; }
        if (showCommand == " ") { UI_CONTROLLER.messageInfo_RELAY.text = "error: no more commands!"; }

        if (showCommand == "a") { UI_CONTROLLER.messageInfo_RELAY.text = ""; }
        if (showCommand == "a" || showCommand == "a " || showCommand == "a b" || showCommand == "a c" || showCommand == "") { UI_CONTROLLER.messageInfo_RELAY.text = ""; }
        if (showCommand == " ") { UI_CONTROLLER.messageInfo_RELAY.text = "error: no more commands!"; }

        if (showCommand == "a") { UI_CONTROLLER.messageInfo_RELAY.text = ""; }
        if (showCommand == "a" || showCommand == "a " || showCommand == "a b" || showCommand == "a c" || showCommand == "") { UI_CONTROLLER.messageInfo_RELAY.text = ""; }
        if (showCommand == " ") { UI_CONTROLLER.messageInfo_RELAY.text = "error: no more commands!"; }
    }
}
