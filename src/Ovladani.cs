/*
 * Per-frame goat control. Update picks one input source (axes and buttons, accelerometer steering,
 * or an on-screen touch joystick drawn in OnGUI) and feeds the forward and turn values to the
 * animator. It then runs the butt, lick and jump actions requested by input or by the public
 * button methods. Butting pushes nearby rigidbodies, licking hands off to the spawned Liznuti
 * through its lizniSi, and jumping needs ground under the pivot. When engine.cas is no longer
 * positive, inputs are zeroed and the death sequence plays once.
 */
using UnityEngine;

public class Ovladani : MonoBehaviour {

	private Engine engine;
	private Animator kozaAnimator;
	public GameObject jazyk;
	public bool kozaSchopnosti = true;
	private float offsetOvladaceX;
	private float stredOvladace;
	
	// Audio
	public AudioClip[] AudioNormal, AudioLiznuti, AudioSmrt, AudioUblizeni, AudioRekord;
	
	// Trknuti
	public Transform instanceLiznuti;
	private Transform tr;
	private Rigidbody rb;
	private bool pohyb, rekordPrehran, kozaUmrela;
	private int idPohybu = -1;
	private float vyska = Screen.height;
	/// <summary>
	/// The joystick base is a quarter of the screen width, later capped to 0..400 pixels.
	/// </summary>
	private float velikostOvladace = Screen.width / 4;
	private float rychlostReakceJoysticku = 10;
	public bool akcelerometrOvladani, klavesoveOvladani;
	private float dopreduDozadu, zataceni;
	private float joystickX, joystickY;
	private float xPozice, yPozice;
	private float akcelerace;
	private float x, y;
	public float casTrvaniTrkani;
	public bool maLiznuto, trkam;
	private bool kozaTrkla;
	private float pocitadloTrkani;
	public GameObject poziceTrknuti;
	private Transform poziceTrknutiTR;
	public float radiusTrknuti, silaTrknuti;
	
	// Liznuti
	private bool kozaLizla;
	public Liznuti liznuti;
	
	// Skakani
	private bool kozaSkocila;
	
	// GUI
	public Texture2D guiJoystickVrsek, guiJoystickSpodek;

	void Awake () {
		tr = transform;
		rb = GetComponent<Rigidbody>();
		poziceTrknutiTR = poziceTrknuti.transform;
		
		// Spawns the tongue at the origin; Liznuti.Start then moves it to jazyk and connects its
		// joints to this goat.
		Transform newJazyk = Instantiate(instanceLiznuti, Vector3.zero, Quaternion.identity) as Transform;
		liznuti = newJazyk.GetComponent<Liznuti>();
		
		if (velikostOvladace > 400) { velikostOvladace = 400; }
		if (velikostOvladace < 0) { velikostOvladace = 0; }
		engine = GameObject.FindWithTag("Engine").GetComponent<Engine>();
		kozaAnimator = GetComponent<Animator>();
		
		// Layout example: a width of 1280 gives velikostOvladace 320, centre 160 and horizontal
		// offset 80, so the base spans x 80..400 and the knob rests at (240, 160).
		stredOvladace = velikostOvladace / 2;
		offsetOvladaceX = stredOvladace / 2;
		joystickX = (stredOvladace + offsetOvladaceX);
		joystickY = stredOvladace;
	}
	
	void Update () {
		// A zero time scale skips all input, actions and ground alignment.
		if (Time.timeScale != 0) {
			if (engine.cas > 0) {
				if (!klavesoveOvladani && Mathf.Abs (Input.GetAxis ("Horizontal")) > 0.1 || Mathf.Abs (Input.GetAxis ("Vertical")) > 0.1) {
					klavesoveOvladani = true;
					engine.startHry = true;
					NGUITools.SetActive(engine.vlastnostiPanel, false);
					NGUITools.SetActive(engine.akcelerometrPanel, false);
				}
				if (klavesoveOvladani) {
					// Klavesove Ovladani
					dopreduDozadu = Input.GetAxis("Vertical");
					zataceni = Input.GetAxis ("Horizontal");
					if (kozaSchopnosti) {
						kozaTrkla = Input.GetButtonDown ("Trknuti");
						kozaLizla = Input.GetButtonDown ("Liznuti");
						kozaSkocila = Input.GetButtonDown ("Skok");
					}
				} else if (akcelerometrOvladani) {
					// Akselerometr
					akcelerace = Input.acceleration.x * 2;
					if (Mathf.Abs(akcelerace) > 0.02f) {
						zataceni = akcelerace * 2;
					} else {
						zataceni = 0;
					}
				} else {
					// OVLADAC NA DOTYKOVE OVLADANI
					foreach (var touch in Input.touches) {
						engine.startHry = true;
						x = touch.position.x;
						y = touch.position.y;
						// A touch steers when it is inside the base square or is the finger
						// already tracked, so a drag may leave the square and keep control. With
						// the 1280 layout, a touch at (320, 240) gives xPozice (320-80-160)/160 =
						// 0.5 and yPozice (240-160)/160 = 0.5.
						if ((x >= offsetOvladaceX && x <= velikostOvladace + offsetOvladaceX && y <= velikostOvladace) || (pohyb && idPohybu == touch.fingerId)) {
							joystickX = x;
							joystickY = y;
							joystickX = Mathf.Clamp(joystickX, offsetOvladaceX, velikostOvladace + offsetOvladaceX);
							joystickY = Mathf.Clamp(joystickY, 0, velikostOvladace);
							
							xPozice = ((x - offsetOvladaceX - stredOvladace) / stredOvladace);
							yPozice = ((y - stredOvladace) / stredOvladace);
							
							xPozice = Mathf.Clamp(xPozice, -1f, 1f);
							yPozice = Mathf.Clamp(yPozice, -1f, 1f);
							
							pohyb = true;
							idPohybu = touch.fingerId;
						}
						// Only the end of the tracked finger frees the stick; other fingers ending
						// do not.
						if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
							if (idPohybu == touch.fingerId) {
								pohyb = false;
								idPohybu = -1;
							}
						}
					}
					// Without an active stick the values ease toward zero at rate
					// rychlostReakceJoysticku instead of snapping, and the knob eases back to
					// centre.
					if ((pohyb == false) || Input.touchCount == 0) {
						dopreduDozadu = Mathf.Lerp(dopreduDozadu, 0, Time.deltaTime * rychlostReakceJoysticku);
						zataceni = Mathf.Lerp(zataceni, 0, Time.deltaTime *rychlostReakceJoysticku);
						VratJoystick();
					} else {
						dopreduDozadu = yPozice;
						zataceni = xPozice;
					}
				}
			} else {
				// Time is up: inputs are zeroed each frame and KozaUmre is called each frame, with
				// its kozaUmrela flag limiting the death sound and trigger to one play.
				dopreduDozadu = 0;
				zataceni = 0;
				VratJoystick();
				KozaUmre();
			}
			
			// Animace
			kozaAnimator.SetFloat("Dopredu dozadu", dopreduDozadu);
			kozaAnimator.SetFloat("Zataceni", zataceni);
			
			// TRKNUTI
			if (kozaTrkla) {
				// The request is consumed at once, so one press gives one butt; layer 1 stays
				// weighted until pocitadloTrkani passes casTrvaniTrkani.
				kozaTrkla = false;
				kozaAnimator.SetLayerWeight(1, 1f);
				kozaAnimator.SetTrigger("TrknutiTrigger");
				trkam = true;
				pocitadloTrkani = 0;
				Collider[] col = Physics.OverlapSphere(poziceTrknutiTR.position, radiusTrknuti);
				foreach (var c in col) {
					// Colliders without a rigidbody are skipped; those tagged VeciVybusne or
					// Vozidlo also get a call on their own component.
					if (c && c.rigidbody) {
						c.rigidbody.AddForce(transform.forward*silaTrknuti, ForceMode.Impulse);
						if (c.tag == "VeciVybusne") {
							c.GetComponent<VeciVybusne>().exploduj = true;
						} else if (c.tag == "Vozidlo") {
							c.GetComponent<Vozidlo>().RozjedZnovuVozidlo();
						}
					}
				}
				// Butt, lick and record clips start only when the source is idle, so they don't
				// cut one another off.
				if (!audio.isPlaying) {
					audio.clip = AudioNormal[Random.Range (0, AudioNormal.Length)];
					audio.Play();
				}
				print ("Trkam");
			}
			if (trkam) {
				pocitadloTrkani += Time.deltaTime;
				if (pocitadloTrkani > casTrvaniTrkani) {
					trkam = false;
					kozaAnimator.SetLayerWeight(1, 0f);
				}
			}
			
			// LIZNUTI
			if (kozaLizla) {
				kozaLizla = false;
				// The lick itself happens in Liznuti's next Update.
				liznuti.lizniSi = true;
				if (!audio.isPlaying) {
					audio.clip = AudioLiznuti[Random.Range(0, AudioLiznuti.Length)];
					audio.Play();
				}
				print ("Lizu");
			}
			
			// Kvituje koza (rotace)
			var odrazPaprsek = 0.1f;
			var nahoru = new Vector3(0, odrazPaprsek, 0); //Vektor nahoru
			RaycastHit hit;
			// Casts 0.1 above to 0.1 below the pivot. The goat eases its up axis to the ground
			// normal, and naZemi serves as the grounded check for jumping.
			var naZemi = Physics.Linecast(tr.position + nahoru, tr.position - nahoru, out hit);
			var finalni = Quaternion.FromToRotation(tr.up, hit.normal) * tr.rotation;
			tr.rotation = Quaternion.Lerp (tr.rotation, finalni, Time.deltaTime * 3);
			
			// Animace skoku
			if (kozaSkocila && naZemi) {
				kozaSkocila = false;
				rb.AddForce (Vector3.up * 1000);
				kozaAnimator.SetTrigger ("VyskocTrigger");
				print ("Skacu");
			}
			
			// rekordPrehran is set even when the source is busy, in which case no record clip
			// plays.
			if (engine.nejlepsiSkore != 0 && engine.padlRekord && !rekordPrehran) {
				if (!audio.isPlaying) {
					audio.clip = AudioRekord[Random.Range (0, AudioRekord.Length)];
					audio.Play ();
				}
				rekordPrehran = true;
			}
		}
	}
	
	#region Aktivita
	public void KozaUmre () {
		if (!kozaUmrela) {
			audio.PlayOneShot(AudioSmrt[Random.Range(0, AudioSmrt.Length)]);
			kozaAnimator.SetTrigger("SmrtTrigger");
			kozaUmrela = true;
		}
	}
	#endregion
	
	#region Events
	/// <summary>
	/// Turns kozaSchopnosti back on, which gates keyboard actions and the action buttons.
	/// </summary>
	void ObnovTrkaniEvent() {
		kozaSchopnosti = true;
	}
	#endregion
	
	#region Joysticky
	private void VratJoystick() {
		joystickX = Mathf.Lerp(joystickX, (stredOvladace + offsetOvladaceX), Time.deltaTime * rychlostReakceJoysticku);
		joystickY = Mathf.Lerp(joystickY, (stredOvladace), Time.deltaTime * rychlostReakceJoysticku);
	}
	#endregion
	
	#region Buttony
	/// <summary>
	/// Forward and back buttons write the value Update passes to the animator, and also start the
	/// game if it hasn't started.
	/// </summary>
	public void DopreduButton () {
		dopreduDozadu = 1;
		if (!engine.startHry) { engine.startHry = true; }
	}
	public void DozaduButton () {
		dopreduDozadu = -1;
		if (!engine.startHry) { engine.startHry = true; }
	}
	public void DopreduDozaduPustButton () {
		dopreduDozadu = 0;
	}
	/// <summary>
	/// Action buttons only raise request flags while kozaSchopnosti is on; Update consumes them.
	/// </summary>
	public void VyskocButton () {
		if (kozaSchopnosti) {
			kozaSkocila = true;
		}
	}
	public void TrkniButton () {
		if (kozaSchopnosti) {
			kozaTrkla = true;
		}
	}
	public void LizniButton () {
		if (kozaSchopnosti) {
			kozaLizla = true;
		}
	}
	#endregion
	
	#region GUI
	void OnGUI () {
		// Drawn only in touch mode while the level is running.
		if (Time.timeScale != 0 && !engine.levelDohran && !klavesoveOvladani && !akcelerometrOvladani) { 
			GUI.DrawTexture(new Rect(offsetOvladaceX, vyska - velikostOvladace, 
									velikostOvladace, velikostOvladace), guiJoystickSpodek);
			// GUI y grows downward, so touch y is flipped with vyska; the knob is half the base
			// size and centred on the joystick position.
			GUI.DrawTexture(new Rect(joystickX - (velikostOvladace / 4), vyska -joystickY - (velikostOvladace / 4), 
										velikostOvladace / 2, velikostOvladace / 2), guiJoystickVrsek);
		}
	}
	#endregion
}
