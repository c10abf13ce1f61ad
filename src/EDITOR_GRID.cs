using UnityEngine;
using TMPro;


/// <summary>
/// Shows the grid mesh only while hovered, and only with the editor and grid enabled.
/// </summary>
public class EDITOR_GRID : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// OnMouseOver needs a collider on this object to fire.
    /// </summary>
    public void OnMouseOver()
    {
        if(MODULE_EDITOR.EDITOR_GRID_ON == true && MODULE_EDITOR.CORE_EDITOR_ON == true)
        {
            gameObject.GetComponent<MeshRenderer>().enabled = true;
        }
        else
        {
            gameObject.GetComponent<MeshRenderer>().enabled = false;
        }
    }

    public void OnMouseExit()
    {
        // If the editor turns off while hovered, OnMouseOver has already hidden the mesh.
        if (MODULE_EDITOR.EDITOR_GRID_ON == true && MODULE_EDITOR.CORE_EDITOR_ON == true)
        {
            gameObject.GetComponent<MeshRenderer>().enabled = false;
        }
    }
}
