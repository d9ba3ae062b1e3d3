/*
 * Drives the start-screen button. It plays the menu sound 0.3 s after Start and swaps the button
 * sprite while the button is held. On mouse release, a raycast that hits the weapons object opens
 * the selection screen by setting _gameControl.menuInt to 1.
 */
using UnityEngine;
using System.Collections;

public class _startMenu : MonoBehaviour {

    public GameObject weapons;
    public GameObject MeniRotate;
    public Sprite S0;
    public Sprite S1;

	private AudioSource OnMenuSwitch;
    private AudioSource OnStartSound;
   

	// Use this for initialization
    void Start()
	{

        OnMenuSwitch = GameObject.Find("ClipAudio").GetComponent<AudioSource>();
        OnStartSound = GameObject.Find("MenuAudio").GetComponent<AudioSource>();

        StartCoroutine(FirstSound());


	}

    IEnumerator FirstSound()
    {
        yield return new WaitForSeconds(0.3f);

        OnStartSound.Play();
    }

    void OnMouseDown()
    {
        GameObject.Find("HandGunsButtOn").GetComponent<SpriteRenderer>().sprite = S1;
        Debug.Log("down");
    }
    void OnMouseUp()
    {
        GameObject.Find("HandGunsButtOn").GetComponent<SpriteRenderer>().sprite = S0;
        Debug.Log("UP");
    }

	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButtonUp(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

			RaycastHit hit;



            // Physics.Raycast uses 3D colliders only. The hit counts when the collider's object
            // name equals weapons.name, and only while info and more-games are closed.
            if (Physics.Raycast(ray, out hit) && guicontrol.infoOn == false && guicontrol.moreGamesActive == false)
			{

				// ako je pali pistolj

                if (hit.collider.gameObject.name == weapons.name)
                {
                    // Clearing revoBool makes _gameControl.loading build the selection screen
                    // instead of returning to the main menu.
                    _gameControl.revoBool = false;
                    _gameControl.menuInt = 1;

                    


                    // play switch sound
                    OnMenuSwitch.Play();

                    GameObject.Find("HandGunsButtOn").GetComponent<SpriteRenderer>().sprite = S1;

                }
			}

			
		}

	}
}
