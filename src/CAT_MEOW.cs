/*
 * Plays this object's own audio at a random pitch on every collision, and a separate purr source
 * when a PLAYER_HAND object enters its trigger.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;

public class CAT_MEOW : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnCollisionEnter(Collision collision)
	{
		gameObject.GetComponent<AudioSource>().pitch = UnityEngine.Random.Range(0.25f, 1.25f);
		gameObject.GetComponent<AudioSource>().Play();
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "PLAYER_HAND")
		{
			CatPurr.Play();
		}
	}

	public AudioSource CatPurr;
}
