/*
 * Runs a single scene as a set of screens chosen by the static menuInt, and keeps purchase and
 * mirror state in PlayerPrefs. Other scripts write menuInt, for example _startMenu sets it to 1.
 * Update compares menuInt with smalMenuInt and, on a difference, starts the loading coroutine
 * once. After the end of that frame, loading rebuilds the screen by destroying and instantiating
 * prefabs by their clone names, switching the background colour and the colour ramp, choosing the
 * camera size, and showing or hiding the Android banner. Update also drives the Escape key, which
 * closes the innermost open panel or steps back one screen. The many public static fields are
 * shared with the other scripts, so any write to them affects this flow.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.ImageEffects;

public class _gameControl : MonoBehaviour
{

    public GameObject panelExit;
    public GameObject moreGamesPanel;
    public SpriteRenderer Pozadina;


    public static bool runonce = true;
    private bool bannerBool;
    private bool advOnStart;
    private bool dialogOn;
    private int rand;

    /// <summary>
    /// Set in loading's game case to the name of the newly instantiated prefab, then logged and
    /// passed to the Android activity.
    /// </summary>
    public static string stat; 

    

    private Color color;

    private bool nijeKupljena;

    /// <summary>
    /// Holds the camera's ColorCorrectionRamp as a plain MonoBehaviour, because only its enabled
    /// flag is used: off on the main menu and on in the game.
    /// </summary>
    private MonoBehaviour skripta;

    public static int BulletNum;
    public static int gunNum;
    public static bool load;

    /// <summary>
    /// Screen index, as labelled in loading: 0 main menu, 1 selection, 2 game, 3 info. Writing a
    /// new value is enough to switch screens, because Update reacts on the next frame.
    /// </summary>
    public static int menuInt;
    /// <summary>
    /// Last menuInt value that loading was started for. Several writes to menuInt within one frame
    /// cause only one loading run, for the final value.
    /// </summary>
    public int smalMenuInt;
    
    public static bool revoBool;
    public static bool slowmo;
    public static bool ammo;

    public static bool flash;
    public static bool vibrate;
    public static bool mirror;
    public static bool rafal;
    

    void OnEnable()
    {

    }

    /// <summary>
    /// Marks the app as bought for this session by setting _buysetup.isbought and
    /// detectSwipe.kupljenaApp, which every ad and banner branch in this class checks. It stores 0
    /// under "kupiti" and 1 under "kupljenaAplikacija".
    /// </summary>
    public void Kupljena()
    {
        detectSwipe.pro = false;

        _buysetup.isbought = true;

        detectSwipe.pro = false;
        PlayerPrefs.SetInt("kupiti", (detectSwipe.pro ? 1 : 0));
        PlayerPrefs.Save();
        Debug.Log("pro = " + detectSwipe.pro);

        detectSwipe.kupljenaApp = true;
        PlayerPrefs.SetInt("kupljenaAplikacija", (detectSwipe.kupljenaApp ? 1 : 0));
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Removes the "kupiti" key, so the next Start finds no key and leaves nijeKupljena false. If
    /// the selection screen is open, it also asks the Canvas to go back.
    /// </summary>
    public void Ponistena()
    {
        PlayerPrefs.DeleteKey("kupiti");
        PlayerPrefs.Save();
        Debug.Log("kupiti = ");

        if (_gameControl.menuInt == 1)
        {
            GameObject.Find("Canvas").SendMessage("back");
        }
    }


    // Use this for initialization
    void Start()
    {                   
        // Grey of 102/255 (about 0.4) for the menu background; loading's case 0 restores the same
        // colour after the game sets it to black.
        Pozadina.color = new Color(102f/255f, 102f/255f, 102f/255f);
        skripta = Camera.main.GetComponent<ColorCorrectionRamp>();
        
        skripta.enabled = false;

        if (moreGamesPanel.activeInHierarchy == false)
        {
            guicontrol.moreGamesActive = false;
        }

        advOnStart = false;
        // nijeKupljena becomes true only when a stored value is above 0. With no key it keeps its
        // default of false.
        if (PlayerPrefs.HasKey("kupiti"))
        {
            nijeKupljena = PlayerPrefs.GetInt("kupiti") > 0 ? true : false;
        }


        // rand is not assigned anywhere in this class, so gunNum starts at 0. _gunMenu.Update then
        // wraps 0 to its element count.
        gunNum = rand;
        // Builds the screen for the starting menuInt, because Update's change check does not fire
        // while smalMenuInt already equals menuInt.
        StartCoroutine("loading");
        // The integer overload of Random.Range excludes its upper bound, so BulletNum is 1 to 5.
        BulletNum = Random.Range(1, 6);


        // RESET Mirror 
        Mirror.Ogled = false;
        PlayerPrefs.SetInt("Ogled", (Mirror.Ogled ? 1 : 0));
        PlayerPrefs.Save();
    }


    // Update is called once per frame
    void Update()
    {
        // Slow motion applies only on screen 2 while settings are closed; fixedDeltaTime is scaled
        // too, so physics steps stay in proportion, for example 0.02 * 0.25 = 0.005 seconds.
        if (slowmo && menuInt == 2 && !guicontrol.settingsBool)
        {
            Time.timeScale = 0.25f;
            Time.fixedDeltaTime = 0.02f * Time.timeScale;
        }
        else
        {
            Time.timeScale = 1f;
            Time.fixedDeltaTime = 0.02f * Time.timeScale;
        }

        // On Android the hardware back button arrives as KeyCode.Escape, so this block is the back
        // navigation.
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            // While settings are open, Escape only closes them (else branch), and no screen change
            // happens.
            if (!guicontrol.settingsBool)
            {

                if (menuInt == 2)
                {
                    GameObject.Find("Canvas").SendMessage("CallIN");

                    // When the game is not bought, reaching 4 or more sends reklama and resets
                    // guicontrol.P to 0. When it is bought, P is left unchanged.
                    if (guicontrol.P >= 4)
                    {
                        if (_buysetup.isbought == false)
                        {
                            GameObject.Find("Canvas").SendMessage("reklama");
                            guicontrol.P = 0;
                            Debug.Log("REKLAMA!!!!!!");
                        }
                        else
                        {
                            Debug.Log("KUPLJENA");
                        }
                    }
                }


                if (menuInt == 1)
                {

                    // Escape first closes an open more-games panel. Only with that panel closed
                    // does it leave the screen or close the info view.
                    if (moreGamesPanel.activeInHierarchy == true)
                    {
                        moreGamesPanel.SetActive(false);
                        guicontrol.moreGamesActive = false;
                        GameObject.Find("Canvas").SendMessage("mGamesBooFALSE");
                    }
                    else
                    {

                        if (guicontrol.infoOn == false)
                        {
                            // Setting menuInt to 0 is picked up by the change check at the end of
                            // this same Update, which starts loading for the main menu.
                            menuInt = 0;
                        }
                        else
                        {
                            GameObject.Find("Canvas").SendMessage("CallIN");
                        }
                        //destroyGunHolders
                        Destroy(GameObject.Find(swipeX.pozicija + "(Clone)"));
                        Destroy(GameObject.Find("MeniRotate(Clone)"));

                    }
                }
                else
                {
                    if (menuInt == 0)
                    {
                        if (moreGamesPanel.activeInHierarchy == true)
                        {
                            moreGamesPanel.SetActive(false);
                            guicontrol.moreGamesActive = false;
                            GameObject.Find("Canvas").SendMessage("mGamesBooFALSE");


                        }
                        else
                        {
                            if (guicontrol.infoOn == false)
                            {
                                // dialogOn changes only after WaitForBool's 0.05 s delay. The
                                // first press shows panelExit and removes the menu, and the next
                                // press restores the menu through RemoveExitPanel.
                                if (dialogOn == true)
                                {
                                    RemoveExitPanel();
                                }
                                else
                                {
                                    panelExit.SetActive(true);
                                    Destroy(GameObject.Find("Menu(Clone)"));
                                    StartCoroutine("WaitForBool");
                                }
                            }
                            else
                            {
                                // With info open on the main menu, Escape closes it and resets
                                // Mirror.Ogled, saving 0 under "Ogled" as Start does.
                                GameObject.Find("Canvas").SendMessage("CallIN");
                                Mirror.Ogled = false;
                                PlayerPrefs.SetInt("Ogled", (Mirror.Ogled ? 1 : 0));
                                PlayerPrefs.Save();
                                guicontrol.infoOn = false;
                            }

                            // Removes the selected gun prefab, whose instance name is the prefab
                            // name plus "(Clone)", if it is still in the scene.
                            if (GameObject.Find(swipeX.pozicija + "(Clone)") != null)
                            {
                                Destroy(GameObject.Find(swipeX.pozicija + "(Clone)"));
                                Debug.Log(" Destroy (GameObject.Find (swipeX.pozicija + \"(Clone)\") " );
                            }

                        }
                    }
                }
            }
            else
            {
                guicontrol.settingsBool = false;
                GameObject.Find("Canvas").SendMessage("settingsOff");
            }
        }


        // LOADING
        if (smalMenuInt != menuInt)
        {
            
            // Recording the value before starting loading means the coroutine is started once per
            // change, not on every frame.
            smalMenuInt = menuInt;
            StartCoroutine("loading");
        }
    }

   

    public void ExitGame()
    {
        // Application.Quit has no effect when running in the editor, so only the log appears
        // there.
        Application.Quit();
        Debug.Log("EXIT");
    }

    /// <summary>
    /// Recreates the Menu prefab under this object if none exists, hides the exit panel and
    /// schedules the dialogOn flip back.
    /// </summary>
    public void RemoveExitPanel()
    {
        if(GameObject.Find ("Menu(Clone)") == null)
        {
            GameObject menu = Instantiate(Resources.Load("Menu")) as GameObject;
            menu.transform.parent = this.transform;
        }
        

        panelExit.SetActive(false);
        StartCoroutine("WaitForBool");
    }

    IEnumerator WaitForBool()
    {
        yield return new WaitForSeconds(0.05f);
        dialogOn = !dialogOn;
    }

    /// <summary>
    /// Waiting for the end of the frame lets Destroy calls made earlier in the frame complete, so
    /// the Find checks below see the updated scene.
    /// </summary>
    IEnumerator loading()
    {
        
        yield return new WaitForEndOfFrame();

        if (moreGamesPanel.activeInHierarchy == false)
        {
            guicontrol.moreGamesActive = false;
        }

        // MENU
        switch (menuInt)
        {
            case 3: // INFO
                {
                    // The info screen only sets load; its content is handled elsewhere.
                    load = true;
                    break;
                }
            case 2: // GAME
                {
                    skripta.enabled = true;
                    Pozadina.color = new Color(0, 0, 0);
                    yield return new WaitForEndOfFrame();

                    bannerBool = false;

                    // The Mirror component on the main camera is turned on only when
                    // guicontrol.camOn is set, and case 0 turns it off again.
                    if (guicontrol.camOn)
                    {
                        GameObject.Find("Main Camera").GetComponent<Mirror>().enabled = true;
                        Debug.Log("cam true");
                    }
                    load = true;


                    // Adv load at start
                    if (advOnStart == false)
                    {
                        if (detectSwipe.kupljenaApp == false)
                        {
                            if (_buysetup.isbought == false)
                            {
                                GameObject.Find("Canvas").SendMessage("reklama");
                                advOnStart = true;
                                Debug.Log("Free");
                            }
                        }
                        else
                        {
                            Debug.Log("KUPLJENA");
                        }
                    }





                    // Chooses the orthographic size from the aspect ratio. For example, 1920x1080
                    // gives 1.78 and size 5, 1280x800 gives 1.6 and size 6, and 1024x768 gives
                    // 1.33, size 7 and the panelAnim43 animation.
                    if (Camera.main.aspect >= 1.7f) // 16/9
                    {
                        Debug.Log("16:9");

                        GameObject.Find("Canvas").GetComponent<Animator>().Play("panelAnim");
                        GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 5;
                    }
                    else
                    {
                        if (Camera.main.aspect >= 1.5f) // 16/10
                        {
                            Debug.Log("16:10");
                            GameObject.Find("Canvas").GetComponent<Animator>().Play("panelAnim");
                            GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 6;
                        }
                        else // 4:3
                        {
                            Debug.Log("4:3");
                            GameObject.Find("Canvas").GetComponent<Animator>().Play("panelAnim43");
                            GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize = 7;
                        }
                    }


                    yield return new WaitForSeconds(0.1f);

                    // Loads the prefab named by swipeX.pozicija from Resources and parents it
                    // under TheGame. Unity names the instance with a "(Clone)" suffix, which is
                    // the name later Find calls look for.
                    GameObject go = Instantiate(Resources.Load(swipeX.pozicija.ToString())) as GameObject;
                    go.transform.parent = GameObject.Find("TheGame").transform;
                    stat = go.transform.name;



                    if (Application.isEditor == false)
                    {
                        // Outside the editor, gets the current Android activity through
                        // UnityPlayer and calls its HideBanner method. The using blocks dispose
                        // the Java references afterwards.
                        using (var cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                        {
                            using (var obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                            {
                                obj_Activity.Call("HideBanner", string.Empty);

                            }
                        }
                    }
                    Debug.Log("flurry info = " + stat);
                    Destroy(GameObject.Find("MeniRotate(Clone)"));

                    // Flurry
                    if (Application.isEditor == false)
                    {
                        using (var cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                        {
                            using (var obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                            {
                                // Sends the instance name, with the "Redni Broj:" prefix, to the
                                // activity's callFlurry_single method.
                                obj_Activity.Call("callFlurry_single", "Redni Broj:" + stat);

                            }
                        }
                    }
                    break;
                }
            case 1: // SELECTION
                {
                    yield return new WaitForEndOfFrame();

                    if (moreGamesPanel.activeInHierarchy == false)
                    {
                        guicontrol.moreGamesActive = false;
                    }

                   
                    
                        load = true;
                        bannerBool = true;
                        // With revoBool false, the selection screen is built: old gun and menu
                        // clones are removed, MeniRotate is spawned and the banner is shown if not
                        // bought. With revoBool true, menuInt is set straight back to 0, which the
                        // next Update turns into the main menu.
                        if (revoBool == false)
                        {

                            Destroy(GameObject.Find(gunNum + "(Clone)"));
                            Destroy(GameObject.Find("HandgunMenu(Clone)"));
                            Destroy(GameObject.Find("Menu(Clone)"));

                            GameObject go = Instantiate(Resources.Load("MeniRotate")) as GameObject;
                            go.transform.parent = this.transform;

                            if (Application.isEditor == false)
                            {
                                if (detectSwipe.kupljenaApp == false && _buysetup.isbought == false )
                                {
                                    using (var cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                                    {
                                        using (var obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                                        {
                                            obj_Activity.Call("ShowBanner", string.Empty);
                                        }
                                    }
                                }
                                   
                            }

                        }
                        else
                        {
                            menuInt = 0;
                        }
                    
                    break;
                }
            case 0:
                { 
                    // Returning to the main menu turns the colour ramp off and restores the grey
                    // background that the game case replaced with black.
                    skripta.enabled = false;
                    Pozadina.color = new Color(102f / 255f, 102f / 255f, 102f / 255f);
                    bannerBool = true;
                    if (moreGamesPanel.activeInHierarchy == false)
                    {
                        guicontrol.moreGamesActive = false;
                    }
                    load = true;
                    
                    revoBool = false;
                    Destroy(GameObject.Find(gunNum + "R(Clone)"));
                    Destroy(GameObject.Find("RevolverMenu(Clone)"));
                    Destroy(GameObject.Find("HandgunMenu(Clone)"));
                    // Menu(Clone) is destroyed here, and after the end-of-frame wait the null
                    // check below finds it gone and instantiates a fresh copy.
                    Destroy(GameObject.Find("Menu(Clone)"));

                    yield return new WaitForEndOfFrame();

                    // The gun clone is removed only after the wait, so it is destroyed in a later
                    // frame than the objects above.
                    Destroy(GameObject.Find(gunNum + "(Clone)"));

                    if (GameObject.Find("Menu(Clone)") == null)
                    {
                        GameObject go = Instantiate(Resources.Load("Menu")) as GameObject;
                        go.transform.parent = this.transform;
                    }

                    if (GameObject.Find(swipeX.pozicija + "(Clone)") != null)
                    {
                        Destroy(GameObject.Find(swipeX.pozicija + "(Clone)"));
                        Debug.Log(" Destroy (GameObject.Find (swipeX.pozicija + \"(Clone)\") ");
                    }


                    GameObject.Find("Main Camera").GetComponent<Mirror>().enabled = false;


                    if (Application.isEditor == false)
                    {
                        if (detectSwipe.kupljenaApp == false && _buysetup.isbought == false)
                        {
                            using (var cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                            {
                                using (var obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                                {
                                    obj_Activity.Call("ShowBanner", string.Empty);

                                }
                            }
                        }
                    }


                    break;
                }
        }

    }

    /// <summary>
    /// After 0.2 s, hides the banner when bannerBool is false (the game screen) or shows it when
    /// true (the menus), and shows it only if neither purchase flag is set.
    /// </summary>
    IEnumerator banner()
    {
        yield return new WaitForSeconds(0.2f);

        if (bannerBool == false)
        {
            Debug.Log("NE");

            if (Application.isEditor == false)
            {
                using (var cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (var obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        obj_Activity.Call("HideBanner", string.Empty);

                    }
                }
            }
        }
        else
        {
            Debug.Log("DA");


            if (Application.isEditor == false)
            {
                if (detectSwipe.kupljenaApp == false && _buysetup.isbought == false)
                {
                    using (var cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                    {
                        using (var obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                        {
                            obj_Activity.Call("ShowBanner", string.Empty);

                        }
                    }

                }
            }
        }
    }
}
