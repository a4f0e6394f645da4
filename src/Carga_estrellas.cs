/*
 * Refreshes a level-select panel whose children are level buttons. For each child, PonerEstrellas
 * lights that level's stars from its saved count and picks the passed or current sprite.
 * DesbloqueoNiveles then dims and disables Levels-tagged objects whose level number is above the
 * unlocked level saved for their world. Start runs this once, and check runs it again after saved
 * progress changes.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Carga_estrellas : MonoBehaviour {

    public Color estrellaOff;
    public Color estrellaON;
    public Color32 NivelOff;
    Image[] estrellas;
    Image[] niveles_images;
    Text[] niveles_texts;
    Button[] niveles_botones;
    Transform[] niveles;
    public Sprite nivelPasado;
    public Sprite nivelActual;

    void Start () {
        foreach (Transform nivel in transform) {
            PonerEstrellas(nivel);

            DesbloqueoNiveles(nivel);
        }
    }

    void Update () {
		
	}

    public void check () {
        foreach (Transform nivel in transform)
        {
            PonerEstrellas(nivel);

            DesbloqueoNiveles(nivel);
        }
    }

    void PonerEstrellas (Transform nivel) {
        foreach (Transform child in nivel)
        {
            if (child.name == "Estrellas")
            {
                estrellas = child.GetComponentsInChildren<Image>();
            }
        }

        // The level number sits in parentheses in the child's name, so a child named Nivel (7)
        // reads the key estrellasNivel7, whose unset value is 0.
        string level_mundo = getBetween(nivel.name, "(", ")");
        int intNivel = int.Parse(level_mundo);
        int estrellas_nivel = PlayerPrefs.GetInt("estrellasNivel" + intNivel);

        // All stars are switched off first, so a lower count after an earlier higher one leaves no
        // stale lit stars. Then the first estrellas_nivel images are lit; for example, 2 lights
        // indices 0 and 1.
        foreach (Image i in estrellas)
        {
            i.color = estrellaOff;
        }

        for (int i = 0; i < estrellas_nivel; i++)
        {
            estrellas[i].color = estrellaON;
        }

        // Zero stars counts as not yet passed and shows nivelActual; any positive count shows
        // nivelPasado.
        if (estrellas_nivel == 0)
        {
            nivel.gameObject.GetComponent<Image>().sprite = nivelActual;
        }
        if (estrellas_nivel > 0)
        {
            nivel.gameObject.GetComponent<Image>().sprite = nivelPasado;
            
        }
    }

    void DesbloqueoNiveles (Transform transform) {

        niveles_botones = transform.GetComponentsInChildren<Button>();

        // The lock pass covers every Levels-tagged object in the scene, not just the level passed
        // in, so it repeats in full for each child.
        GameObject[] objects = GameObject.FindGameObjectsWithTag("Levels");
        niveles = new Transform[objects.Length];
        for (int i = 0; i < objects.Length; i++)
        {
            niveles[i] = objects[i].GetComponent<Transform>();

        }

        for (int i = 0; i < niveles.Count(); i++)
        {
            string mundo = getBetween(niveles[i].name, "[", "]");
            string nivel = getBetween(niveles[i].name, "{", "}");

            int intMundo = int.Parse(mundo);
            int intNivel = int.Parse(nivel);

            int lvlMundo = PlayerPrefs.GetInt("lvlMundo[" + intMundo + "]");

            niveles_images = niveles[i].GetComponentsInChildren<Image>();
            niveles_texts = niveles[i].GetComponentsInChildren<Text>();

            for (int j = 0; j < niveles_images.Count(); j++)
            {
                // A level is locked when its {} number exceeds lvlMundo[world]. With lvlMundo[2]
                // at 3, [2]{5} is dimmed and [2]{3} is not. An unset key reads as 0, which locks
                // every level numbered 1 or higher.
                if (intNivel > lvlMundo)
                {
                    niveles_images[j].color = NivelOff;
                }
            }
            for (int k = 0; k < niveles_texts.Count(); k++)
            {
                if (intNivel > lvlMundo)
                {
                    niveles_texts[k].color = NivelOff;
                }
            }
        }


        // This pass only disables buttons and the pass above only dims; neither restores a color
        // or re-enables a button.
        for (int i = 0; i < niveles.Count(); i++)
        {
            string mundo = getBetween(niveles[i].name, "[", "]");
            string nivel = getBetween(niveles[i].name, "{", "}");

            int intMundo = int.Parse(mundo);
            int intNivel = int.Parse(nivel);

            int lvlMundo = PlayerPrefs.GetInt("lvlMundo[" + intMundo + "]");


            niveles_botones = niveles[i].GetComponentsInChildren<Button>();

            for (int j = 0; j < niveles_botones.Count(); j++)
            {
                if (intNivel > lvlMundo)
                {
                    niveles_botones[j].interactable = false;
                }
            }
        }
    }
    string getBetween(string strSource, string strStart, string strEnd)
    {
        if (strSource.Contains(strStart) && strSource.Contains(strEnd))
        {
            int Start = strSource.IndexOf(strStart, 0) + strStart.Length;
            int End = strSource.IndexOf(strEnd, Start);
            return strSource.Substring(Start, End - Start);
        }
        else
        {
            return string.Empty;
        }
    }
}
