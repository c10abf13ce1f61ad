/*
 * Slides a door along one world axis between a closed point and an opened point that Start derives
 * from the door's position and scale. OpenDoor, CloseDoor, the K and L keys and trigger contacts
 * only set the isOpening and isClosing flags. Update then moves the transform a fixed 0.1 units
 * each frame toward the point that the set flag selects. isOpen changes only once a target is
 * reached, so during the motion it still reports the previous state. openDir picks the axis and
 * reverseDir flips which way the door opens.
 */
using UnityEngine;

public class MOD_OPEN_LR : MonoBehaviour
{

    public bool isLocked;
    /// <summary>
    /// Every setter in this class sets one of isOpening and isClosing and clears the other. Neither
    /// is cleared when the target is reached, so Update keeps testing that target every frame and
    /// resumes moving if the door is pushed back past it.
    /// </summary>
    public bool isOpening;
    public bool isClosing;
    /// <summary>
    /// Written only in Update, when the comparison against a target fails, and never by the calls
    /// that start a motion.
    /// </summary>
    public bool isOpen;

    /// <summary>
    /// Holds the raw localScale component for the chosen axis, so it ignores the mesh's own size
    /// and any parent scaling.
    /// </summary>
    public float doorWidth;
    /// <summary>
    /// All six targets are filled once in Start from the position at that moment, and moving the
    /// door afterwards does not shift them. Only the chosen axis differs from the starting
    /// position.
    /// </summary>
    public float closedX;
    public float closedY;
    public float closedZ;
    public float openedX;
    public float openedY;
    public float openedZ;

    /// <summary>
    /// Matched case-sensitively against "X", "Y" and "Z". Any other value, such as "x", leaves the
    /// targets at whatever values they held and makes Update move nothing.
    /// </summary>
    public string openDir = "X";
    /// <summary>
    /// With false the door opens toward the negative end of the axis and closes toward the positive
    /// end; true swaps both.
    /// </summary>
    public bool reverseDir;


    void Start()
    {

        if (this.openDir == "X")
        {
            doorWidth = this.gameObject.transform.localScale.x;

            // The closed point sits one 0.1 step beyond the starting position, on the side away
            // from the opening, so the first CloseDoor nudges the door about one step before
            // isOpen turns false.
            if (reverseDir == false)
            {
                closedX = this.gameObject.transform.position.x + 0.1f;
            }
            if (reverseDir == true)
            {
                closedX = this.gameObject.transform.position.x - 0.1f;
            }
            closedY = this.gameObject.transform.position.y;
            closedZ = this.gameObject.transform.position.z;

            // With x at 10 and localScale.x of 2, closedX is 10.1 and openedX is 7.25. Reversed,
            // closedX is 9.9 and openedX is 11.25.
            if (reverseDir == false)
            {
                openedX = this.gameObject.transform.position.x - (doorWidth + 0.75f);
            }
            // The two directions do not travel the same distance. With width 2, the normal door
            // moves 2.85 units from 10.1 to 7.25, but the reversed one moves only 1.35 units from
            // 9.9 to 11.25.
            if (reverseDir == true)
            {
                openedX = this.gameObject.transform.position.x + (doorWidth - 0.75f);
            }
            openedY = this.gameObject.transform.position.y;
            openedZ = this.gameObject.transform.position.z;

        }
        // For Y with y at 3 and localScale.y of 1, closedY is 3.1 and openedY is 1.25. Reversed,
        // closedY is 2.9 and openedY is 3.25.
        if (this.openDir == "Y")
        {
            doorWidth = this.gameObject.transform.localScale.y;

            closedX = this.gameObject.transform.position.x;
            if (reverseDir == false)
            {
                closedY = this.gameObject.transform.position.y + 0.1f;
            }
            if (reverseDir == true)
            {
                closedY = this.gameObject.transform.position.y - 0.1f;
            }
            closedZ = this.gameObject.transform.position.z;

            openedX = this.gameObject.transform.position.x;
            if (reverseDir == false)
            {
                openedY = this.gameObject.transform.position.y - (doorWidth + 0.75f);
            }
            if (reverseDir == true)
            {
                openedY = this.gameObject.transform.position.y + (doorWidth - 0.75f);
            }

            openedZ = this.gameObject.transform.position.z;
        }
        if (this.openDir == "Z")
        {
            // The Z branch reads its width from localScale.x, so a door sliding along Z moves by
            // its X scale.
            doorWidth = this.gameObject.transform.localScale.x;

            closedX = this.gameObject.transform.position.x;
            closedY = this.gameObject.transform.position.y;
            if (reverseDir == false)
            {
                closedZ = this.gameObject.transform.position.z + 0.1f;
            }
            if (reverseDir == true)
            {
                closedZ = this.gameObject.transform.position.z - 0.1f;
            }

            openedX = this.gameObject.transform.position.x;
            openedY = this.gameObject.transform.position.y;
            if (reverseDir == false)
            {
                openedZ = this.gameObject.transform.position.z - (doorWidth + 0.75f);
            }
            if (reverseDir == true)
            {
                openedZ = this.gameObject.transform.position.z + (doorWidth - 0.75f);
            }
        }

    }

    /// <summary>
    /// Polls the keys first, then runs the closing block before the opening block; only one of them
    /// can move the door in a frame because the flags are exclusive. Steps are not scaled by
    /// Time.deltaTime, so speed follows the frame rate: 0.1 per frame is 6 units a second at 60
    /// frames per second.
    /// </summary>
    void Update()
    {
        // Every door carrying this component reads the same key press, so K and L open or close
        // all of them together.
        if (Input.GetKeyDown(KeyCode.K))
        {
            this.OpenDoor();
        }
        if (Input.GetKeyDown(KeyCode.L))
        {
            this.CloseDoor();
        }

        if (this.isClosing == true)
        {
            if (this.openDir == "X")
            {
                if (reverseDir == false)
                {
                    // Closing from an open point of about 7.2 toward 10.1 takes 29 steps, give or
                    // take one from float rounding. isOpen turns false on the frame after the last
                    // step.
                    if (this.gameObject.transform.position.x < closedX)
                    {
                        float tempX = this.gameObject.transform.position.x;
                        float tempY = this.gameObject.transform.position.y;
                        float tempZ = this.gameObject.transform.position.z;
                        this.gameObject.transform.position = new Vector3(tempX + 0.1f, tempY, tempZ);
                    }
                    else
                    {
                        isOpen = false;
                    }
                }
                if (reverseDir == true)
                {
                    if (this.gameObject.transform.position.x > closedX)
                    {
                        float tempX = this.gameObject.transform.position.x;
                        float tempY = this.gameObject.transform.position.y;
                        float tempZ = this.gameObject.transform.position.z;
                        this.gameObject.transform.position = new Vector3(tempX - 0.1f, tempY, tempZ);
                    }
                    else
                    {
                        isOpen = false;
                    }
                }
            }
            if (this.openDir == "Y")
            {
                if (reverseDir == false)
                {
                    if (this.gameObject.transform.position.y < closedY)
                    {
                        float tempX = this.gameObject.transform.position.x;
                        float tempY = this.gameObject.transform.position.y;
                        float tempZ = this.gameObject.transform.position.z;
                        this.gameObject.transform.position = new Vector3(tempX, tempY + 0.1f, tempZ);
                    }
                    else
                    {
                        isOpen = false;
                    }
                }
                if (reverseDir == true)
                {
                    if (this.gameObject.transform.position.y > closedY)
                    {
                        float tempX = this.gameObject.transform.position.x;
                        float tempY = this.gameObject.transform.position.y;
                        float tempZ = this.gameObject.transform.position.z;
                        this.gameObject.transform.position = new Vector3(tempX, tempY - 0.1f, tempZ);
                    }
                    else
                    {
                        isOpen = false;
                    }
                }
            }
            if (this.openDir == "Z")
            {
                if (reverseDir == false)
                {
                    if (this.gameObject.transform.position.z < closedZ)
                    {
                        float tempX = this.gameObject.transform.position.x;
                        float tempY = this.gameObject.transform.position.y;
                        float tempZ = this.gameObject.transform.position.z;
                        this.gameObject.transform.position = new Vector3(tempX, tempY, tempZ + 0.1f);
                    }
                    else
                    {
                        isOpen = false;
                    }
                }
                if (reverseDir == true)
                {
                    if (this.gameObject.transform.position.z > closedZ)
                    {
                        float tempX = this.gameObject.transform.position.x;
                        float tempY = this.gameObject.transform.position.y;
                        float tempZ = this.gameObject.transform.position.z;
                        this.gameObject.transform.position = new Vector3(tempX, tempY, tempZ - 0.1f);
                    }
                    else
                    {
                        isOpen = false;
                    }
                }
            }
        }
        // Opening steps 0.1 units per frame and sets isOpen on the first frame its comparison
        // against the opened point fails.
        if (this.isOpening == true)
        {
            if (this.openDir == "X")
            {
                // A reversed door opens toward the positive end, so its test here is less-than,
                // while the closing block uses greater-than for it.
                if (reverseDir == true)
                {
                    if (this.gameObject.transform.position.x < openedX)
                    {
                        float tempX = this.gameObject.transform.position.x;
                        float tempY = this.gameObject.transform.position.y;
                        float tempZ = this.gameObject.transform.position.z;
                        this.gameObject.transform.position = new Vector3(tempX + 0.1f, tempY, tempZ);
                    }
                    else
                    {
                        isOpen = true;
                    }
                }

                if (reverseDir == false)
                {
                    // Starting from 10.1 with openedX 7.25, the door steps down while x is above
                    // 7.25 and stops near 7.2. That is up to one step past the opened point,
                    // because 0.1 does not divide the 2.85 distance.
                    if (this.gameObject.transform.position.x > openedX)
                    {
                        float tempX = this.gameObject.transform.position.x;
                        float tempY = this.gameObject.transform.position.y;
                        float tempZ = this.gameObject.transform.position.z;
                        this.gameObject.transform.position = new Vector3(tempX - 0.1f, tempY, tempZ);
                    }
                    else
                    {
                        isOpen = true;
                    }
                }
            }
            if (this.openDir == "Y")
            {
                if (reverseDir == true)
                {
                    if (this.gameObject.transform.position.y < openedY)
                    {
                        float tempX = this.gameObject.transform.position.x;
                        float tempY = this.gameObject.transform.position.y;
                        float tempZ = this.gameObject.transform.position.z;
                        this.gameObject.transform.position = new Vector3(tempX, tempY + 0.1f, tempZ);
                    }
                    else
                    {
                        this.isOpen = true;
                    }
                }
                if (reverseDir == false)
                {
                    if (this.gameObject.transform.position.y > openedY)
                    {
                        float tempX = this.gameObject.transform.position.x;
                        float tempY = this.gameObject.transform.position.y;
                        float tempZ = this.gameObject.transform.position.z;
                        this.gameObject.transform.position = new Vector3(tempX, tempY - 0.1f, tempZ);
                    }
                    else
                    {
                        this.isOpen = true;
                    }
                }
            }
            if (this.openDir == "Z")
            {
                if (reverseDir == true)
                {
                    if (this.gameObject.transform.position.z < openedZ)
                    {
                        float tempX = this.gameObject.transform.position.x;
                        float tempY = this.gameObject.transform.position.y;
                        float tempZ = this.gameObject.transform.position.z;
                        this.gameObject.transform.position = new Vector3(tempX, tempY, tempZ + 0.1f);
                    }
                    else
                    {
                        this.isOpen = true;
                    }
                }
                if (reverseDir == false)
                {
                    if (this.gameObject.transform.position.z > openedZ)
                    {
                        float tempX = this.gameObject.transform.position.x;
                        float tempY = this.gameObject.transform.position.y;
                        float tempZ = this.gameObject.transform.position.z;
                        this.gameObject.transform.position = new Vector3(tempX, tempY, tempZ - 0.1f);
                    }
                    else
                    {
                        this.isOpen = true;
                    }
                }
            }
        }

    }

    /// <summary>
    /// These only raise a flag, and Update does the moving. Each one ends the opposite motion.
    /// </summary>
    public void OpenDoor()
    {
        this.isOpening = true;
        this.isClosing = false;
    }
    public void CloseDoor()
    {
        this.isClosing = true;
        this.isOpening = false;
    }

    /// <summary>
    /// Unity calls this only when one of the two colliders is a trigger and at least one side has a
    /// Rigidbody. The tag test is exact and case-sensitive.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        if (other.tag == "OBJECTS" || other.tag == "PLAYER")
        {
            CORE_DEBUG.DebugFeedback("Door is opening!");
            this.isOpening = true;
            this.isClosing = false;
        }
    }
    /// <summary>
    /// No count of occupants is kept, so any one matching collider leaving starts the close even if
    /// another matching collider is still inside.
    /// </summary>
    public void OnTriggerExit(Collider other)
    {
        if (other.tag == "OBJECTS" || other.tag == "PLAYER")
        {
            CORE_DEBUG.DebugFeedback("Door is closing!");
            this.isClosing = true;
            this.isOpening = false;
        }
    }
}
