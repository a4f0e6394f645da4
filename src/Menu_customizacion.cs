/*
 * Drives one character entry in the customization menu, using this object's name as the character
 * key. poner_imagen_boton copies the entry's look onto a target image. poner_texto_personaje sets
 * the Boton_personaje button's interactable state and writes either an unlocked message or an
 * unlock hint. seleccionarPersonaje saves the character shown by the Personaje_imagen_grande
 * object as the current personaje.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Menu_customizacion : MonoBehaviour {

    
    private static Dictionary<string, int> personajes;

    void Start () {
        

    }

    void Update () {
		
	}

    public void poner_imagen_boton (Image aqui_va) {
        Image imagen_de_personaje = GetComponent<Image>();

        aqui_va.sprite = imagen_de_personaje.sprite;
        // Copying the name matters when the target is the Personaje_imagen_grande object, since
        // seleccionarPersonaje reads that object's name as the character key.
        aqui_va.name = transform.name;
        aqui_va.color = GetComponent<Image>().color;
    }

    public void poner_texto_personaje (Text aqui_Va) {
        GameObject botonPersonaje = GameObject.FindGameObjectWithTag("Boton_personaje");
        string personaje = PlayerPrefs.GetString(transform.name);

        // Unlock state is the PlayerPrefs string stored under the character's name; only the exact
        // value true counts as unlocked.
        if (personaje == "true")
        {
            botonPersonaje.GetComponent<Button>().interactable = true;
            aqui_Va.text = "The character has been unlocked!";
        }
        else {
            botonPersonaje.GetComponent<Button>().interactable = false;
            InformacionDesbloqueo(aqui_Va, transform.name);
        }
    }

    public void seleccionarPersonaje () {
        GameObject imagen_grande = GameObject.FindGameObjectWithTag("Personaje_imagen_grande");
        string personaje = PlayerPrefs.GetString(imagen_grande.transform.name);

        // The unlock check is repeated here, so a locked character is never saved as personaje
        // even if the button was left interactable.
        if (personaje == "true") {
            PlayerPrefs.SetString("personaje", imagen_grande.transform.name);
        }
    }


    void InformacionDesbloqueo (Text aqui_Va, string personaje) {
        // Maps a locked character's name to its unlock hint; any name without its own case gets
        // the store message.
        switch (personaje) {
            case "Smiley":
                aqui_Va.text = "Unlocked";
                break;
            case "Musty":
                aqui_Va.text = "Finish world 1 to unlock!";
                break;
            case "Phant":
                aqui_Va.text = "Finish world 2 to unlock!";
                break;
            case "Dhogst":
                aqui_Va.text = "Get all the stars of world 2 to unlock!";
                break;
            case "Hip":
                aqui_Va.text = "Finish world 3 to unlock!";
                break;
            case "Mustasche":
                aqui_Va.text = "Get all the stars of world 3 to unlock!";
                break;
            case "Rosoe":
                aqui_Va.text = "Finish world 4 to unlock!";
                break;
            case "Butomon":
                aqui_Va.text = "Get all the stars of world 4 to unlock!";
                break;
            case "Flyly":
                aqui_Va.text = "Finish world 5 to unlock!";
                break;
            case "Flyora":
                aqui_Va.text = "Get all the stars of world 5 to unlock!";
                break;
            case "Heisenberg":
                aqui_Va.text = "Unlock 100 stars!";
                break;
            case "Miguel":
                aqui_Va.text = "Buy him in the store";
                break;
            case "Rob":
                aqui_Va.text = "Buy him in the store";
                break;
            case "Volta":
                aqui_Va.text = "Buy him in the store";
                break;
            case "Kitt":
                aqui_Va.text = "Unlock 150 stars!";
                break;
            case "Oink":
                aqui_Va.text = "Buy him in the store";
                break;
            case "Wallus":
                aqui_Va.text = "Unlock 200 stars!";
                break;
            default:
                aqui_Va.text = "Buy him in the store";
                break;
        }
    }
}
