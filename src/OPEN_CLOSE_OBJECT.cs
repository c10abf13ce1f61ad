/*
 * Slides this object open or closed by 0.1 units a frame after openObject or closeObject sets the
 * matching flags. Once the stop point is passed, Update clears the moving flag and sets isOpen or
 * isClosed. Speed follows the frame rate, since the steps are not scaled by time.
 */
using UnityEngine;

public class OPEN_CLOSE_OBJECT : MonoBehaviour
{
    private void Start()
    {
        closedPosition = gameObject.transform.position;
    }

    private void Update()
    {
        // UP stops at a height taken from the Y scale; DOWN, LEFT and RIGHT stop 1.25 times the
        // object's scale on that axis away from where it stood at Start.
        if (!isOpen && isOpening)
        {
            if (openDirection == "UP")
            {
                if (gameObject.transform.position.y <= gameObject.transform.localScale.y * 1.25) {
                    gameObject.transform.position += new Vector3(0.0f, 0.1f, 0f);
                }
                else { 
                    isOpen = true;
                    isOpening = false;
                }
            }

            if (openDirection == "DOWN")
            {
                // With closedPosition.y 3 and a Y scale of 2, the object keeps stepping down while
                // y is at least 0.5, so it stops one step past that, near 0.4.
                if (gameObject.transform.position.y >= closedPosition.y - gameObject.transform.localScale.y * 1.25) {
                    gameObject.transform.position -= new Vector3(0.0f, 0.1f, 0f);
                }
                else {
                    isOpen = true;
                    isOpening = false;
                }
            }

            if (openDirection == "LEFT")
            {
                if (gameObject.transform.position.x >= closedPosition.x - gameObject.transform.localScale.x * 1.25) {
                    gameObject.transform.position -= new Vector3(0.1f, 0.0f, 0f);
                }
                else {
                    isOpen = true;
                    isOpening = false;
                }
            }

            if (openDirection == "RIGHT")
            {
                if (gameObject.transform.position.x <= closedPosition.x + gameObject.transform.localScale.x * 1.25) {
                    gameObject.transform.position += new Vector3(0.1f, 0.0f, 0f);
                }
                else {
                    isOpen = true;
                    isOpening = false;
                }
            }
        }

        // Only a DOWN close is handled, and it stops at a fixed world height of 1.5 rather than at
        // closedPosition; any other closeDirection leaves isClosing true with no movement.
        if (!isClosed && isClosing)
        {
            if (closeDirection == "DOWN")
            {
                if (gameObject.transform.position.y >= 1.5)
                {
                    gameObject.transform.position -= new Vector3(0.0f, 0.1f, 0f);
                }
                else { 
                    isClosed = true;
                    isClosing = false;
                }
            }
        }
    }

    public string openDirection = "UP";
    public bool isOpening = false;
    public bool isOpen = false;
    public string closeDirection = "DOWN";
    public bool isClosing = false;
    public bool isClosed = true;
    /// <summary>
    /// Captured once at Start and used as the starting point for DOWN, LEFT and RIGHT openings.
    /// </summary>
    private Vector3 closedPosition;

    /// <summary>
    /// Each call cancels any opening in progress and clears both end states, so a close requested
    /// mid-open moves from wherever the object stands.
    /// </summary>
    public void closeObject()
    {
        isOpen = false;
        isClosed = false;
        isClosing = true;
        isOpening = false;
    }

    public void openObject()
    {
        isOpen = false;
        isClosed = false;
        isClosing = false;
        isOpening = true;
    }
}
