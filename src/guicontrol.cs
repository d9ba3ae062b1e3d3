using UnityEngine;

/// <summary>
/// Canvas: the back steps between screens, the settings, info and more-games panels, the settings
/// toggles and the interstitial.
/// </summary>
public class guicontrol : MonoBehaviour
{
    public static bool settingsBool;
    public static bool infoOn;
    public static bool moreGamesActive;
    public static bool camOn;
    // Times the game was left; _gameControl asks for an interstitial at 4.
    public static int P;

    public GameObject moreGamesPanel;

    /// <summary>
    /// Closes the info panel and goes one screen back toward the main menu.
    /// </summary>
    void CallIN()
    {
        infoOn = false;
        if (_gameControl.menuInt == 2)
        {
            P++;
            _gameControl.menuInt = 1;
        }
        else if (_gameControl.menuInt == 1)
        {
            _gameControl.menuInt = 0;
        }
    }

    void back()
    {
        _gameControl.menuInt = 0;
        Destroy(GameObject.Find("MeniRotate(Clone)"));
    }

    void settingsOff()
    {
        settingsBool = false;
    }

    void mGamesBooFALSE()
    {
        moreGamesActive = false;
    }

    void reklama()
    {
        PozoviReklamu();
    }

    void PozoviReklamu()
    {
        if (Application.isEditor == false)
        {
            using (var cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (var obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    obj_Activity.Call("ShowInterstitial", string.Empty);
                }
            }
        }
    }

    public void settingsOn()
    {
        settingsBool = true;
    }

    public void info()
    {
        infoOn = true;
    }

    public void moreGames()
    {
        moreGamesPanel.SetActive(true);
        moreGamesActive = true;
    }

    public void slowmoToggle()
    {
        _gameControl.slowmo = !_gameControl.slowmo;
    }

    public void ammoToggle()
    {
        _gameControl.ammo = !_gameControl.ammo;
    }

    public void flashToggle()
    {
        _gameControl.flash = !_gameControl.flash;
    }

    public void vibrateToggle()
    {
        _gameControl.vibrate = !_gameControl.vibrate;
    }

    public void mirrorToggle()
    {
        _gameControl.mirror = !_gameControl.mirror;
    }

    public void rafalToggle()
    {
        _gameControl.rafal = !_gameControl.rafal;
    }

    public void camToggle()
    {
        camOn = !camOn;
    }
}
