/*
 * Slides the object a fixed step along one world axis every frame and reverses it whenever its
 * trigger touches room geometry. Update reads motorDirection to pick the axis and
 * curMotorDirection to pick the sign, while OnTriggerEnter flips curMotorDirection so the next
 * Update moves the other way.
 */
using UnityEngine;

public class MOD_MOTOR : MonoBehaviour
{
    /// <summary>
    /// Axis mode is "Z", "X", "L/R" or "U/D"; any other value leaves the object still and is never
    /// reversed.
    /// </summary>
    public string motorDirection = "U/D";
    /// <summary>
    /// Must suit the mode, "UP"/"DOWN" for U/D and "LEFT"/"RIGHT" for the rest, or Update moves
    /// nothing.
    /// </summary>
    public string curMotorDirection = "DOWN"; //RIGHT/LEFT

    /// <summary>
    /// Applied per frame, not per second: at 1.0 and 60 frames per second the object covers 60
    /// units a second.
    /// </summary>
    public float motorSpeed = 1.0f;
    public Transform startPos;

    void Start()
    {
        startPos = gameObject.transform;
    }

    // Update is called once per frame
    void Update()
    {
        //check this object's direction - then apply the slide to it accordingly.
        if (motorDirection == "Z")
        {        
            // On Z, LEFT lowers z and RIGHT raises it.
            if(curMotorDirection == "LEFT") 
            {
                gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z - motorSpeed);
            }

            if (curMotorDirection == "RIGHT")
            {
                gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z + motorSpeed);
            }
        }

        // On X, LEFT raises x and RIGHT lowers it, the opposite sign to Z; the L/R block below
        // does the same.
        if (motorDirection == "X")
        {
            if (curMotorDirection == "LEFT")
            {
                gameObject.transform.position = new Vector3(gameObject.transform.position.x + motorSpeed, gameObject.transform.position.y, gameObject.transform.position.z);
            }

            if (curMotorDirection == "RIGHT")
            {
                gameObject.transform.position = new Vector3(gameObject.transform.position.x - motorSpeed, gameObject.transform.position.y, gameObject.transform.position.z);
            }
        }

        if (motorDirection == "L/R")
        {            
            if (curMotorDirection == "LEFT")
            {
                gameObject.transform.position = new Vector3(gameObject.transform.position.x + motorSpeed, gameObject.transform.position.y, gameObject.transform.position.z);
            }

            if (curMotorDirection == "RIGHT")
            {
                gameObject.transform.position = new Vector3(gameObject.transform.position.x - motorSpeed, gameObject.transform.position.y, gameObject.transform.position.z);
            }
        }

        // UP lowers y by motorSpeed and DOWN raises it.
        if (motorDirection == "U/D")
        {
            if (curMotorDirection == "UP")
            {
                gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - motorSpeed, gameObject.transform.position.z);
            }

            if (curMotorDirection == "DOWN")
            {
                gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + motorSpeed, gameObject.transform.position.z);
            }
        }
    }

    public void OnTriggerEnter(Collider collision)
    {
        // Only these four tags reverse the motor; touching anything else lets it keep sliding.
        if (collision.gameObject.tag == "ROOM" || collision.gameObject.tag == "ROOM_GROUND" || collision.gameObject.tag == "ROOM_CEILING" || collision.gameObject.tag == "ROOM_WALL")
        {
            // Any value other than UP, including a LEFT or RIGHT left over, becomes UP, so a
            // mismatched direction is pulled into the U/D pair.
            if (motorDirection == "U/D")
            {
                if (curMotorDirection == "UP")
                {
                    curMotorDirection = "DOWN";
                }
                else
                {
                    curMotorDirection = "UP";
                }
            }
            // Any value other than LEFT becomes LEFT, so UP or DOWN on these axes is pulled into
            // the LEFT/RIGHT pair.
            if (motorDirection == "L/R"|| motorDirection == "X" || motorDirection =="Z")
            {
                if (curMotorDirection == "LEFT")
                {
                    curMotorDirection = "RIGHT";
                }
                else
                {
                    curMotorDirection = "LEFT";
                }
            }
        }
    }
}
