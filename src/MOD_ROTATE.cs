/*
 * Spins this object's transform about any combination of its local X, Y and Z axes by
 * rotationSpeed degrees each frame while rotation is on. START_ROTATION enables one axis per call,
 * adding it to any already enabled. PAUSE_ROTATION and PLAY_ROTATION toggle motion but keep the
 * chosen axes, while STOP_ROTATION also clears them.
 */
using UnityEngine;

public class MOD_ROTATE : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		if (this.isRotating)
		{
			if (this.isRotatingOnX)
			{
				// The step is per frame and not scaled by Time.deltaTime, so the turning rate
				// follows the frame rate.
				gameObject.transform.Rotate(this.rotationSpeed, 0f, 0f);
			}
			if (this.isRotatingOnY)
			{
				gameObject.transform.Rotate(0f, this.rotationSpeed, 0f);
			}
			if (this.isRotatingOnZ)
			{
				gameObject.transform.Rotate(0f, 0f, this.rotationSpeed);
			}
		}
	}

	public void START_ROTATION(string axis)
	{
		// Motion is switched on even when axis matches none of the letters below, in which case
		// nothing turns until an axis is added.
		this.isRotating = true;
		if (axis == "X" || axis == "x")
		{
			this.isRotatingOnX = true;
		}
		if (axis == "Y" || axis == "y")
		{
			this.isRotatingOnY = true;
		}
		if (axis == "Z" || axis == "z")
		{
			this.isRotatingOnZ = true;
		}
	}

	public void STOP_ROTATION()
	{
		this.isRotating = false;
		this.isRotatingOnX = false;
		this.isRotatingOnY = false;
		this.isRotatingOnZ = false;
	}

	public void PAUSE_ROTATION()
	{
		this.isRotating = false;
	}

	public void PLAY_ROTATION()
	{
		this.isRotating = true;
	}

	public bool isRotating;

	public bool isRotatingOnX;

	public bool isRotatingOnY;

	public bool isRotatingOnZ;

	public float rotationSpeed = 1f;
}
