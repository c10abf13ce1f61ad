/*
 * Slides a pair of door transforms open while a "Player"-tagged collider is inside this object's
 * trigger, and back to their starting local positions after it leaves. Start records each door's
 * starting position, the trigger callbacks set the open flag, and Update eases each door toward
 * its target every frame. Locking, or requiring power when the MOD_POWER component on this object
 * has none, freezes the doors where they are without changing the open flag.
 */
using UnityEngine;

public class MOD_SLIDING_DOOR : MonoBehaviour
{
	private void Start()
	{
		// Runs once, so the cached position is each door's closed position as placed in the scene.
		if (leftDoor)
		{
			this.defaultLeftDoorPosition = leftDoor.localPosition;
		}
		if (rightDoor)
		{
			this.defaultRightDoorPosition = rightDoor.localPosition;
		}
	}

	private void Update()
	{
		// Both doors must be assigned, even though each is moved on its own axis.
		if (!leftDoor || !rightDoor)
		{
			return;
		}
		if (this.doorsAreLocked)
		{
			return;
		}
		if (this.doorsRequirePower)
		{
			// Rewritten every frame while power is required, so a value set in the inspector is
			// ignored then.
			if (GetComponent<MOD_POWER>().hasPower)
			{
				this.doorsHavePower = true;
			}
			else
			{
				this.doorsHavePower = false;
			}
			if (!this.doorsHavePower)
			{
				return;
			}
		}
		// Lerp with t = deltaTime × openSpeed covers that fraction of the remaining gap each
		// frame: at 60 fps and openSpeed 2, t ≈ 0.033, so a 3-unit gap shrinks by about 0.1 on the
		// first frame, slowing as it nears the target.
		if (this.leftDoorDirection == LeftDoorOpenDirection.xminus)
		{
			leftDoor.localPosition = new Vector3(Mathf.Lerp(leftDoor.localPosition.x, this.defaultLeftDoorPosition.x - (open ? this.openDistance : 0f), Time.deltaTime * this.openSpeed), leftDoor.localPosition.y, leftDoor.localPosition.z);
		}
		else if (this.leftDoorDirection == LeftDoorOpenDirection.xplus)
		{
			leftDoor.localPosition = new Vector3(Mathf.Lerp(leftDoor.localPosition.x, this.defaultLeftDoorPosition.x + (open ? this.openDistance : 0f), Time.deltaTime * this.openSpeed), leftDoor.localPosition.y, leftDoor.localPosition.z);
		}
		else if (this.leftDoorDirection == LeftDoorOpenDirection.y)
		{
			// The y and z choices only add openDistance, so these doors open toward positive local
			// y or z.
			leftDoor.localPosition = new Vector3(leftDoor.localPosition.x, Mathf.Lerp(leftDoor.localPosition.y, this.defaultLeftDoorPosition.y + (open ? this.openDistance : 0f), Time.deltaTime * this.openSpeed), leftDoor.localPosition.z);
		}
		else if (this.leftDoorDirection == LeftDoorOpenDirection.z)
		{
			leftDoor.localPosition = new Vector3(leftDoor.localPosition.x, leftDoor.localPosition.y, Mathf.Lerp(leftDoor.localPosition.z, this.defaultLeftDoorPosition.z + (open ? this.openDistance : 0f), Time.deltaTime * this.openSpeed));
		}
		// Each branch below returns, but nothing follows the chain, so no later work is skipped.
		if (this.rightDoorDirection == RightDoorOpenDirection.xminus)
		{
			rightDoor.localPosition = new Vector3(Mathf.Lerp(rightDoor.localPosition.x, this.defaultRightDoorPosition.x - (open ? this.openDistance : 0f), Time.deltaTime * this.openSpeed), rightDoor.localPosition.y, rightDoor.localPosition.z);
			return;
		}
		if (this.rightDoorDirection == RightDoorOpenDirection.xplus)
		{
			rightDoor.localPosition = new Vector3(Mathf.Lerp(rightDoor.localPosition.x, this.defaultRightDoorPosition.x + (open ? this.openDistance : 0f), Time.deltaTime * this.openSpeed), rightDoor.localPosition.y, rightDoor.localPosition.z);
			return;
		}
		if (this.rightDoorDirection == RightDoorOpenDirection.y)
		{
			rightDoor.localPosition = new Vector3(rightDoor.localPosition.x, Mathf.Lerp(rightDoor.localPosition.y, this.defaultRightDoorPosition.y + (open ? this.openDistance : 0f), Time.deltaTime * this.openSpeed), rightDoor.localPosition.z);
			return;
		}
		if (this.rightDoorDirection == RightDoorOpenDirection.z)
		{
			rightDoor.localPosition = new Vector3(rightDoor.localPosition.x, rightDoor.localPosition.y, Mathf.Lerp(rightDoor.localPosition.z, this.defaultRightDoorPosition.z + (open ? this.openDistance : 0f), Time.deltaTime * this.openSpeed));
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		// Called only when this object has a trigger collider and one side of the contact has a
		// Rigidbody.
		if (other.CompareTag("Player"))
		{
			open = true;
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			open = false;
		}
	}

	/// <summary>
	/// Each door slides along one local axis; xminus and xplus pick the sign on x.
	/// </summary>
	public LeftDoorOpenDirection leftDoorDirection = LeftDoorOpenDirection.y;

	public RightDoorOpenDirection rightDoorDirection = RightDoorOpenDirection.y;

	public bool doorsAreLocked;

	public bool doorsRequirePower;

	public bool doorsHavePower;

	public Transform leftDoor;

	public Transform rightDoor;

	/// <summary>
	/// Distance in local units between the closed and fully open positions.
	/// </summary>
	public float openDistance = 3f;

	public float openSpeed = 2f;

	private bool open;

	private Vector3 defaultLeftDoorPosition;

	private Vector3 defaultRightDoorPosition;

	public enum LeftDoorOpenDirection
	{
		xminus,
		xplus,
		y,
		z
	}

	public enum RightDoorOpenDirection
	{
		xminus,
		xplus,
		y,
		z
	}
}
