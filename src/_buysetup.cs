using UnityEngine;

/// <summary>
/// Purchase flag: false until the store says the app is paid.
/// </summary>
public class _buysetup : MonoBehaviour
{
    public static bool isbought;
}
