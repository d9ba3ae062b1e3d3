/*
 * Runs one gun's controls and firing cycle: a mouse click is raycast against the okidac, kocnica
 * and dugme objects and leads to Okidac, kocnicaMode or the dugmeS coroutine. recoil is the
 * central step. Each call that is not stuck flips repetirOn, and a shot fires only when it flips
 * to true while the trigger is held, firstRecoil is false, dugmeOn is false and brojmetkova is
 * above zero. After a shot, pukniWait calls recoil again 0.1 s later to flip the state back. The
 * static flags are shared with other scripts. Start must run before input arrives, because it
 * assigns the animators and audio sources that recoil and Okidac use.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Control_Machine2 : MonoBehaviour {

	public float yRotation = 5.0f;
	public float rafalFloat = 0.07f;

	/// <summary>
	/// Static fields have one copy shared by every instance and by other classes; Start resets
	/// several of them.
	/// </summary>
	public static bool shoot;
	public static bool repetir;
	public static bool empty;
	public static bool firstRecoil;
	public static bool cauraOff;
	/// <summary>
	/// Raised by one in pukniWait for each shot, compared against BulletNum * 3 in dugmeS and reset
	/// there.
	/// </summary>
	private int bulletfired = 0;	 
	public static bool stuck;
	public static bool zadnjiMetak;

	private Vector3 screenPoint;
	private Vector3 offset;
	private float lockedYPosition;

	private AudioSource TrigerAudio;
	private AudioSource LockAudio;

	/// <summary>
	/// Decremented once per shot and once per metakWait unless _gameControl.ammo is set; dugmeS
	/// sets it to BulletNum on load and to 0 on eject.
	/// </summary>
	public static int brojmetkova;

	public static int GuiNum;
	public int BulletNum;

	public GameObject cauraObj;
	public GameObject dugme;
	public GameObject metakCev;

	public GameObject repetirObj;
	public GameObject okidac;
	public GameObject kocnica;
	public GameObject sarzer; 

	public GameObject repetirPlocica;

	public bool okidacSlide;

	/// <summary>
	/// Set by repetirReflection; the next mouse release (or okidacStopGui) uses it to run one extra
	/// recoil and play repFwd.
	/// </summary>
	private bool rep;
	public bool rafalBool;
	public bool rafalBo;
	private bool rafalAS;

	public bool kocnicaOn;
	public bool machine_gun;
	/// <summary>
	/// Starts at 1, so the first kocnicaMode tap moves to position 2.
	/// </summary>
	private int switchKocnica = 1;

	public bool rafal;
	public bool puska;

	public static bool repetirOn;
	public static bool okidacOn;
	public static bool dugmeOn;

	private Animator okidacA;
	private Animator repetirA;
	private Animator metakCevA;

	private bool plocica;

	private Animator shake;

	private Animator kocnicaA;
	private Animator sarzerA;
	private Animation repetirPA;

	//metki zvuci
	public AudioClip pucanj;
	public AudioClip repBack;
	public AudioClip repFwd;
	public AudioClip clipIn;
	public AudioClip clipOut;
	public AudioClip prazan;
	public AudioClip shells;
	public AudioClip bullets;

	private AudioSource thisShoot;
	private AudioSource thisShoot2;

	private bool pucao;
	private bool pressed;

	private Transform ThisObj;

	private GameObject CauraEff;
	private GameObject MetakEff;
	private GameObject SmokeEff;
	private GameObject SmokeEndEff;
	private GameObject repetirP;

	private GameObject Telo;

	private Animation teloA;
	private Transform player;
	/// <summary>
	/// Alternates each shot's sound between thisShoot.PlayOneShot(pucanj) and thisShoot2.Play().
	/// </summary>
	private bool one = false;

	/// <summary>
	/// All of these objects must exist by name when enabled, because repetirP and Telo are
	/// dereferenced straight away.
	/// </summary>
	void OnEnable(){
		
		CauraEff = GameObject.Find("Caure");
		MetakEff = GameObject.Find("Meci");
		SmokeEff = GameObject.Find("SniperSmoke");
		SmokeEndEff = GameObject.Find("Smoke");	
		repetirP = GameObject.Find("repetirP");
		repetirPA = repetirP.GetComponent<Animation>();
		Telo = GameObject.Find("Telo");
		teloA = Telo.GetComponent<Animation>();



	}

	void Start () {

		one = false;
		pucao = false;
		pressed = false;
		bulletfired = 0;

		metakCev.GetComponent<SpriteRenderer>().enabled = false;
		cauraObj.GetComponent<SpriteRenderer>().enabled = false;

		dugme.GetComponent<SpriteRenderer> ().color = Color.gray;

		TrigerAudio = GameObject.Find ("TrigerAudio").GetComponent<AudioSource> ();
		LockAudio = GameObject.Find ("LockAudio").GetComponent<AudioSource> ();

		// Falls back to repetirP when no object named repetir exists; its Animator is the one
		// whose speed recoil and stuckWait change.
		GameObject repetirGO = GameObject.Find("repetir");
		if(repetirGO == null){
			repetirGO = GameObject.Find("repetirP");
		}

		thisShoot = GetComponent<AudioSource>();

		thisShoot2 = GameObject.Find("triger").GetComponent<AudioSource>();

		// With dugmeOn true and brojmetkova at 0, the first dugmeS call takes the loading branch.
		// With firstRecoil true, Okidac will not fire until repetirReflection has run.
		brojmetkova = 0;
		repetirOn = false;
		kocnicaOn = false;
		okidacOn = false;
		dugmeOn = true;
		firstRecoil = true;
		sarzerA = sarzer.GetComponent<Animator>();

		repetirA = repetirGO.GetComponent<Animator>();
		okidacA = okidac.GetComponent<Animator>();
		shake = GetComponent<Animator >();
		kocnicaA = kocnica.GetComponent<Animator>();



	}
	
	// Update is called once per frame
	void Update () {

		count.brojMetkova = brojmetkova;
		count.brojMaxMetkova = BulletNum;
	
		// In slow motion all sounds are pitched down along with timeScale.
		if (_gameControl.slowmo) {
			TrigerAudio.pitch = 0.5f;
			thisShoot.pitch = 0.5f;
			thisShoot2.pitch = 0.5f;
			LockAudio.pitch = 0.5f;
			Time.timeScale = 0.25f;
		} else {
			TrigerAudio.pitch = 1f;
			thisShoot.pitch = 1f;
			thisShoot2.pitch = 1f;
			LockAudio.pitch = 1f;
			Time.timeScale = 1f;
		}



		GuiNum = BulletNum;

						
		// Names are compared rather than references, so any collider whose object shares a
		// target's name also matches.
		if (guicontrol.settingsBool == false) {
            if (Input.GetMouseButtonDown(0)) {
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
                RaycastHit hit;

                if (Physics.Raycast(ray, out hit)) {

                    if (hit.collider.gameObject.name == okidac.name) {
                        Okidac ();
                    }
                    if (hit.collider.gameObject.name == kocnica.name) {

                        kocnicaMode ();
                    }
                    if (hit.collider.gameObject.name == dugme.name) {

						StartCoroutine ("dugmeS");
                    }


                }

			}
		}

		// Clearing rafalBool ends the rafalControl loop before its next shot. pressed is reset so
		// the next press can play the empty click again.
		if (Input.GetMouseButtonUp (0)) {

			pressed = false;

			okidacA.Play ("okidacStop");

			rafalBool = false;

			if (rep == true) {
				recoil ();
				rep = false;
				thisShoot.PlayOneShot (repFwd);

			} else {

				rep = false;
			}
		}
	}



	#region Dugmad
	public void repetirDown () {

		// The metakCev sprite appears only when the gun is already primed, not stuck and holding
		// at least one round.
		if (firstRecoil == false && stuck == false && brojmetkova > 0) {

			metakCev.GetComponent<SpriteRenderer> ().enabled = true;
		}

	}

	public void repetirReflection () {

		// Repeating this on a primed gun ejects a round. With 30 rounds it emits one Meci
		// particle, and metakWait leaves 29 after 0.1 s. On a fresh gun it only primes.
		if (firstRecoil == false && stuck == false && brojmetkova > 0) {

			BulletsAnim ();

			metakCev.GetComponent<SpriteRenderer> ().enabled = false;

			StartCoroutine ("metakWait");

		} 
		okidacOn = false;

		repetirOn = true;
		firstRecoil = false;
		okidacOn = false;
		rep = true;
		thisShoot.PlayOneShot (repBack);
	}

	public void Okidac () {

		okidacA.Play ("okidac");

		// The empty click plays once per press; pressed stays true until mouse up.
		if (pressed == false) {
			if (brojmetkova == 0 || firstRecoil == true || dugmeOn == true) {
				thisShoot.PlayOneShot (prazan);
			}
			pressed = true;
		}

		shake.speed = 1.0f;
		// Stopping any running burst first keeps a single rafalControl loop alive.
		StopCoroutine ("rafalControl");

		okidacOn = true;

		if (stuck == true) {
			okidacA.speed = 0.1f;
		} else {
			okidacA.speed = 1.0f;
		}



		// In semi mode (rafalBo false and _gameControl.rafal off) a single recoil call fires.
		// Otherwise the burst loop takes over.
		if (firstRecoil == false) {

			if (rafalBo == false) {
				if (_gameControl.rafal) {
					rafalBool = true;
					StartCoroutine ("rafalControl");
				}
				else recoil ();
			} else {
				rafalBool = true;
				StartCoroutine ("rafalControl");
			}


		}


	}

	public void metakOn () {


	}

	#endregion 

	#region Animacije

	private void ShellsAnim () {

		CauraEff.GetComponent<ParticleSystem>().Emit(1);
	}

	private void BulletsAnim (){

		MetakEff.GetComponent<ParticleSystem>().Emit(1);
	}

	private void SmokeAnim () {

		SmokeEff.GetComponent<ParticleSystem>().Emit(20);
	}

	private void SmokeEndAnim () {

		SmokeEndEff.GetComponent<ParticleSystem>().Emit(30);
	}

	#endregion

	#region Redosled


				

	private void recoil () {
		
		

		if (!stuck) {

			// With the default rafalFloat of 0.07 this gives an animator speed of 2.07.
			repetirA.speed = rafalFloat + 2f;
			repetirOn = !repetirOn;
				

			if (repetirOn == false) {

				if (okidacOn == false) {
					
					firstRecoil = false;
				}
			} else if (brojmetkova > 0 && okidacOn == true && firstRecoil == false && dugmeOn == false) {
			
				if (okidacOn == true && firstRecoil == false) {

					// Started before the decrement, so the end smoke follows the last round by 1
					// s.
					if(brojmetkova == 1){
						StartCoroutine("sacekajSmoke");
					}
					// The parent must have a child named eff_pucaj; it is looked up by name on
					// every shot.
					transform.parent.Find("eff_pucaj").GetComponent<ParticleSystem>().enableEmission = true;
					transform.parent.Find("eff_pucaj").GetComponent<ParticleSystem>().Play();
					SmokeAnim ();
					pucao = true;
				
					teloA["shake"].normalizedTime = 0f;
					teloA["shake"].speed = 2.5f;
					teloA.Play("shake");

					if(one == false){
						thisShoot.PlayOneShot (pucanj);
						one = true;
					}else{
						thisShoot2.Play();
						one = false;
					}

					// When _gameControl.ammo is set, shots do not reduce brojmetkova.
					if (_gameControl.ammo == false) {
						brojmetkova -= 1;
					}

					StartCoroutine ("pukniWait");
					StartCoroutine ("shakeWait");



				} else if (firstRecoil == false) {
		
					StartCoroutine ("metakWait");
					thisShoot.PlayOneShot (prazan);
				}
			} else {
				thisShoot.PlayOneShot (prazan);
			}

		} else {

			// A stuck call fires nothing. stuckWait clears stuck and retries recoil 0.1 s later.
			StartCoroutine ("stuckWait");

		}

	}


	IEnumerator stuckWait () {

		repetirA.speed = .5f;

		repetirA.Play ("repetir");
		thisShoot.PlayOneShot (repFwd);
		stuck = false;

		yield return new WaitForSeconds (0.1f);
		
		recoil();


	}

	IEnumerator sacekajSmoke () {

		yield return new WaitForSeconds(1f);
		SmokeEndAnim();

	}
		
	/// <summary>
	/// Stops shakeWait, so the shakeWait started just before this coroutine ends at once.
	/// </summary>
	IEnumerator pukniWait () {

		bulletfired = bulletfired + 1;

		ShellsAnim ();
		StopCoroutine ("shakeWait");


		yield return new WaitForSeconds (0.1f);

		// With rounds left, the second recoil flips repetirOn back to false and completes the
		// cycle. When empty, only puska guns cycle, and okidacOn is cleared.
		if (brojmetkova != 0) {

			if (!stuck) {
				recoil ();
			} else {
				repetirA.speed = .5f;
				repetirA.Play ("stuckRep");
			}
		} else {

			if (puska) {

				recoil ();
			}
			okidacOn = false;
		}
		Options ();

		// The shells sound therefore lands 0.7 s after the shot.
		yield return new WaitForSeconds (0.6f);

		thisShoot.PlayOneShot (shells);

	}

	IEnumerator shakeWait () {

		yield return new WaitForSeconds (0.02f);

	}

	void dugmePre () {

		StartCoroutine ("dugmeS");
	}

	IEnumerator dugmeS () {

		Debug.Log (dugmeOn);

		// dugmeOn false means loaded, so this branch ejects: brojmetkova becomes 0 and dugmeOn
		// true.
		if (dugmeOn == false) {

			// With BulletNum 30, the PozoviReklamu message is sent once 90 shots have passed since
			// the last reset, unless either flag is set.
			if (bulletfired >= BulletNum * 3 && !detectSwipe.kupljenaApp && !_buysetup.isbought) {
				
				GameObject.Find ("Canvas").SendMessage ("PozoviReklamu");
				Debug.Log ("reklama Pozvana");
				bulletfired = 0;

			}

			dugmeOn = true;

			thisShoot.PlayOneShot (clipOut);
			brojmetkova = 0;
				
				sarzerA.Play ("sarzer");

			pucao = false;

			yield return new WaitForSeconds (0.01f);

		} else if (dugmeOn == true) {

			sarzerA.Play ("sarzerStop");
			// Rounds are available at once, before the 0.55 s wait and the clipIn sound, so firing
			// can start during the loading animation.
			brojmetkova = BulletNum;

			dugmeOn = false;

			yield return new WaitForSeconds (0.55f);

			shakeRotate.rotateFloat = 0.11f;
			shakeRotate.rotate = 2f;

			thisShoot.PlayOneShot (clipIn);
			yield return new WaitForSeconds (0.08f);

			shakeRotate.rotateFloat = 0.11f;
			shakeRotate.rotate = 0f;

		}
	}

	#endregion
	#region Rafal

	/// <summary>
	/// Each pass sets okidacOn, calls recoil, then waits rafalFloat seconds. The loop ends on
	/// release (rafalBool false), when brojmetkova reaches 0, or when firstRecoil is set.
	/// </summary>
	IEnumerator rafalControl () {
		while (rafalBool && brojmetkova > 0 && firstRecoil == false) {

			if (brojmetkova != 0) {

				okidacOn = true;
				recoil ();
				yield return new WaitForSeconds (rafalFloat);

			}

		}
	}


	#endregion

	#region OPCIJE
	/// <summary>
	/// Runs after each shot from pukniWait and calls the Java methods Flash and Vibrate on the
	/// current Unity activity. It is skipped in the editor, where the Android Java bridge is not
	/// available.
	/// </summary>
	public void Options () {

		if (_gameControl.flash == true) {

			Debug.Log ("Blic");

			if (!Application.isEditor) {
				using (AndroidJavaClass unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
					
					using (AndroidJavaObject currentActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity")) {

						currentActivity.Call ("Flash", string.Empty);

					}
				}
			}
		}

		if (_gameControl.vibrate == true) {

			if (!Application.isEditor) {
				using (AndroidJavaClass unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
					using (AndroidJavaObject currentActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity")) {

						currentActivity.Call ("Vibrate", string.Empty);

					}
				}
			}
		}
	}
	#endregion

	/// <summary>
	/// Steps through the selector positions 1 to lock_state_num and wraps back to 1. Guns without
	/// rafal set 0 at case 2, so they only swap between two modes. Case 4 sets 0 too, so the next
	/// tap lands on 1.
	/// </summary>
	private void kocnicaMode () {

		// With rafal and lock_state_num 3, taps go 2 (locked_auto), 3 (auto_semi), then wrap to 1.
		// Without rafal, case 3 sets 1, so the following tap lands on 2.
		if(switchKocnica != lock_state_num){

			switchKocnica += 1;
		}else{

			switchKocnica = 1;
		}
		switch (switchKocnica) {
		case 1:
			

			rafalBool = false;
			rafalBo = false;

			kocnicaA.Play ("auto_locked");
			thisShoot.PlayOneShot (clipOut);

			kocnicaOn = true;

			break;
		case 2:
			if (rafal) {
				kocnicaA.Play ("locked_auto");
				thisShoot.PlayOneShot (clipOut);

				rafalBool = true;
				rafalBo = true;


				kocnicaOn = false;
			} else {

				rafalBool = false;
				rafalBo = false;

				kocnicaA.Play ("semi_auto");

				kocnicaOn = true;
				switchKocnica = 0;
			}
			break;
		case 3:

			if (rafal) {
				kocnicaA.Play ("auto_semi");
				rafalBool = false;
				rafalBo = false;
				kocnicaOn = false;
			} else {
				rafalBool = false;
				rafalBo = false;

				kocnicaA.Play ("auto_semi");
				kocnicaOn = true;
				switchKocnica = 1;
			}
			break;
		case 4:
			kocnicaA.Play ("semi_auto");
			rafalBool = true;
			rafalBo = true;
			kocnicaOn = false;
			switchKocnica = 0;
			break;
		}


	}
		
	/// <summary>
	/// The decrement waits 0.1 s, so checks on brojmetkova in that window still see the old count;
	/// the bullets sound follows 0.8 s after start.
	/// </summary>
	IEnumerator metakWait () {

		thisShoot.PlayOneShot(prazan);

		metakCev.GetComponent<SpriteRenderer> ().enabled = false;

		yield return new WaitForSeconds (0.1f);

		if (_gameControl.ammo == false) {
			brojmetkova -= 1;
		}


		yield return new WaitForSeconds (.7f);

		thisShoot.PlayOneShot (bullets);
	}



	private void recoilBut () {

		StartCoroutine ("recoilWait");

	}

	/// <summary>
	/// Highest kocnicaMode position before it wraps back to 1.
	/// </summary>
	public int lock_state_num;

	IEnumerator recoilWait () {

		// okidacOn is cleared first, so the first recoil flips repetirOn to true without firing
		// (it plays prazan). The second recoil flips it back, leaving repetirOn false either way.
		if (repetirOn == false) {

			cauraObj.GetComponent<SpriteRenderer> ().enabled = false;

			thisShoot.PlayOneShot (repBack);

			okidacOn = false;

			recoil ();
		
			yield return new WaitForSeconds (0.1f);
		}

		recoil ();
		thisShoot.PlayOneShot (repFwd);
	}

	private void OkidacGui () {

		Okidac ();

	}

	/// <summary>
	/// Same release handling as Update, except that pressed is left unchanged.
	/// </summary>
	private void okidacStopGui () {


		okidacA.Play ("okidacStop");

		rafalBool = false;

		if (rep == true) {
			recoil ();
			rep = false;

			thisShoot.PlayOneShot (repFwd);


		} else {

			rep = false;
		}
	}
}
