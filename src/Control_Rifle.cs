using UnityEngine;

/// <summary>
/// State of the sniper rifle's bolt, which gizmo reads and sets in its sniper branch.
/// </summary>
public class Control_Rifle : MonoBehaviour
{
    public static bool firstRecoil;
    public static bool zadnjiMetak;
    public static bool repetirOn;
    public static int brojmetkova;
    public static bool shooted;
}
