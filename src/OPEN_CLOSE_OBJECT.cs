using UnityEngine;

/// <summary>
/// Moves the object by 0.1 units per frame while opening or closing, so movement speed depends on
/// frame rate.
/// </summary>
public class OPEN_CLOSE_OBJECT : MonoBehaviour
{
    private void Start()
    {
        
    }

    private void Update()
    {
        // Only the UP direction has a stop condition; DOWN, LEFT and RIGHT keep moving every frame
        // while isOpening stays true.
        if (!isOpen && isOpening)
        {
            if (openDirection == "UP")
            {
                // The stop height compares world Y with 1.25 times the local Y scale; with scale 2
                // the object rises until Y passes 2.5.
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
                gameObject.transform.position -= new Vector3(0.0f, 0.1f, 0f);
            }

            if (openDirection == "LEFT")
            {
                gameObject.transform.position -= new Vector3(0.1f, 0.0f, 0f);
            }

            if (openDirection == "RIGHT")
            {
                gameObject.transform.position += new Vector3(0.1f, 0.0f, 0f);
            }
        }

        if (!isClosed && isClosing)
        {
            // Closing only handles DOWN and stops once Y falls below 1.5, a fixed world height
            // independent of the object's scale.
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
    /// Both flags start false on each call so a close can interrupt an opening in progress.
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
