/*
 * Makes this trigger a fuse slot: a fuse dropped in is snapped into place, frozen and powered, and
 * the slot reports it to a PUZZLE_FUSES component; taking it out reports the removal and powers
 * the fuse down. containsFuse records whether the slot holds a fuse, and whichFuse (A, B or C)
 * chooses which of the puzzle's methods is called. Because containsFuse starts true, a slot
 * ignores insertions until a fuse has first left it.
 */
using UnityEngine;

public class MOD_FUSE_SLOT : MonoBehaviour
{
    private void Start()
    {
        // The parent's name picks which scene object supplies PUZZLE_FUSES; for any other parent
        // name fuseBox keeps its Inspector value, and the slot must have a parent for this lookup.
        if (gameObject.transform.parent.name == "FUSE_BOX_A")
        {
            fuseBox = GameObject.Find("fuseSlotA");
        }

        if (gameObject.transform.parent.name == "FUSE_BOX_B")
        {
            fuseBox = GameObject.Find("fuseSlotB");
        }

        if (gameObject.transform.parent.name == "FUSE_BOX_C")
        {
            fuseBox = GameObject.Find("fuseSlotC");
        }
    }

    private void Update()
    {
    }

    public bool containsFuse = true;
    public GameObject fuseBox;
    public string whichFuse;

    public void OnTriggerEnter(Collider other)
    {
        // Colliders on layer 9 are ignored, and only an OBJECTS-tagged object with a
        // MOD_SPECIAL_OBJECT whose objectID is fuse goes on to change the slot.
        if (containsFuse == false && other.gameObject.layer != 9)
        {
            Debug.Log("fuse box " + whichFuse + " was activated!");
            if (other.gameObject.tag == "OBJECTS")
            {
                Debug.Log("a power device was inserted into slot " + whichFuse);
                if (other.gameObject.GetComponent<MOD_SPECIAL_OBJECT>())
                {
                    if (other.gameObject.GetComponent<MOD_SPECIAL_OBJECT>().objectID == "fuse")
                    {
                        if (other.gameObject.GetComponent<Rigidbody>())
                        {
                            // The fuse takes the slot's position and rotation and is frozen so
                            // physics keeps it seated; a fuse without a Rigidbody still counts but
                            // is not moved.
                            other.gameObject.transform.position = gameObject.transform.position;
                            other.gameObject.transform.rotation = gameObject.transform.rotation;
                            other.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                        }

                        // if the object has it's own power needs, power it up
                        if (other.gameObject.GetComponent<MOD_POWER>())
                        {
                            other.gameObject.GetComponent<MOD_POWER>().POWER_UP();
                        }

                        // containsFuse is set only for A, B or C, so any other whichFuse value
                        // powers the fuse up without marking the slot filled.
                        if (whichFuse == "A")
                        {
                            fuseBox.GetComponent<PUZZLE_FUSES>().TURN_ON_FUSE_A();
                            containsFuse = true;
                        }

                        if (whichFuse == "B")
                        {
                            fuseBox.GetComponent<PUZZLE_FUSES>().TURN_ON_FUSE_B();
                            containsFuse = true;
                        }

                        if (whichFuse == "C")
                        {
                            fuseBox.GetComponent<PUZZLE_FUSES>().TURN_ON_FUSE_C();
                            containsFuse = true;
                        }
                    }
                }
            }
        }
    }

    public void OnTriggerExit(Collider other)
    {
        if (containsFuse && other.gameObject.layer != 9)
        {
            Debug.Log("fuse box " + whichFuse + " was deactivated!");
            if (other.gameObject.tag == "OBJECTS")
            {
                Debug.Log("a power device was removed from slot " + whichFuse);

                if (other.gameObject.GetComponent<MOD_SPECIAL_OBJECT>())
                {
                    if (other.gameObject.GetComponent<MOD_SPECIAL_OBJECT>().objectID == "fuse")
                    {
                        if (whichFuse == "A")
                        {
                            fuseBox.GetComponent<PUZZLE_FUSES>().TURN_OFF_FUSE_A();
                            containsFuse = false;
                        }

                        if (whichFuse == "B")
                        {
                            fuseBox.GetComponent<PUZZLE_FUSES>().TURN_OFF_FUSE_B();
                            containsFuse = false;
                        }

                        if (whichFuse == "C")
                        {
                            fuseBox.GetComponent<PUZZLE_FUSES>().TURN_OFF_FUSE_C();
                            containsFuse = false;
                        }

                        // On removal the fuse box is told first and the fuse is powered down
                        // after; this step runs even when whichFuse is not A, B or C.
                        if (other.gameObject.GetComponent<MOD_POWER>())
                        {
                            other.gameObject.GetComponent<MOD_POWER>().POWER_DOWN();
                        }
                    }
                }
            }
        }
    }
}
