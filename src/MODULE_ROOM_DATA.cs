/*
 * Serializable holder for a single list of ENTITY_DATA.Data entries, editorObjects.
 */
using System.Collections.Generic;

[System.Serializable]
public class MODULE_ROOM_DATA
{
    public List<ENTITY_DATA.Data> editorObjects;
}
