using System;
using UnityEngine;

using TMPro;

public class ENTITY_DATA : MonoBehaviour
{
    //RUNTIME GAME OBJECTS
    [Serializable]
    public struct Data
    {
        //Transform
        public string name;
        public string prefab;
        public Vector3 pos;
        public Quaternion rot;
        public Vector3 scale;

        //Special Object
        public string id;
        public float origCost;
        public float cost;
        public string theme;
        public string tag;

        //Power
        public int powerLevel;
        public bool connectedPower;
        public bool overridePower;

        //MEsh Renderers
        public MeshRenderer OBJECT_MESH_A;
        public MeshRenderer OBJECT_MESH_B;
        public MeshRenderer OBJECT_MESH_C;
        public MeshRenderer OBJECT_MESH_D;
        public MeshRenderer OBJECT_MESH_E;
        public MeshRenderer OBJECT_MESH_F;
        public MeshRenderer OBJECT_MESH_G;
        public MeshRenderer OBJECT_MESH_H;
        public MeshRenderer OBJECT_MESH_I;
        public MeshRenderer OBJECT_MESH_J;

        //Transform
        public Transform OBJECT_TRANSFORM;

        //RigidBody
        public Rigidbody OBJECT_RIGIDBODY;

        //Box Collider
        public BoxCollider OBJECT_BOX_COLLIDER;
        
        //text
        public TextMeshPro OBJECT_TEXT;
        public string OBJECT_TEXT_VALUE;

        //Material
        public Material OBJECT_MATERIAL;
    }
    
    //entity data
    public Data entity;

    void Start()
    {
        //transform
        entity.name = gameObject.name;
        entity.tag = gameObject.tag;
        entity.pos = gameObject.transform.position;
        entity.rot = gameObject.transform.rotation;
        entity.scale = gameObject.transform.localScale;
        
        //material
        if (gameObject.GetComponent<Renderer>() != null)
        {
            entity.OBJECT_MATERIAL = gameObject.GetComponent<Renderer>().material;
        }
        
        //specialObject
        if (gameObject.GetComponent<MOD_SPECIAL_OBJECT>() != null)
        {
            MOD_SPECIAL_OBJECT m = gameObject.GetComponent<MOD_SPECIAL_OBJECT>();

            entity.id = m.objectID;
            entity.prefab = m.prefab;

            entity.origCost = m.objectOrigCost;
            entity.cost = m.objectCost;
            entity.theme = m.objectTheme;
        }

        //power
        if (gameObject.GetComponent<MOD_POWER>() != null)
        {
            MOD_POWER m = gameObject.GetComponent<MOD_POWER>();

            entity.powerLevel = m.powerLevel;
            entity.connectedPower = m.connectedToPowerSource;
            entity.overridePower = m.overridePower;
        }

        //SIM_OBJECT_ACCESS
        if (gameObject.GetComponent<SIM_OBJECT_ACCESS>() != null)
        {
            SIM_OBJECT_ACCESS m = gameObject.GetComponent<SIM_OBJECT_ACCESS>();

            entity.OBJECT_MESH_A = m.OBJECT_MESH_A;
            entity.OBJECT_MESH_B = m.OBJECT_MESH_B;
            entity.OBJECT_MESH_C = m.OBJECT_MESH_C;
            entity.OBJECT_MESH_D = m.OBJECT_MESH_D;
            entity.OBJECT_MESH_E = m.OBJECT_MESH_E;
            entity.OBJECT_MESH_F = m.OBJECT_MESH_F;
            entity.OBJECT_MESH_G = m.OBJECT_MESH_G;
            entity.OBJECT_MESH_H = m.OBJECT_MESH_H;
            entity.OBJECT_MESH_I = m.OBJECT_MESH_I;
            entity.OBJECT_MESH_J = m.OBJECT_MESH_J;

            entity.OBJECT_TRANSFORM = m.OBJECT_TRANSFORM;

            entity.OBJECT_RIGIDBODY = m.OBJECT_RIGIDBODY;

            entity.OBJECT_TEXT = m.OBJECT_TEXT;


            if (m.OBJECT_TEXT != null)
            {
                entity.OBJECT_TEXT_VALUE = m.OBJECT_TEXT.text;
            }
        }
    }
    
    public void UPDATE_ENTITY_DATA()
    {
        //transform
        entity.name = gameObject.name;
        entity.tag = gameObject.tag;
        entity.pos = gameObject.transform.position;
        entity.rot = gameObject.transform.rotation;
        entity.scale = gameObject.transform.localScale;

        //material
        if (gameObject.GetComponent<Renderer>() != null)
        {
            entity.OBJECT_MATERIAL = gameObject.GetComponent<Renderer>().material;
        }

        //specialObject
        if (gameObject.GetComponent<MOD_SPECIAL_OBJECT>() != null)
        {
            MOD_SPECIAL_OBJECT m = gameObject.GetComponent<MOD_SPECIAL_OBJECT>();

            entity.id = m.objectID;
            entity.prefab = m.prefab;

            entity.origCost = m.objectOrigCost;
            entity.cost = m.objectCost;
            entity.theme = m.objectTheme;
        }

        //power
        if (gameObject.GetComponent<MOD_POWER>() != null)
        {
            MOD_POWER m = gameObject.GetComponent<MOD_POWER>();

            entity.powerLevel = m.powerLevel;
            entity.connectedPower = m.connectedToPowerSource;
            entity.overridePower = m.overridePower;
        }

        //SIM_OBJECT_ACCESS
        if (gameObject.GetComponent<SIM_OBJECT_ACCESS>() != null)
        {
            SIM_OBJECT_ACCESS m = gameObject.GetComponent<SIM_OBJECT_ACCESS>();

            entity.OBJECT_MESH_A = m.OBJECT_MESH_A;
            entity.OBJECT_MESH_B = m.OBJECT_MESH_B;
            entity.OBJECT_MESH_C = m.OBJECT_MESH_C;
            entity.OBJECT_MESH_D = m.OBJECT_MESH_D;
            entity.OBJECT_MESH_E = m.OBJECT_MESH_E;
            entity.OBJECT_MESH_F = m.OBJECT_MESH_F;
            entity.OBJECT_MESH_G = m.OBJECT_MESH_G;
            entity.OBJECT_MESH_H = m.OBJECT_MESH_H;
            entity.OBJECT_MESH_I = m.OBJECT_MESH_I;
            entity.OBJECT_MESH_J = m.OBJECT_MESH_J;

            entity.OBJECT_TRANSFORM = m.OBJECT_TRANSFORM;

            entity.OBJECT_RIGIDBODY = m.OBJECT_RIGIDBODY;

            entity.OBJECT_TEXT = m.OBJECT_TEXT;
            if (m.OBJECT_TEXT != null)
            {
                entity.OBJECT_TEXT_VALUE = m.OBJECT_TEXT.text;
            }
        }
    }
}
