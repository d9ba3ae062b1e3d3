using UnityEngine;

/// <summary>
/// Selection screen: a horizontal swipe steps through the guns and a tap picks the shown one,
/// which starts the game.
/// </summary>
public class swipeX : MonoBehaviour
{
    // Number of the picked gun; its prefab and clone are named after it.
    public static int pozicija;
    // Shorter moves count as a tap.
    public float minSwipe = 0.5f;

    private float startX;

    void OnMouseDown()
    {
        startX = Input.mousePosition.x;
    }

    void OnMouseUp()
    {
        // Ignored while the info or more-games panel is open, as on the main menu.
        if (guicontrol.infoOn || guicontrol.moreGamesActive)
        {
            return;
        }

        float swipe = Input.mousePosition.x - startX;
        if (swipe < -minSwipe)
        {
            GetComponent<_gunMenu>().gunPlus();
        }
        else if (swipe > minSwipe)
        {
            GetComponent<_gunMenu>().gunMinus();
        }
        else
        {
            pozicija = _gameControl.gunNum;
            _gameControl.menuInt = 2;
        }
    }
}
