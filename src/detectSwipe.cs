using UnityEngine;

/// <summary>
/// Purchase flags: false until the store says the app is paid.
/// </summary>
public class detectSwipe : MonoBehaviour
{
    public static bool kupljenaApp;
    public static bool pro;
}
