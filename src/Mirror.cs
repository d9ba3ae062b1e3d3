using UnityEngine;

/// <summary>
/// Camera view on the Main Camera, enabled in the game when the camera setting is on.
/// </summary>
public class Mirror : MonoBehaviour
{
    public static bool Ogled;
}
