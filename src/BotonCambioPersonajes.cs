/*
 * Shows on imgPersonaje the sprite whose name matches the stored personaje selection, ignoring
 * case. Start does this once and check repeats it after a new selection. With no match the image
 * keeps its sprite, and with several matches the last one wins.
 */
using UnityEngine;
using UnityEngine.UI;

public class BotonCambioPersonajes : MonoBehaviour {

    string personaje;
    public Sprite[] sprite;
    public Image imgPersonaje;
	// Use this for initialization
	void Start () {
        
        personaje = PlayerPrefs.GetString("personaje");
        foreach (Sprite s in sprite)
        {
            if (s.name.ToUpper() == personaje.ToUpper()) {
                imgPersonaje.sprite = s;
            }
        }
    }
	
	// Update is called once per frame
	void Update () {

	}

    public void check () {
        personaje = PlayerPrefs.GetString("personaje");
        foreach (Sprite s in sprite)
        {
            if (s.name.ToUpper() == personaje.ToUpper())
            {
                imgPersonaje.sprite = s;
            }
        }
    }
}
