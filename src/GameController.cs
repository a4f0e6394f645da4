using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Level number equals the scene build index; world is (lvlActual - 1) / 18 + 1, so levels 1-18 are
/// world 1 and level 19 is world 2.
/// </summary>
public class GameController : MonoBehaviour {

	public bool jugable = true;
	public bool inicioNivel;
	public bool pasarNivel;
    public bool terminarRecording;
	public int lvlActual;
	public string mensaje = string.Empty;
	public int palosGolf = 1;
	public float tiempoEspera;
	public bool repetir;
	public int chanceDisponible;
	public bool magnetEstrellas;
	public int magnetRadioMultiplicador = 10;
	public bool achicarse;
	public float achicarseRadioMultiplicador = 2f;
	public int destruirObjeto;
	public bool enemigosInvisibles = true;
	public bool frizearObjetos;
	public GameObject menuPausa; // "Pause - Menu", hidden until paused, so the scene hands it in

	[SerializeField] public AudioSource audioEstrella1;
	[SerializeField] public AudioSource audioEstrella2;
	[SerializeField] public AudioSource audioEstrella3;
	[SerializeField] public AudioSource audioGanar;
	[SerializeField] public AudioSource audioLose;
	[SerializeField] public AudioSource audioMonedas;

	private Transform[] items;
	private Vector3[] posicionesOriginales;
	private Quaternion[] rotacionesOriginales;
	public Vector3 ultimaPosicion;
	public Player elPlayer;
	public Vector3 inicialPosicion;
	public int randomSeed;
	private int totalniveles = 300;
	public int estrellasGanadas;

	int[] dificultad = new int[] {
		0,  //nivel 0
		0,  //nivel 1
		1,  //nivel 2
		1,  //nivel 3
		1,  //nivel 4
		1,  //nivel 5
		2,  //nivel 6
		1,  //nivel 7
		1,  //nivel 8
		2,  //nivel 9
		1,  //nivel 10
		2,  //nivel 11
		1,  //nivel 12
		1,  //nivel 13
		2,  //nivel 14
		2,  //nivel 15
		2,  //nivel 16
		2,  //nivel 17
		0,  //nivel 18
		1,  //nivel 19
		1,  //nivel 20
		2,  //nivel 21
		2,  //nivel 22
		1,  //nivel 23
		3,  //nivel 24
		2,  //nivel 25
		1,  //nivel 26
		3,  //nivel 27
		2,  //nivel 28
		2,  //nivel 29
		3,  //nivel 30
		3,  //nivel 31
		3,  //nivel 32
		4,  //nivel 33
		3,  //nivel 34
		5,  //nivel 35
		3,  //nivel 36
		3,  //nivel 37
		2,  //nivel 38
		4,  //nivel 39
		3,  //nivel 40
		3,  //nivel 41
		5,  //nivel 42
		4,  //nivel 43
		4,  //nivel 44
		4,  //nivel 45
		3,  //nivel 46
		5,  //nivel 47
		4,  //nivel 48
		5,  //nivel 49
		3,  //nivel 50
		3,  //nivel 51
		5,  //nivel 52
		4,  //nivel 53
		0,  //nivel 54
		2,  //nivel 55
		2,  //nivel 56
		3,  //nivel 57
		3,  //nivel 58
		2,  //nivel 59
		2,  //nivel 60
		3,  //nivel 61
		3,  //nivel 62
		3,  //nivel 63
		3,  //nivel 64
		3,  //nivel 65
		3,  //nivel 66
		4,  //nivel 67
		4,  //nivel 68
		4,  //nivel 69
		6,  //nivel 70
		7,  //nivel 71
		0,  //nivel 72
		1,  //nivel 73
		1,  //nivel 74
		2,  //nivel 75
		2,  //nivel 76
		2,  //nivel 77
		4,  //nivel 78
		3,  //nivel 79
		3,  //nivel 80
		2,  //nivel 81
		3,  //nivel 82
		3,  //nivel 83
		3,  //nivel 84
		2,  //nivel 85
		2,  //nivel 86
		3,  //nivel 87
		8,  //nivel 88
		9  //nivel 89
	};

    /// <summary>
    /// Any assignment, including false, also clears repetir.
    /// </summary>
    public bool finNivel { //controlar fin nivel y cancelar recording
        get
        {
            return FinNivel;
        }
        set
        {
            this.FinNivel = value;
            repetir = false;
            
        }
    }

	[SerializeField] public int estrellasMundo1, estrellasMundo2, estrellasMundo3, estrellasMundo4, estrellasMundo5;
	[SerializeField] public Color colorMundo1, colorMundo2, colorMundo3, colorMundo4, colorMundo5;
	public int monedasGanadas, monedero, sumamonedas;
	public int estrellasTotales;
	private bool ganarMonedas = true;

    private bool FinNivel;

	// Use this for initialization
	void Start () {
		InitVariables ();
		InitObjetos ();
		InitAudio();
		Input.multiTouchEnabled = false; // PARA QUE NO TE HAGA EL DOBLE TAP RARO
	}



	/// <summary>
	/// Snapshot of item transforms that Replay restores; it must run before Replay, which indexes
	/// these arrays.
	/// </summary>
	public void PrepararReplay(){

		// GetComponentsInChildren includes the "Items" root itself, so its transform is saved and
		// restored too.
		items = GameObject.Find ("Items").GetComponentsInChildren<Transform> ();
		posicionesOriginales = new Vector3[items.Length];
		rotacionesOriginales = new Quaternion[items.Length];

		for (int c = 0; c < items.Length; c++) {
			posicionesOriginales [c] = items [c].transform.position;
			rotacionesOriginales [c] = items [c].transform.rotation;
		}
	}


	public void Replay (){

		finNivel = false;
		elPlayer.GetComponent<Rigidbody> ().position = inicialPosicion;
		elPlayer.GetComponent<SpriteRenderer> ().color = Color.white;
		estrellasGanadas = 0;

		for (int c = 0; c < items.Length; c++) {

			// Reactivates items such as collected stars so they can be picked up again.
			items [c].gameObject.SetActive (true);

			items [c].transform.position = posicionesOriginales [c];
			items [c].transform.rotation = rotacionesOriginales [c];

		}

		repetir = true;

	}



	/// <summary>
	/// Does nothing when no chances remain; each use spends one stored chance and adds a golf club.
	/// </summary>
	public void Revivir () {

		if (chanceDisponible > 0) {

			finNivel = false;
			palosGolf++;
			elPlayer.GetComponent<Rigidbody> ().position = ultimaPosicion;
			// The player's collider stays disabled after reviving at the last position.
			elPlayer.GetComponent<Collider> ().enabled = false;
			elPlayer.GetComponent<SpriteRenderer> ().color = Color.white;
			GetComponent<LineRenderer> ().SetVertexCount (0); //borra el recording
			// Pref is written before the field, both set to the same decremented value.
			PlayerPrefs.SetInt ("+1 Chance", chanceDisponible - 1);
			chanceDisponible = chanceDisponible - 1;
		}


	}


	// Update is called once per frame
	void Update () {

        //ATajo
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // First Escape pauses; a second while not playable leaves to the world menu.
            if (jugable)
            {
                jugable = false;
                menuPausa.SetActive(true);
                // The coroutine only waits; nothing runs after it, so pausing is not delayed.
                StartCoroutine(Wait(2));
                terminarRecording = true;
            }
            else
            {
                SceneManager.LoadScene("Menu_mundos");
            }

        }
        //ATajo

        if (pasarNivel) {

			//sumar puntos
            monedasGanadas = ((lvlActual - 1) / 18 + 1) * estrellasGanadas * dificultad[lvlActual - 1];

			if (ganarMonedas) {
				monedero = PlayerPrefs.GetInt ("monedas");
				PlayerPrefs.SetInt ("monedas", monedero + monedasGanadas);
				sumamonedas = PlayerPrefs.GetInt ("monedas");
				ganarMonedas = false;
			}

			//GUARDAR ESTRELLAS GANADAS PARA CADA NIVEL
			if (PlayerPrefs.GetInt ("estrellasNivel" + lvlActual) < estrellasGanadas) {

				PlayerPrefs.SetInt ("estrellasNivel" + lvlActual, estrellasGanadas);

				// estrellasTotales is cleared first, so each new best recomputes the sum of all levels.
				estrellasTotales = 0;
				for (int i= 0; i<totalniveles; i++){
					estrellasTotales += PlayerPrefs.GetInt ("estrellasNivel" + i);
				}
				estrellasMundos ();

			}
			//GUARDAR ESTRELLAS GANADAS PARA CADA NIVEL
		}
	}

	//FUNCIONES DE MENSAJES NIVEL COMPLETADO
	public void NextLevel () {

		// More scenes remain: the next one loads. After the last build scene the stored level wraps to 0.
		if (lvlActual + 1 < SceneManager.sceneCountInBuildSettings) {
			SceneManager.LoadScene (lvlActual + 1);
        } else {

            lvlActual = 0;
			PlayerPrefs.SetInt ("lvlActual", lvlActual);
			SceneManager.LoadScene (lvlActual);
		}
	}

	public void SameLevel () {
		SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
	}	


	//FUNCION COLISION ACTIVÓ ESTRELLA
	public void GanarEstrellas() {

		// Only the first three stars play a sound; further stars still count.
		estrellasGanadas++;

		if (estrellasGanadas == 1) {
			audioEstrella1.Play ();
		}
		if (estrellasGanadas == 2) {
			audioEstrella2.Play ();
		}
		if (estrellasGanadas == 3) {
			audioEstrella3.Play ();
		}
			
	}

	private void estrellasMundos (){
		// Same 18-level worlds as the coin and colour formula: 1-18, 19-36, 37-54, 55-72, 73-90.
		// Each total is cleared before it is summed.
		estrellasMundo1 = 0;
		for (int i= 1; i<19; i++){
			estrellasMundo1 += PlayerPrefs.GetInt ("estrellasNivel" + i);
		}
		estrellasMundo2 = 0;
		for (int i= 19; i<37; i++){
			estrellasMundo2 += PlayerPrefs.GetInt ("estrellasNivel" + i);
		}
		estrellasMundo3 = 0;
		for (int i= 37; i<55; i++){
			estrellasMundo3 += PlayerPrefs.GetInt ("estrellasNivel" + i);
		}
		estrellasMundo4 = 0;
		for (int i= 55; i<73; i++){
			estrellasMundo4 += PlayerPrefs.GetInt ("estrellasNivel" + i);
		}
		estrellasMundo5 = 0;
		for (int i= 73; i<91; i++){
			estrellasMundo5 += PlayerPrefs.GetInt ("estrellasNivel" + i);
		}

	}



    IEnumerator Wait(float seconds) // USO COROUTINE PARA HACER WAIT SIN DETENER TODO
    {
        yield return new WaitForSeconds(seconds);
    }


	void InitObjetos () {

		//VINCULAR PLAYER
		GameObject auxParaBuscar = GameObject.FindWithTag ("Player");
		//Linkear el player si se encuentra en el mundo
		if (auxParaBuscar != null) {
			elPlayer = auxParaBuscar.GetComponent<Player> ();
			inicialPosicion = elPlayer.GetComponent<Rigidbody> ().position;
		}
		//Loguear si hay error
		if (elPlayer == null)
			Debug.Log ("Cannot find elPlayerObject script");

		//COLOREAR ITEMS
		SpriteRenderer[] mySpriteRenderers = GameObject.Find ("Items").GetComponentsInChildren<SpriteRenderer> ();

		for (int i = 0; i < mySpriteRenderers.Length; i++) {

			if (mySpriteRenderers [i].gameObject.tag != "Estrella") {

				// Level 0 gives (0 - 1) / 18 + 1 = 1, because integer division truncates toward
				// zero; past level 90 the world is 6 or more and falls to default, leaving colours
				// unchanged.
				switch ((lvlActual - 1) / 18 + 1) {

				case 1: 
					mySpriteRenderers [i].color = colorMundo1;
					break;
				case 2: 
					mySpriteRenderers [i].color = colorMundo2;
					break;
				case 3: 
					mySpriteRenderers [i].color = colorMundo3;
					break;
				case 4: 
					mySpriteRenderers [i].color = colorMundo4;
					break;
				case 5: 
					mySpriteRenderers [i].color = colorMundo5;
					break;
				default:
					break;
				}
			}
		}

	
    }

	void InitVariables () {
		inicioNivel = true;
		finNivel = false;
		pasarNivel = false;
		estrellasGanadas = 0;

		// Build index is stored and read back, so lvlActual always equals the active scene index.
		PlayerPrefs.SetInt ("lvlActual", SceneManager.GetActiveScene ().buildIndex);

		lvlActual = PlayerPrefs.GetInt ("lvlActual");
		chanceDisponible = PlayerPrefs.GetInt ("+1 Chance");

	}

	void InitAudio () {

		AudioSource[] sonidos = GetComponents<AudioSource> ();

		foreach(AudioSource item in sonidos)
		{
			// A missing "VolumenSFX" pref reads as 0, which mutes every source.
			item.volume = PlayerPrefs.GetFloat ("VolumenSFX");
		}

		// Order of AudioSource components on this object decides which sound is which; fewer than
		// six components throws here.
		audioEstrella1 = sonidos [0];
		audioEstrella2 = sonidos [1];
		audioEstrella3 = sonidos [2];
		audioGanar = sonidos [3];
		audioLose = sonidos [4];
		audioMonedas = sonidos [5];

	}


}
