using UnityEngine;

/// <summary>
/// How hard and how fast the gun shakes; the scripts set it when the magazine goes in and the
/// handle moves.
/// </summary>
public class shakeRotate : MonoBehaviour
{
    public static float rotateFloat;
    public static float rotate;
}
