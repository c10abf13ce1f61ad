using UnityEngine;

/// <summary>
/// What can be done with an object, and whether the pointer is on it.
/// </summary>
public class HIGHLIGHT_OBJECT : MonoBehaviour
{
    public bool isHighlighted;
    public bool isSelected;
    public bool isLocked;
    public bool isInteractable;
    public bool isGrabbable;
    public bool isDroppable;
    public bool isStatic;

    void OnMouseOver()
    {
        isHighlighted = true;
        MODULE_EDITOR.CORE_OBJECT_IS_HIGHLIGHTED = true;
    }

    void OnMouseExit()
    {
        isHighlighted = false;
        MODULE_EDITOR.CORE_OBJECT_IS_HIGHLIGHTED = false;
    }
}
