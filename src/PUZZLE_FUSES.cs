/*
 * Tracks three fuse slots and switches room power: each TURN_ON or TURN_OFF method sets one slot's
 * flag and then calls CHECK_FUSES. All flags start true, so the room counts as fully fused until a
 * fuse is removed.
 */
using UnityEngine;

public class PUZZLE_FUSES : MonoBehaviour
{
    private void Start()
    {
        // Both fields look up an object by the same name, ROOM.
        ROOM_POWER = GameObject.Find("ROOM");

        room2Power = GameObject.Find("ROOM");
    }

    // Update is called once per frame
    private void Update()
    {
    }

    public GameObject fuseSlotA, fuseSlotB, fuseSlotC;

    public bool fuseSlotA_ison = true;
    public bool fuseSlotB_ison = true;
    public bool fuseSlotC_ison = true;

    public GameObject ROOM_POWER;
    public GameObject room2Power;

    public void TURN_ON_FUSE_A()
    {
        fuseSlotA_ison = true;
        CHECK_FUSES();
    }

    public void TURN_ON_FUSE_B()
    {
        fuseSlotB_ison = true;
        CHECK_FUSES();
    }

    public void TURN_ON_FUSE_C()
    {
        fuseSlotC_ison = true;
        CHECK_FUSES();
    }

    public void TURN_OFF_FUSE_A()
    {
        fuseSlotA_ison = false;
        CHECK_FUSES();
    }

    public void TURN_OFF_FUSE_B()
    {
        fuseSlotB_ison = false;
        CHECK_FUSES();
    }

    public void TURN_OFF_FUSE_C()
    {
        fuseSlotC_ison = false;
        CHECK_FUSES();
    }

    /// <summary>
    /// The two conditions are opposites, so exactly one branch runs. With all three fuses on,
    /// POWER_ON is called once for powerOn and once more for powerConnected when each is true;
    /// removing any one fuse sets powerActive false and calls POWER_OFF.
    /// </summary>
    public void CHECK_FUSES()
    {
        if (fuseSlotA_ison == true && fuseSlotB_ison == true && fuseSlotC_ison == true)
        {
            ROOM_POWER.GetComponent<ROOM_POWER>().powerActive = true;
            if (room2Power.GetComponent<ROOM_POWER>().powerOn == true)
            {
                room2Power.GetComponent<ROOM_POWER>().POWER_ON();
            }

            if (room2Power.GetComponent<ROOM_POWER>().powerConnected == true)
            {
                room2Power.GetComponent<ROOM_POWER>().POWER_ON();
            }
        }

        if (fuseSlotA_ison == false || fuseSlotB_ison == false || fuseSlotC_ison == false) 
        {
            ROOM_POWER.GetComponent<ROOM_POWER>().powerActive = false;
            ROOM_POWER.GetComponent<ROOM_POWER>().POWER_OFF();
        }
    }
}
