/*
 * Teleports colliding rigidbodies to the transform leadsTo and turns their velocity to match its
 * orientation. Only an object named "portal 1" looks up its destination, the object named "portal
 * 2", in Start and again from Update; elsewhere leadsTo stays as assigned in the inspector. A
 * collision teleports only when this object has no MOD_POWER or that component's hasPower is set.
 */
using UnityEngine;

public class MOD_PORTAL : MonoBehaviour
{

    public bool findDestPortal = true;
    public bool foundDestPortal;

    public bool oneWay=true;

    public Transform leadsTo;

    void Start()
    {
        if (this.gameObject.name == "portal 1")
        {
            //Find destination portal...
            if (GameObject.Find("portal 2"))
            {
                //Store destination portal...
                this.leadsTo = GameObject.Find("portal 2").transform;
                //Destination found!
                foundDestPortal = true;
                findDestPortal = false;
            }
            else
            {
                foundDestPortal = false;
                findDestPortal = true;
            }
        }
    }
    void Update()
    {
        // If the lookup in Start failed, the first Update tries once more and otherwise points
        // leadsTo at this portal itself. The next frame takes the else branch and marks the search
        // finished.
        if (this.findDestPortal == true && this.foundDestPortal == false)
        {
            if ((this.leadsTo == null) && (this.gameObject.name == "portal 1"))
            {
                if (GameObject.Find("portal 2"))
                {
                    this.leadsTo = GameObject.Find("portal 2").transform;
                    //Destination found!
                    findDestPortal = false;
                    foundDestPortal = true;
                }
                else
                {
                    this.leadsTo = this.gameObject.transform;
                    findDestPortal = false;
                    foundDestPortal = false;
                }
            }
        }
        else
        {
            this.findDestPortal = false;
            foundDestPortal = true;
        }
    }

    public void UPDATE_PORTAL_DESTINATION()
    {
        findDestPortal = true;
    }

    void OnCollisionEnter(Collision collision)
    {
        bool isMachine = false;
        bool hasPower = false;

        //CHECK IF MACHINE...
        if (this.gameObject.GetComponent<MOD_POWER>())
        {
            isMachine = true;
            if (this.gameObject.GetComponent<MOD_POWER>().hasPower == true)
            {
                hasPower = true;
            }
        }
        else
        {
            isMachine = false;
        }


        if (!isMachine || (isMachine && hasPower))
        {

            // Velocity is read before the move, mirrored across the plane whose normal is this
            // portal's forward, then carried from this portal's axes into the destination's. For
            // an unrotated portal, (0,0,5) becomes (0,0,-5), and a destination turned 180 degrees
            // about y sends it out as (0,0,5).
            Vector3 originVelocity = collision.rigidbody.velocity;

            //TELEPORT!
            collision.transform.position = this.leadsTo.position;        
            // Only a body tagged exactly "Player" has its height replaced by 1.69; others keep the
            // destination's height.
            if (collision.transform.gameObject.tag == "Player")
            {
                collision.transform.position = new Vector3(collision.transform.position.x, 1.69f, collision.transform.position.z);
            }

            originVelocity = Vector3.Reflect(originVelocity, this.gameObject.transform.forward);
            originVelocity = this.gameObject.transform.InverseTransformDirection(originVelocity);
            originVelocity = this.leadsTo.transform.TransformDirection(originVelocity);
            collision.rigidbody.velocity = originVelocity;

        }
    }
}
