/*
 * Implements a handle that is dragged along local X to cycle a gun. Press starts the drag, or on a
 * stuck gun only sends recoil. Drag moves the handle and, once it passes XlockMax, sends one set
 * of messages to the Telo object, with extra round and shell handling for the sniper. Release
 * re-enables the animator and resets the Control_Machine2 and Control_Rifle flags. Update clamps
 * the position between XlockMin and XlockMax, or pins it at XlockMax while either control's
 * repetirOn is set.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(BoxCollider))]
public class gizmo : MonoBehaviour
{
    /// <summary>
    /// True from press until the drag first passes XlockMax, so the threshold block in OnMouseDrag
    /// runs at most once per press.
    /// </summary>
    static public bool isOn = false;
    AudioSource TrigerAudio;

    public float XlockMin;
    public float XlockMax;

    Vector3 screenPoint;
    Vector3 offset;
    float lockedYPosition;

    public bool machine;
    public bool sniper;
    public bool pistol;
    /// <summary>
    /// levo is set when the pull passes the threshold and turns into desno on a release back at
    /// XlockMin. The sniper then needs desno together with Control_Rifle.shooted to eject a shell
    /// on the next pull.
    /// </summary>
    bool desno;
    bool levo;
    /// <summary>
    /// Sniper sound pairing: RepBackSnd is sent when sent is true, which clears it, and RepFwdSnd
    /// sets it again once the handle returns past XlockMax / 5.
    /// </summary>
    bool sent;

    SpriteRenderer metakCevS;
    Animator repet;
    GameObject objectB;
    GameObject metakCev;
    GameObject Parent;

    float Skala;

    void Start()
    {
        Control_Machine2.firstRecoil = true;
        Control_Rifle.firstRecoil = true;

        sent = true;
        levo = false;
        desno = false;
        objectB = GameObject.Find("Telo");

        repet = GetComponent<Animator>();
        TrigerAudio = GameObject.Find("Click").GetComponent<AudioSource>();

        // Uses the grandparent's x scale to convert the dragged world position into local units.
        // For example, with Skala 2 the handle moves half as far locally.
        Parent = gameObject.transform.parent.parent.gameObject;
        Skala = Parent.GetComponent<Transform>().localScale.x;

        Control_Machine2.zadnjiMetak = false;
        Control_Rifle.zadnjiMetak = false;
    }

    void Update()
    {
        if (!Control_Machine2.repetirOn && !Control_Rifle.repetirOn)
        {
            if (_gameControl.mirror)
            {

            // Mathf.Clamp takes (value, min, max). The mirrored case uses XlockMin as the lower
            // bound, and the unmirrored case below swaps the two limits.
            transform.localPosition = new Vector3(Mathf.Clamp(transform.localPosition.x, XlockMin, XlockMax), 0, 0);

            }
            else
            {
                transform.localPosition = new Vector3(Mathf.Clamp(transform.localPosition.x, XlockMax, XlockMin), 0, 0);
            
            }
        }
        else
        {
            // Min and max are both XlockMax, so the handle stays at that spot while a control's
            // repetirOn flag is set.
            transform.localPosition = new Vector3(Mathf.Clamp(transform.localPosition.x, XlockMax, XlockMax), 0, 0);
        }
        
    }

    void OnMouseDown()
    {
        if (!guicontrol.settingsBool)
        {

            if (!Control_Machine2.stuck)
            {
                isOn = true;
                shakeRotate.rotateFloat = 0.1f;
                shakeRotate.rotate = 1;
                if (machine)
                {
                    shakeRotate.rotate = 0;
                }
                // Stopping and disabling the Animator keeps it from overwriting the position the
                // drag sets.
                repet.speed = 0;
                GetComponent<Animator>().enabled = false;

                lockedYPosition = 0;
                screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
                // The screen y is fixed at 0 and z comes from the handle's own screen depth, so
                // only horizontal mouse movement matters and ScreenToWorldPoint lands at the
                // handle's depth.
                offset = gameObject.transform.localPosition - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, lockedYPosition, screenPoint.z));
            }
            else
            {
                objectB = GameObject.Find("Telo");
                objectB.SendMessage("recoil");

            }

            if (GameObject.Find("ruckaDole") != null)
            {
                GameObject.Find("ruckaDole").GetComponent<Animator>().Play("ruckaUp");
            }
        }
    }

    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, lockedYPosition, screenPoint.z);
        Vector3 effectivePosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.localPosition = effectivePosition / Skala;

        if (sniper && sent == false)
        {
            // Checked again in StartSound after 0.05 s, so RepFwdSnd is sent only if the handle is
            // still past the threshold, which is 0.2 when XlockMax is 1.
            if (transform.localPosition.x > XlockMax / 5)
            {
                StartCoroutine("StartSound");
            }
        }

        if (isOn == true)
        {
            // While a control has rounds and its firstRecoil is cleared, metakOn is sent on each
            // drag frame. The gate is Control_Rifle.zadnjiMetak when _gameControl.ammo is off and
            // Control_Machine2.dugmeOn when it is on.
            if ((Control_Machine2.brojmetkova > 0 && !Control_Machine2.firstRecoil) || (Control_Rifle.brojmetkova > 0 && !Control_Rifle.firstRecoil)) 
            {

                if (!_gameControl.ammo)
                {
                    if (Control_Rifle.zadnjiMetak == false)
                    {
                        objectB.SendMessage("metakOn");
                    }
                }
                else
                {
                    if(Control_Machine2.dugmeOn == false)
                    {
                        objectB.SendMessage("metakOn");
                    
                    }
                }



            }
            

            // Passing below XlockMax clears isOn, so the messages in this block are sent once per
            // pull.
            if (transform.localPosition.x < XlockMax)
            {
                isOn = false;
                levo = true;


                objectB = GameObject.Find("Telo");
                objectB.SendMessage("repetirDown");
                objectB.SendMessage("metakOn");
                
                




                if (!sniper)
                {

                    objectB.SendMessage("repetirReflection");
                }
                else
                {
                    if (sent == true)
                    {
                        objectB.SendMessage("RepBackSnd");
                        sent = false;
                    }


                    // A chambered sniper round is animated and, unless ammo is on, counted, for
                    // example 3 to 2. Setting firstRecoil blocks a second decrement until release
                    // clears it.
                    if (!Control_Rifle.firstRecoil && Control_Rifle.brojmetkova >= 1)
                    {
                        objectB.SendMessage("BulletsAnim");

                        if (_gameControl.ammo == false)
                        {
                            Control_Rifle.brojmetkova--;
                        }

                        Control_Rifle.firstRecoil = true;

                    }
                    else if (desno && Control_Rifle.shooted)
                    {
                        objectB.SendMessage("ShellsAnim");
                        objectB.SendMessage("ShellsSnd");
                        desno = false;
                        Control_Rifle.shooted = false;
                        Control_Rifle.firstRecoil = true;
                        
                        }
                }

                shakeRotate.rotateFloat = 0.1f;
                shakeRotate.rotate = 3;
                if (machine)
                {
                    shakeRotate.rotate = 1;
                }
            }

        }

    }

    IEnumerator StartSound()
    {
        yield return new WaitForSeconds(0.05f);

        if (sniper && sent == false)
        {
            if (transform.localPosition.x > XlockMax / 5)
            {
                objectB.SendMessage("RepFwdSnd");
                sent = true;
            }
        }
    }

    void OnMouseUp()
    {
        if (!sniper)
        {
            // Re-enables the Animator stopped on press. Released past the threshold, the handle
            // plays repetir.
            GetComponent<Animator>().enabled = true;
            if (transform.localPosition.x < XlockMax)
            {
                repet.Play("repetir");

                Debug.Log("zadnjiMetak je " + Control_Machine2.zadnjiMetak);
                Debug.Log("Control_Rifle.zadnjiMetak je " + Control_Rifle.zadnjiMetak);
            }
        }

        if (sniper)
        {
            // A sniper handle released at or beyond XlockMin clears firstRecoil, allowing the next
            // pull to take a round.
            if (transform.localPosition.x >= XlockMin)
            {
                Control_Rifle.firstRecoil = false;
                Control_Rifle.zadnjiMetak = false;
            }
        }

        shakeRotate.rotateFloat = 0.1f;
        shakeRotate.rotate = 0;
        
        // Completes a full cycle: a pull past the threshold followed by a release back at XlockMin
        // arms the rifle's firstRecoil and sets desno.
        if (transform.localPosition.x >= XlockMin && levo && Control_Rifle.zadnjiMetak == false)
        {
            Control_Rifle.firstRecoil = false;
            levo = false;
            desno = true;

        }
        
        // Sends metakOn after a minimal wait, which resumes on a later frame.
        if (sniper && Control_Rifle.brojmetkova >= 1)
        {
            StartCoroutine(metakShow());
        }
        

        if (GameObject.Find("ruckaDole") != null)
        {
            GameObject.Find("ruckaDole").GetComponent<Animator>().Play("ruckaDown");
        }


        // Once either control is armed again, both zadnjiMetak flags are cleared.
        if (Control_Machine2.firstRecoil == false)
        {
            Control_Machine2.zadnjiMetak = false;
            Control_Rifle.zadnjiMetak = false;

        }

        if (Control_Rifle.firstRecoil == false)
        {
            Control_Machine2.zadnjiMetak = false;
            Control_Rifle.zadnjiMetak = false;
        }


    }


    IEnumerator metakShow()
    {
        yield return new WaitForSeconds(0.0001f);
        objectB.SendMessage("metakOn");
    }


}
