/*
 * Colors each child button of this object by whether the character it names is unlocked. The
 * PlayerPrefs string stored under the button's name must equal true to get personajeOn. Any other
 * value, including an unset key, gives personajeOff. Awake does this on load and check repeats it
 * when unlocks change.
 */
using UnityEngine;
using UnityEngine.UI;

public class Desbloquear_personajes : MonoBehaviour {

    Button[] personajes;

    public Color personajeOn;
    public Color personajeOff;
    // Use this for initialization

    void Awake () {
        personajes = GetComponentsInChildren<Button>();

        foreach (Button b in personajes)
        {
            string personajeDesbloqueo = PlayerPrefs.GetString(b.name);
            if (personajeDesbloqueo == "true")
            {
                b.image.color = personajeOn;
            }
            else
            {
                b.image.color = personajeOff;
            }
        }
    }

    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void check () {
        personajes = GetComponentsInChildren<Button>();

        foreach (Button b in personajes)
        {
            string personajeDesbloqueo = PlayerPrefs.GetString(b.name);
            if (personajeDesbloqueo == "true")
            {
                b.image.color = personajeOn;
            }
            else
            {
                b.image.color = personajeOff;
            }
        }
    }

}
