/*
 * Creates in code every object and prefab the game scripts reach by name, then runs the frame loop
 * so that their Start methods run. Build first empties the loop's state. It then makes the lasting
 * objects: the game controller with its hidden panels, the camera, the canvas with its counter,
 * and named sound and particle objects. The menu, the gun selection and three guns are registered
 * as builder methods rather than objects, so their parts are made by Menu, MeniRotate or Gun only
 * when a script loads and instantiates them. Child and Clip are the shared helpers for parented
 * objects and named sounds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Does the Unity editor's part: builds the scene the scripts look up and registers the prefabs
/// they load. Art and sound are blank placeholders with names.
/// </summary>
public static class Scene
{
    /// <summary>
    /// A fresh scene, run for half a second so that the main menu is up.
    /// </summary>
    public static void Build()
    {
        // Without the reset, objects, prefabs and settings from an earlier Build would stay, and
        // name lookups and raycasts would find them next to the new ones.
        PlayerLoop.Reset();

        GameObject control = new GameObject("GameControl");
        _gameControl game = control.AddComponent<_gameControl>();
        game.panelExit = Child(control, "panelExit", 0, 0);
        // The panels start hidden, and GameObject.Find skips inactive objects, so scripts cannot
        // find these panels by name until they are shown.
        game.panelExit.SetActive(false);
        game.moreGamesPanel = Child(control, "moreGamesPanel", 0, 0);
        game.moreGamesPanel.SetActive(false);
        game.Pozadina = Child(control, "Pozadina", 0, 0).AddComponent<SpriteRenderer>();

        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<ColorCorrectionRamp>();
        // Disabled behaviours are left out of each frame's Start and Update calls, so the mirror
        // view stays off until something enables it.
        camera.AddComponent<Mirror>().enabled = false;

        GameObject canvas = new GameObject("Canvas");
        // Both scripts hold the same panel, so guicontrol.moreGames shows the one under
        // GameControl.
        canvas.AddComponent<guicontrol>().moreGamesPanel = game.moreGamesPanel;
        canvas.AddComponent<Animator>();
        GameObject counter = Child(canvas, "Count", 0, 0);
        counter.AddComponent<Text>();
        counter.AddComponent<count>();

        new GameObject("TheGame");
        foreach (string source in new[] { "ClipAudio", "MenuAudio", "TrigerAudio", "LockAudio", "triger", "Click" })
        {
            // The clip is named after its object: ClipAudio gets ClipAudioClip, while triger is
            // the exception and gets pucanj.
            new GameObject(source).AddComponent<AudioSource>().clip = Clip(source == "triger" ? "pucanj" : source + "Clip");
        }
        foreach (string particles in new[] { "Caure", "Meci", "SniperSmoke", "Smoke" })
        {
            new GameObject(particles).AddComponent<ParticleSystem>();
        }

        Resources.Register("Menu", Menu);
        Resources.Register("MeniRotate", MeniRotate);
        Resources.Register("1", () => Gun("1", 20, 2, false));
        Resources.Register("2", () => Gun("2", 40, 4, true));
        Resources.Register("3", () => Gun("3", 30, 3, true));

        // These frames run after the registrations, so loads made in the first Start calls find
        // the prefabs; 25 frames of 0.02 seconds make the half second at a time scale of 1.
        for (int i = 0; i < 25; i++)
        {
            PlayerLoop.Frame();
        }
    }

    static GameObject Menu()
    {
        GameObject menu = new GameObject("Menu");
        GameObject button = Child(menu, "HandGunsButtOn", 0, 0);
        // With this scale the button's box is 4 units wide and 2 high around its position, and a
        // tap must land inside it.
        button.transform.localScale = new Vector3(4, 2, 1);
        _startMenu start = button.AddComponent<_startMenu>();
        start.weapons = button;
        start.S0 = new Sprite { name = "weapons" };
        start.S1 = new Sprite { name = "weaponsPressed" };
        button.AddComponent<SpriteRenderer>().sprite = start.S0;
        button.AddComponent<BoxCollider>();
        return menu;
    }

    static GameObject MeniRotate()
    {
        GameObject selection = new GameObject("MeniRotate");
        selection.transform.localScale = new Vector3(12, 8, 1);
        // There are three elements, one for each gun registered as 1, 2 and 3.
        selection.AddComponent<_gunMenu>().elements = 3;
        selection.AddComponent<swipeX>();
        selection.AddComponent<BoxCollider>();
        return selection;
    }

    /// <summary>
    /// A machine gun: its parts under Telo, set apart so that each tap hits one box.
    /// </summary>
    static GameObject Gun(string number, int bullets, int lockStates, bool rafal)
    {
        // The root takes the gun's number, and Instantiate renames the copy, so gun 2 becomes
        // 2(Clone).
        GameObject root = new GameObject(number);
        GameObject flash = Child(root, "eff_pucaj", 4, 1);
        flash.AddComponent<ParticleSystem>();
        flash.AddComponent<fire>();

        GameObject telo = Child(root, "Telo", 0, 0);
        telo.AddComponent<Animator>();
        telo.AddComponent<Animation>();
        telo.AddComponent<AudioSource>().clip = Clip("pucanj");
        Control_Machine2 gun = telo.AddComponent<Control_Machine2>();
        gun.BulletNum = bullets;
        gun.lock_state_num = lockStates;
        gun.rafal = rafal;
        gun.pucanj = Clip("pucanj");
        gun.repBack = Clip("repBack");
        gun.repFwd = Clip("repFwd");
        gun.clipIn = Clip("clipIn");
        gun.clipOut = Clip("clipOut");
        gun.prazan = Clip("prazan");
        gun.shells = Clip("shells");
        gun.bullets = Clip("bullets");

        gun.okidac = Child(telo, "okidac", 2, -2);
        gun.okidac.AddComponent<Animator>();
        gun.okidac.AddComponent<BoxCollider>();
        gun.kocnica = Child(telo, "kocnica", 4, -2);
        gun.kocnica.AddComponent<Animator>();
        gun.kocnica.AddComponent<BoxCollider>();
        gun.dugme = Child(telo, "dugme", -2, -2);
        gun.dugme.AddComponent<SpriteRenderer>();
        gun.dugme.AddComponent<BoxCollider>();
        gun.sarzer = Child(telo, "sarzer", -2, -4);
        gun.sarzer.AddComponent<Animator>();
        gun.metakCev = Child(telo, "metakCev", 1, 1);
        gun.metakCev.AddComponent<SpriteRenderer>();
        gun.cauraObj = Child(telo, "cauraObj", 1, 2);
        gun.cauraObj.AddComponent<SpriteRenderer>();
        gun.cauraObj.AddComponent<Animator>();
        gun.cauraObj.AddComponent<AudioSource>().clip = Clip("shell");
        gun.cauraObj.AddComponent<caura>();

        GameObject handle = Child(telo, "repetirP", 0, 0);
        handle.AddComponent<Animator>();
        handle.AddComponent<Animation>();
        handle.AddComponent<BoxCollider>();
        gizmo slide = handle.AddComponent<gizmo>();
        slide.machine = true;
        slide.XlockMin = 0;
        slide.XlockMax = -1;
        return root;
    }

    /// <summary>
    /// Parenting ties the child's activity to its parent's, so hiding a panel hides everything
    /// under it, and destroying an object removes its children too.
    /// </summary>
    static GameObject Child(GameObject parent, string name, float x, float y)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        child.transform.localPosition = new Vector3(x, y, 0);
        return child;
    }

    /// <summary>
    /// Each call makes a new clip, so clips with the same name are distinct objects that match only
    /// by name.
    /// </summary>
    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }
}
