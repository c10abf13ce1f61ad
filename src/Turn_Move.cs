using UnityEngine;

/// <summary>
/// The moving part of a machine: MOD_POWER enables it on power up and disables it on power down.
/// </summary>
public class Turn_Move : MonoBehaviour
{
    public float turnAmount = 1f;
    public float moveAmount;

    void Update()
    {
        transform.Rotate(0f, turnAmount, 0f);
        transform.Translate(0f, 0f, moveAmount);
    }
}
