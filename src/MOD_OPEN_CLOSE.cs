/*
 * Turns the object 90 degrees about its local Y axis on each Space press while its trigger holds
 * any collider.
 */
using UnityEngine;

public class MOD_OPEN_CLOSE : MonoBehaviour
{
    public string hingeAxis = "X";
    public bool closeEnough;
    public bool isOpen;
    public int openRotation = -90;
    public int closeRotation;
    private int collidersInside;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (closeEnough == true)
        {
            // Opening turns by -90 and closing by +90, so isOpen must start matching the real
            // pose.
            if(Input.GetKeyDown(KeyCode.Space)  && (isOpen == true))
            {
                transform.Rotate(0, 90, 0);
                isOpen = false;
            }
            else if (Input.GetKeyDown(KeyCode.Space) && (isOpen == false)) {
                transform.Rotate(0, -90, 0); 
                isOpen = true;
            }
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        collidersInside++;
        closeEnough = true;
    }

    public void OnTriggerExit(Collider other)
    {
        collidersInside--;
        // With two colliders inside and one leaving, the count is 1 and closeEnough stays true.
        closeEnough = collidersInside > 0;
    }
}
