/*
 * Declares a MonoBehaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class MOD_SYSTEM : MonoBehaviour
{
    private void Start()
    {
    }
    private void Update()
    {
    }
}
