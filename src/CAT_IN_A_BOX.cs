/*
 * Counts cat objects inside this trigger volume. Each frame it keeps the doors locked and the clue
 * showing a remaining count, until the count reaches 18. Then it unlocks the doors once and stops
 * updating.
 */
using System;
using TMPro;
using UnityEngine;

public class CAT_IN_A_BOX : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		// Once caughtEm is set, this block is skipped until a cat leaving the trigger clears it,
		// which relocks the doors on the next frame.
		if (!caughtEm)
		{
			if (catCount == 18)
			{
				doors.GetComponent<MOD_SLIDING_DOOR>().doorsAreLocked = false;
				caughtEm = true;
				roomClue.text = "Vet Day:\n\n (" + Convert.ToString(catTotal - 9) + ") Cats Halloween\n Which no cat is a fan,\n So get to it,\n Quickly now, and,\n Cat-ch them if you can!";
				return;
			}
			doors.GetComponent<MOD_SLIDING_DOOR>().doorsAreLocked = true;
			caughtEm = false;
			// Integer division: with catTotal 9 and catCount 5, the clue shows 9 - 2 = 7.
			roomClue.text = "Vet Day:\n\n (" + Convert.ToString(catTotal - catCount / 2) + ") Cats Halloween\n Which no cat is a fan,\n So get to it,\n Quickly now, and,\n Cat-ch them if you can!";
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "OBJECTS" && other.gameObject.name == "catty" && other.gameObject.name != "paintball")
		{
			catCount++;
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "OBJECTS" && other.gameObject.name == "catty" && other.gameObject.name != "paintball")
		{
			caughtEm = false;
			catCount--;
		}
	}

	public TextMeshPro roomClue;

	public int catCount;

	public int catTotal = 9;

	public bool caughtEm;

	public GameObject doors;
}
