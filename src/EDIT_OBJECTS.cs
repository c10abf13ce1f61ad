/*
 * Rescales the object that MODULE_INTERACTION marks active, using the arrow keys, while the editor
 * is on and that object's HIGHLIGHT_OBJECT reports it selected.
 */
using UnityEngine;
using TMPro;


public class EDIT_OBJECTS : MonoBehaviour
{
    public GameObject gameController;
    public GameObject roomController;

    public Vector3 dir;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        #region SCALE_OBJECT

        if (MODULE_EDITOR.CORE_EDITOR_ON == true)
        {
            // All three conditions must hold, so an active object without a HIGHLIGHT_OBJECT is
            // never scaled.
            if (roomController.GetComponent<MODULE_INTERACTION>().activeObject != null && roomController.GetComponent<MODULE_INTERACTION>().activeObject.GetComponent<HIGHLIGHT_OBJECT>() && roomController.GetComponent<MODULE_INTERACTION>().activeObject.GetComponent<HIGHLIGHT_OBJECT>().isSelected == true)
            {
                // Control takes precedence: with Control and Shift both held, only the coarse step
                // applies.
                if (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl))
                {
                    // GetKeyDown gives one 0.1 step per press, so a scale of 1 becomes 1.1 after
                    // one Control+Up.
                    if (Input.GetKeyDown(KeyCode.UpArrow))
                    {
                        roomController.GetComponent<MODULE_INTERACTION>().activeObject.transform.localScale += new Vector3(0.1f, 0.1f, 0.1f);
                    }

                    if (Input.GetKeyDown(KeyCode.DownArrow))
                    {
                        // No lower bound is applied: from a scale of 0.05, Control+Down gives
                        // -0.05 on every axis.
                        roomController.GetComponent<MODULE_INTERACTION>().activeObject.transform.localScale -= new Vector3(0.1f, 0.1f, 0.1f);
                    }
                }

                else
                {
                    if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
                    {
                        // GetKey fires on every frame while the key is held, so this 0.01 step is
                        // per frame; at 60 frames per second, one second of holding adds 0.6.
                        if (Input.GetKey(KeyCode.UpArrow))
                        {
                            roomController.GetComponent<MODULE_INTERACTION>().activeObject.transform.localScale += new Vector3(0.01f, 0.01f, 0.01f);
                        }

                        if (Input.GetKey(KeyCode.DownArrow))
                        {
                            roomController.GetComponent<MODULE_INTERACTION>().activeObject.transform.localScale -= new Vector3(0.01f, 0.01f, 0.01f);
                        }
                    }
                }
            }
        }

        #endregion
    }
}
