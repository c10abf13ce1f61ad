using UnityEngine;

/// <summary>
/// Beam tool that pushes highlightable objects with a force along the camera's aim, only while an
/// editor object is highlighted or selected.
/// </summary>
public class RAYGUN_FIRE : MonoBehaviour
{
    // RAYGUN CONTROLS -------------------------------------------
    public GameObject gameController;
    public int raygunDamage = 1;

    /// <summary>
    /// Minimum seconds between shots; a click before Time.time passes the stored next-fire time is
    /// ignored.
    /// </summary>
    public float raygun_FireRate = 0.25f;           // how quickly can the raygun fire
    public float raygun_WeaponRange = 50f;          // raygun range
    /// <summary>
    /// Force added per hit, pushed against the surface normal, so the object moves away from the
    /// face that was hit.
    /// </summary>
    public float raygun_HitForce = 100f;            // raygun firepower 

    public Transform raygun_End;      // where the laser ends up

    private Camera mainCam;
    private float raygun_NextFire;



    // SHOW TRACER LIKE AN ASSHOLE
    private LineRenderer laserLine;
    /// <summary>
    /// Cached once and reused by every shot so each tracer flash does not allocate a new wait
    /// object.
    /// </summary>
    private WaitForSeconds raygun_ShotDuration = new WaitForSeconds(0.07f);

    void Start()
    {
        // look for main camera
        mainCam = Camera.main;

        // check for line component
        laserLine = GetComponent<LineRenderer>();

    } // END OF START


    // Update is called once per frame
    void Update()
    {
        // check for build mode

        if (MODULE_EDITOR.CORE_OBJECT_IS_HIGHLIGHTED || MODULE_EDITOR.CORE_OBJECT_IS_SELECTED)
        {
            // check for firing input
            if (Input.GetButtonDown("Fire1") && Time.time > raygun_NextFire)
            {
                // delay the next fire for the fireRate
                raygun_NextFire = Time.time + raygun_FireRate;

                // show effect for tracers
                StartCoroutine(ShotEffect());

                // vector of target
                Vector3 raygun_RayOrigin = mainCam.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0f));

                // set raygun muzzle point
                laserLine.SetPosition(0, raygun_End.position);

                // start firing ray
                RaycastHit raygun_Hit;
                // The ray starts at the screen centre, not the muzzle, so hits match the crosshair
                // while the drawn line starts at raygun_End.
                if (Physics.Raycast(raygun_RayOrigin, mainCam.transform.forward, out raygun_Hit, raygun_WeaponRange))
                {
                    // fire only at gameobjects within weapon range
                    laserLine.SetPosition(1, raygun_Hit.point);

                    // process hit on target object
                    // check for existing object
                    if (raygun_Hit.collider.gameObject != null && raygun_Hit.collider != null && raygun_Hit.rigidbody != null && raygun_Hit.transform.GetComponent<HIGHLIGHT_OBJECT>() && !raygun_Hit.transform.GetComponent<HIGHLIGHT_OBJECT>().isSelected && !raygun_Hit.transform.GetComponent<HIGHLIGHT_OBJECT>().isLocked)
					{
						// Selected or locked objects are skipped, so only free, unselected objects
						// with a rigidbody and HIGHLIGHT_OBJECT get pushed.
						raygun_Hit.rigidbody.AddForce(-raygun_Hit.normal * raygun_HitForce);
						Debug.Log("hit!");
					}
                    
                }
                else
                {
                    // out of range

                    laserLine.SetPosition(1, raygun_RayOrigin + (mainCam.transform.forward * raygun_WeaponRange));
                }

            } // raygun firing

        } // check for raygun
    
    } // END OF UPDATE

    // TRACERS BITCH
    private System.Collections.IEnumerator ShotEffect()
    {
        // Overlapping shots each start their own coroutine; the earliest to finish hides the line
        // even if a later shot is still showing.
        laserLine.enabled = true;
        yield return raygun_ShotDuration;
        laserLine.enabled = false;
    }

} // END OF RAYGUN FIRE
