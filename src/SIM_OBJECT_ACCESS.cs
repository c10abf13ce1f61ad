using UnityEngine;
using TMPro;

/// <summary>
/// Holds references to an object's meshes, transform, rigidbody, collider and label for other
/// scripts to reach; it does nothing itself.
/// </summary>
public class SIM_OBJECT_ACCESS : MonoBehaviour
{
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

	public Transform OBJECT_TRANSFORM;

	public Rigidbody OBJECT_RIGIDBODY;

	public BoxCollider OBJECT_BOX_COLLIDER;

	/// <summary>
	/// World-space TextMeshPro, not the UI variant, so the label sits on the object in the scene.
	/// </summary>
	public TextMeshPro OBJECT_TEXT;


	// Start is called before the first frame update
	void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
