/*
 * Plays a spent-shell object, mirrored to match _gameControl.mirror. Normally it picks one of
 * three eject animations and plays its sound after a delay. When Control_Machine2.stuck is set, it
 * plays Stuck instead and destroys itself once that flag clears.
 */
using UnityEngine;
using System.Collections;

public class caura : MonoBehaviour {


    bool yes;
    Animator animacija;

    AudioSource Shell;
    AudioSource Shell1;
    AudioSource Shell2;
    AudioSource Shell3;

    public int randomNum = 3;

    void Start()
    {

        if (_gameControl.mirror)
        {
            transform.localScale = new Vector3(-1, 1, 1);
        }
        else
        {
            transform.localScale = new Vector3(1, 1, 1);
        }


        Control_Machine2.cauraOff = false;

        animacija = this.GetComponent<Animator>();
        if (Control_Machine2.stuck == false)
        {
            StartCoroutine("cauraWait");
            // The integer Random.Range excludes 4, so the value is 1, 2 or 3, one per animation
            // case.
            randomNum = Random.Range(1, 4);

            switch (randomNum)
            {
                case 1:
                    animacija.Play("caura");
                    break;
                case 2:
                    animacija.Play("caura2");
                    break;
                case 3:
                    animacija.Play("caura3");
                    break;
                default:
                    animacija.Play("caura");
                    break;
            }

        }
        else
        {
            animacija.Play("Stuck");
            // yes marks a stuck shell, which Update destroys once Control_Machine2.stuck becomes false.
            yes = true;
        }


    }

    IEnumerator cauraWait()
    {
        if (_gameControl.slowmo)
        {
            // Half pitch matches slow motion. WaitForSeconds runs on scaled time, so at
            // _gameControl's 0.25 time scale the 0.6 s delay lasts 2.4 real seconds.
            GetComponent<AudioSource>().pitch = 0.5F;
        }
        else
        {
            GetComponent<AudioSource>().pitch = 1f;
        }
        yield return new WaitForSeconds(0.6f);
        
        GetComponent<AudioSource>().Play();

    }

    void Update()
    {
        if (Control_Machine2.stuck == false && yes == true)
        {
            yes = false;
            Destroy(gameObject);
        }
    }
}
