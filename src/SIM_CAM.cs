/*
 * Turns keyboard and mouse input into room-editing actions, but only while SIM_CONTROLLER's static
 * sim-mode flag is on. Each frame it reads the static selected-object relay it shares with
 * SIM_CONTROLLER. It either edits that object or, when nothing is selected, casts a ray from
 * simCam through the mouse and acts on the object under the cursor. Left click sets the selection
 * and moves the build cube relay onto it, holding the button drags it over a ground plane, Delete
 * sells for half the original cost, and right click asks SIM_CONTROLLER to build above the hit.
 * Keyboard and scroll actions are skipped while a UI element holds the EventSystem selection, and
 * most mouse actions are skipped while the pointer is over UI.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SIM_CAM : MonoBehaviour
{
    /// <summary>
    /// Provides the SIM_CONTROLLER component that receives the sell and EXPOSE_OBJECT calls from
    /// this camera.
    /// </summary>
    public GameObject simController;
    /// <summary>
    /// Rays for picking, scaling, rotating, selling, dragging and building are cast from this
    /// camera, while field-of-view changes go to the Camera on this script's own GameObject.
    /// </summary>
    public Camera simCam;
    /// <summary>
    /// ray and hit are reused by every raycast in Update, so each action overwrites the previous
    /// one's values within the same frame.
    /// </summary>
    public Ray ray;
    public RaycastHit hit;
    public GameObject objectToPlace;
    /// <summary>
    /// Counts frames the left button has been held; dragging only begins once it reaches 10, and
    /// button release resets it to 0.
    /// </summary>
    public int dragCounter;
    /// <summary>
    /// Position of the object at the moment it was selected; the drag code uses only originalY, to
    /// keep the object at that height.
    /// </summary>
    public float originalX;
    public float originalY;
    public float originalZ;

    // Start is called before the first frame update
    void Start ()
    {

    }

    // Update is called once per frame
    void Update ()
    {
        // Mouse edit controls relight
        if (SIM_CONTROLLER.SIM_MODE_ON_RELAY == true)
        {
            if (SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY != null)
            {
                // G gives the selected object a Rigidbody so it can settle vertically under
                // physics.
                if (Input.GetKeyDown(KeyCode.G) && EventSystem.current.currentSelectedGameObject == null)
                {
                    // The Rigidbody is only added when the object has none yet.
                    if (SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<Rigidbody>() == null)
                    {
                        SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY.AddComponent<Rigidbody>();
                    }
                    // Plain assignment first replaces any earlier constraints; the two |= then add
                    // X and Z, so the only freedom left is Y position.
                    SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
                    SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<Rigidbody>().constraints |= RigidbodyConstraints.FreezePositionX;
                    SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY.GetComponent<Rigidbody>().constraints |= RigidbodyConstraints.FreezePositionZ;
                }
            }

            // Y Pos
            if (Input.GetKeyDown(KeyCode.UpArrow) && EventSystem.current.currentSelectedGameObject == null && SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY != null)
            {
                // GetKeyDown fires once per press, so each press moves the object 0.25 units along
                // its own up axis, since Translate defaults to local space.
                SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY.transform.Translate(0, 0.25f, 0);
            }
            if (Input.GetKeyDown(KeyCode.DownArrow) && EventSystem.current.currentSelectedGameObject == null && SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY != null)
            {
                SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY.transform.Translate(0, -0.25f, 0);
            }

            // Z Pos / Move Forward/Side
            if (Input.GetKeyDown(KeyCode.LeftArrow) && EventSystem.current.currentSelectedGameObject == null && SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY != null)
            {
                // The left arrow moves one unit forward along the object's local Z, and the right
                // arrow moves one unit back.
                SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY.transform.Translate(0, 0, 1);
            }
            if (Input.GetKeyDown(KeyCode.RightArrow) && EventSystem.current.currentSelectedGameObject == null && SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY != null)
            {
                SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY.transform.Translate(0, 0, -1);
            }

            // Fov
            if (EventSystem.current.currentSelectedGameObject == null)
            {
                // GetKey and the scroll axis are read every frame, so holding W for 5 frames takes
                // a field of view of 60 down to 40, and holding W and S together cancels out.
                if (Input.GetKey(KeyCode.S) || Input.GetAxis("Mouse ScrollWheel") < 0f)
                {
                    GetComponent<Camera>().fieldOfView = GetComponent<Camera>().fieldOfView + 4;
                }
                if (Input.GetKey(KeyCode.W) || Input.GetAxis("Mouse ScrollWheel") > 0f)
                {
                    GetComponent<Camera>().fieldOfView = GetComponent<Camera>().fieldOfView - 4;
                }
            }

            // Looking
            if (EventSystem.current.currentSelectedGameObject == null)
            {
                if (Input.GetKey(KeyCode.Q))
                {
                    // Turns the GameObject of CORE_ACCESS.SIM_CAM_CONTROLLER_RELAY by 2 degrees
                    // around Y each frame Q or E is held, rather than rotating this camera
                    // directly.
                    CORE_ACCESS.SIM_CAM_CONTROLLER_RELAY.gameObject.transform.Rotate(0f, -2, 0f);
                }
                if (Input.GetKey(KeyCode.E))
                {
                    CORE_ACCESS.SIM_CAM_CONTROLLER_RELAY.gameObject.transform.Rotate(0f, 2, 0f);
                }
            }

            // Scale
            if (EventSystem.current.currentSelectedGameObject == null)
            {
                // R grows the target by 0.1 on every axis, so a scale of (1,1,1) becomes
                // (1.1,1.1,1.1).
                if (Input.GetKeyDown(KeyCode.R))
                {
                    if (SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY != null)
                    {
                        SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY.gameObject.transform.localScale += new Vector3(0.1f, 0.1f, 0.1f);
                    }
                    else
                    {
                        ray = simCam.ScreenPointToRay(Input.mousePosition);
                        if (Physics.Raycast(ray, out hit))
                        {
                            // Every GameObject has a Transform, so the target is decided by having
                            // a parent and by its tag: objects at the scene root and objects
                            // tagged untagged or ROOM_GROUND are left alone.
                            if (hit.collider.GetComponent<Transform>() && hit.collider.transform.parent != null && hit.collider.gameObject.tag != "untagged"
                                && hit.collider.gameObject.tag != "ROOM_GROUND")
                            {
                                hit.collider.gameObject.transform.localScale += new Vector3(0.1f, 0.1f, 0.1f);
                            }
                        }
                    }
                }
                if (Input.GetKeyDown(KeyCode.F))
                {
                    if (SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY != null)
                    {
                        // F subtracts 0.1 per axis, so (0.1,0.1,0.1) becomes (0,0,0) after one
                        // press and (-0.1,-0.1,-0.1) after another.
                        SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY.gameObject.transform.localScale -= new Vector3(0.1f, 0.1f, 0.1f);
                    }
                    else
                    {
                        ray = simCam.ScreenPointToRay(Input.mousePosition);
                        if (Physics.Raycast(ray, out hit))
                        {
                            if (hit.collider.GetComponent<Transform>() && hit.collider.transform.parent != null && hit.collider.gameObject.tag != "untagged"
                                && hit.collider.gameObject.tag != "ROOM_GROUND")
                            {
                                hit.collider.gameObject.transform.localScale -= new Vector3(0.1f, 0.1f, 0.1f);
                            }
                        }
                    }
                }
            }

            // Rotate
            if (EventSystem.current.currentSelectedGameObject == null)
            {
                if (Input.GetKeyDown(KeyCode.Z))
                {
                    if (SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY != null)
                    {
                        // Holding either Shift key chooses a 15-degree step instead of 45 around
                        // the object's local Y; eight plain presses of Z make a full turn.
                        if (Input.GetKey(KeyCode.RightShift) || Input.GetKey(KeyCode.LeftShift))
                        {
                            SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY.gameObject.transform.Rotate(0, 15, 0);
                        }
                        else
                        {
                            SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY.gameObject.transform.Rotate(0, 45, 0);
                        }
                    }
                    else
                    {
                        ray = simCam.ScreenPointToRay(Input.mousePosition);
                        if (Physics.Raycast(ray, out hit))
                        {
                            if (hit.collider.GetComponent<Transform>() && hit.collider.transform.parent != null && hit.collider.gameObject.tag != "untagged"
                                && hit.collider.gameObject.tag != "ROOM_GROUND")
                            {
                                if (Input.GetKey(KeyCode.RightShift) || Input.GetKey(KeyCode.LeftShift))
                                {
                                    hit.collider.gameObject.transform.Rotate(0, 15, 0);
                                }
                                else
                                {
                                    hit.collider.gameObject.transform.Rotate(0, 45, 0);
                                }
                            }
                        }
                    }
                }
                // X mirrors Z with negative angles, using the same Shift step and the same target
                // rules.
                if (Input.GetKeyDown(KeyCode.X))
                {
                    if (SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY != null)
                    {
                        if (Input.GetKey(KeyCode.RightShift) || Input.GetKey(KeyCode.LeftShift))
                        {
                            SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY.gameObject.transform.Rotate(0, -15, 0);
                        }
                        else
                        {
                            SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY.gameObject.transform.Rotate(0, -45, 0);
                        }
                    }
                    else
                    {
                        ray = simCam.ScreenPointToRay(Input.mousePosition);
                        if (Physics.Raycast(ray, out hit))
                        {
                            if (hit.collider.GetComponent<Transform>() && hit.collider.transform.parent != null && hit.collider.gameObject.tag != "untagged"
                                && hit.collider.gameObject.tag != "ROOM_GROUND")
                            {
                                if (Input.GetKey(KeyCode.RightShift) || Input.GetKey(KeyCode.LeftShift))
                                {
                                    hit.collider.gameObject.transform.Rotate(0, -15, 0);
                                }
                                else
                                {
                                    hit.collider.gameObject.transform.Rotate(0, -45, 0);
                                }
                            }
                        }
                    }
                }
            }

            // Sell
            if (EventSystem.current.currentSelectedGameObject == null)
            {
                // Unlike the other keys, selling also requires that the pointer is not over UI.
                if (Input.GetKeyDown(KeyCode.Delete) && !EventSystem.current.IsPointerOverGameObject())
                {
                    if (SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY != null)
                    {
                        // When an object is selected, selling is left entirely to
                        // SIM_CONTROLLER.SIM_SELL_OBJECT.
                        simController.GetComponent<SIM_CONTROLLER>().SIM_SELL_OBJECT();
                    }
                    else
                    {
                        ray = simCam.ScreenPointToRay(Input.mousePosition);
                        if (Physics.Raycast(ray, out hit))
                        {
                            // The filter here also excludes walls and ceilings, so room structure
                            // can be scaled and rotated but not sold.
                            if (hit.collider.GetComponent<Transform>() && hit.collider.transform.parent != null && hit.collider.gameObject.tag != "untagged"
                                && hit.collider.gameObject.tag != "ROOM_GROUND" && hit.collider.gameObject.tag != "ROOM_WALL" && hit.collider.gameObject.tag != "ROOM_CEILING")
                            {
                                // When the collider sits directly under one of the room container
                                // objects, or is tagged ROOM_PUZZLES, the collider's own object is
                                // the item to sell; otherwise its parent is treated as the item.
                                if (hit.collider.transform.parent.GetComponent<Transform>().gameObject.name == "ROOM_OBJECTS" || hit.collider.transform.parent.GetComponent<Transform>().gameObject.name == "ROOM_FLOOR" || hit.collider.transform.parent.GetComponent<Transform>().gameObject.name == "ROOM_WALLS" || hit.collider.gameObject.tag == "ROOM_PUZZLES")
                                {
                                    if (hit.collider.gameObject.GetComponent<MOD_SPECIAL_OBJECT>())
                                    {
                                        // Adds half of objectOrigCost to myMoney, refreshes the
                                        // money label with a leading dollar sign, and then
                                        // destroys the item.
                                        CORE_ACCESS.SIM_CONTROLLER_RELAY.GetComponent<SIM_CONTROLLER>().myMoney = CORE_ACCESS.SIM_CONTROLLER_RELAY.GetComponent<SIM_CONTROLLER>().myMoney + (hit.collider.gameObject.GetComponent<MOD_SPECIAL_OBJECT>().objectOrigCost / 2);
                                        CORE_ACCESS.SIM_CONTROLLER_RELAY.GetComponent<SIM_CONTROLLER>().myMoneyUI.text = "$" + System.Convert.ToString(CORE_ACCESS.SIM_CONTROLLER_RELAY.GetComponent<SIM_CONTROLLER>().myMoney);
                                        Destroy(hit.collider.gameObject);
                                    } else
                                    {
                                        // Objects without MOD_SPECIAL_OBJECT stay in place and
                                        // only produce a feedback message.
                                        CORE_DEBUG.DebugFeedback("Can't sell that!");
                                    }
                                } else
                                {
                                    // Here the collider belongs to a grouped model, so the price
                                    // and the destroy apply to the parent object.
                                    if (hit.collider.transform.parent.gameObject.GetComponent<MOD_SPECIAL_OBJECT>())
                                    {
                                        CORE_ACCESS.SIM_CONTROLLER_RELAY.GetComponent<SIM_CONTROLLER>().myMoney = CORE_ACCESS.SIM_CONTROLLER_RELAY.GetComponent<SIM_CONTROLLER>().myMoney + (hit.collider.transform.parent.gameObject.GetComponent<MOD_SPECIAL_OBJECT>().objectOrigCost / 2);
                                        CORE_ACCESS.SIM_CONTROLLER_RELAY.GetComponent<SIM_CONTROLLER>().myMoneyUI.text = "$" + System.Convert.ToString(CORE_ACCESS.SIM_CONTROLLER_RELAY.GetComponent<SIM_CONTROLLER>().myMoney);
                                        Destroy(hit.collider.transform.parent.gameObject);
                                    } else
                                    {
                                        CORE_DEBUG.DebugFeedback("Can't sell that!");
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Left click
            if (Input.GetMouseButtonDown(0) && !EventSystem.current.IsPointerOverGameObject())
            {
                ray = simCam.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray, out hit))
                {
                    if (hit.collider.GetComponent<Transform>())
                    {
                        // The selection is cleared first, so a click that matches none of the
                        // cases below leaves nothing selected. The build cube still jumps to
                        // hit.transform, which is the Rigidbody's transform when the collider has
                        // one.
                        SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY = null;
                        SIM_CONTROLLER.SIM_MODE_BUILD_CUBE_RELAY.transform.position = hit.transform.position;

                        if (hit.collider.transform.parent != null)
                        {
                            // Uses the same container rule as selling: for container children, the
                            // collider's own object becomes the selection, but only if it has
                            // MOD_SPECIAL_OBJECT.
                            if (hit.collider.transform.parent.GetComponent<Transform>().gameObject.name == "ROOM_OBJECTS" || hit.collider.transform.parent.GetComponent<Transform>().gameObject.name == "ROOM_FLOOR" || hit.collider.transform.parent.GetComponent<Transform>().gameObject.name == "ROOM_WALLS" || hit.collider.gameObject.tag == "ROOM_PUZZLES")
                            {
                                if (hit.collider.gameObject.GetComponent<MOD_SPECIAL_OBJECT>())
                                {
                                    SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY = hit.collider.gameObject;

                                    // The static relay is assigned before SIM_SELECT_OBJECT runs.
                                    SIM_CONTROLLER.SIM_SELECT_OBJECT();
                                    // Records the position at selection time; the assignment below
                                    // writes back the same values it has just read.
                                    originalY = SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY.transform.position.y;
                                    originalZ = SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY.transform.position.z;
                                    originalX = SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY.transform.position.x;
                                    SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY.transform.position = new Vector3(originalX, originalY, originalZ);

                                    SIM_CONTROLLER.SIM_MODE_BUILD_CUBE_RELAY.transform.position = hit.collider.gameObject.transform.position;

                                    // Shows the name with half the original cost, the same amount
                                    // a sale would refund.
                                    CORE_DEBUG.DebugFeedback(hit.collider.name + " - $" + (hit.collider.gameObject.GetComponent<MOD_SPECIAL_OBJECT>().objectOrigCost / 2));
                                    simController.GetComponent<SIM_CONTROLLER>().EXPOSE_OBJECT();
                                }
                            }
                            else
                            {
                                // Parent is probably a mod or a parent group for the object model
                                if (hit.collider.transform.parent.gameObject.GetComponent<MOD_SPECIAL_OBJECT>())
                                {
                                    // For a grouped model, the parent becomes the selection,
                                    // provided it has MOD_SPECIAL_OBJECT.
                                    SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY = hit.collider.transform.parent.gameObject;
                                    SIM_CONTROLLER.SIM_SELECT_OBJECT();
                                    originalY = SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY.transform.position.y;
                                    originalZ = SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY.transform.position.z;
                                    originalX = SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY.transform.position.x;
                                    SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY.transform.position = new Vector3(originalX, originalY, originalZ);

                                    SIM_CONTROLLER.SIM_MODE_BUILD_CUBE_RELAY.transform.position = hit.collider.transform.parent.gameObject.transform.position;

                                    CORE_DEBUG.DebugFeedback(hit.collider.transform.parent.gameObject.name + " - $" + (hit.collider.transform.parent.gameObject.GetComponent<MOD_SPECIAL_OBJECT>().objectOrigCost / 2));
                                    simController.GetComponent<SIM_CONTROLLER>().EXPOSE_OBJECT();
                                }
                            }
                        }
                        else
                        {
                            // A root-level object is selected whether or not it has
                            // MOD_SPECIAL_OBJECT; only the price message depends on that
                            // component.
                            SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY = hit.collider.gameObject;
                            SIM_CONTROLLER.SIM_SELECT_OBJECT();
                            originalY = SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY.transform.position.y;
                            originalZ = SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY.transform.position.z;
                            originalX = SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY.transform.position.x;
                            SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY.transform.position = new Vector3(originalX, originalY, originalZ);

                            SIM_CONTROLLER.SIM_MODE_BUILD_CUBE_RELAY.transform.position = hit.collider.gameObject.transform.position;

                            if (hit.collider.gameObject.GetComponent<MOD_SPECIAL_OBJECT>())
                            {
                                CORE_DEBUG.DebugFeedback(hit.collider.name + " - $" + (hit.collider.gameObject.GetComponent<MOD_SPECIAL_OBJECT>().objectOrigCost / 2));
                            }
                            simController.GetComponent<SIM_CONTROLLER>().EXPOSE_OBJECT();
                        }
                    }
                }
            }

            // Move object
            if (Input.GetMouseButton(0) && !EventSystem.current.IsPointerOverGameObject())
            {
                // The 10-frame delay keeps a short click from moving the object; the first move
                // happens on the 11th frame the button is held.
                if (dragCounter == 10)
                {
                    if (SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY != null)
                    {
                        var yPosition = 0;
                        var ray = simCam.ScreenPointToRay(Input.mousePosition);
                        // A horizontal plane at y = 0; Plane.Raycast returns false when the ray is
                        // parallel to it or points away, and in that case the object stays put.
                        var yPlane = new Plane(Vector3.up, Vector3.up * yPosition);
                        // selectedTransform.transform is the same Transform, so the next
                        // assignment moves the selected object itself.
                        var selectedTransform = SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY.transform;
                        if (yPlane.Raycast(ray, out var hitdist))
                        {
                            // targetPoint lies on y = 0 under the cursor.
                            var targetPoint = ray.GetPoint(hitdist);
                            selectedTransform.transform.position = targetPoint;
                            // Together with the next line, this leaves the object at the plane's x
                            // and z with y restored to originalY. For example, an object selected
                            // at (3,2,5) and dragged to a ground point (8,0,1) ends at (8,2,1).
                            SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY.transform.position = new Vector3(SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY.transform.position.x, SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY.transform.position.y + 4, SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY.transform.position.z);
                            SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY.transform.position = new Vector3(SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY.transform.position.x, originalY, SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY.transform.position.z);

                            // The build cube follows the object on every drag frame.
                            SIM_CONTROLLER.SIM_MODE_BUILD_CUBE_RELAY.transform.position = SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY.transform.position;
                        }
                    }
                }
                else
                {
                    dragCounter = dragCounter + 1;
                }
            }

            // Move put down
            // Releasing the button resets the drag delay, also over UI, so the next drag again
            // waits 10 frames.
            if (Input.GetMouseButtonUp(0))
            {
                // This reset happens even when the release is over UI.
                dragCounter = 0;
            }
            if (Input.GetMouseButtonUp(0) && !EventSystem.current.IsPointerOverGameObject())
            {
                if (SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY != null)
                {
                    // On release, the build cube is aligned with the object's final position.
                    SIM_CONTROLLER.SIM_MODE_BUILD_CUBE_RELAY.transform.position = SIM_CONTROLLER.SIM_MODE_SELECTED_OBJECT_RELAY.transform.position;
                }
            }

            // Right click
            if (Input.GetMouseButtonDown(1) && !EventSystem.current.IsPointerOverGameObject())
            {
                ray = simCam.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray, out hit))
                {
                    if (hit.collider.GetComponent<Transform>())
                    {
                        // Build object atop hit point
                        if (hit.collider.transform.parent != null)
                        {
                            // The build position is one unit above the hit object's pivot. It is
                            // passed with a default-constructed Quaternion and a zero Vector3.
                            Vector3 simViewPosition = hit.collider.gameObject.transform.position;
                            simViewPosition.y = simViewPosition.y + 1;
                            CORE_ACCESS.SIM_CONTROLLER_RELAY.GetComponent<SIM_CONTROLLER>().BUILD_OBJECT_AT_POSITION(simViewPosition, new Quaternion(), new Vector3());
                        }
                        else
                        {
                            // Root-level hits use the same placement as parented ones.
                            Vector3 simViewPosition = hit.collider.gameObject.transform.position;
                            simViewPosition.y = simViewPosition.y + 1;
                            CORE_ACCESS.SIM_CONTROLLER_RELAY.GetComponent<SIM_CONTROLLER>().BUILD_OBJECT_AT_POSITION(simViewPosition, new Quaternion(), new Vector3());
                        }
                    }
                }
                    
            }
        }
    }
}
