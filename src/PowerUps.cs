/*
 * Runs the power-up window. Start wires five buttons to listenerButtons, which copies the clicked
 * button's sprite and name onto rayoCentral and shows that power's description. UsarPower then
 * passes rayoCentral.name to PowerUp. If the stored count is above zero, PowerUp sets the matching
 * effect on GameController, spends one use in PlayerPrefs, closes the window and makes the game
 * playable. Update rewrites each button's count from PlayerPrefs every frame. The button object
 * names must equal the PlayerPrefs keys and switch cases ("Shrink", "Visible Enemies", "Magnet",
 * "Destroy", "Freeze"), because the name is the only value carried from a click to PowerUp.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PowerUps : MonoBehaviour {

    /// <summary>
    /// Resolved once in Start by tag; PowerUp dereferences it whenever a count is positive, so a
    /// controller must be in the scene before Start runs.
    /// </summary>
    private GameController gameController;
    public GameObject PowerName;
    public GameObject PowerDescription;
    public GameObject Achicarse;
    public GameObject Freeze;
    public GameObject EnemigosVisibles;
    public GameObject Magnet;
    public GameObject Destruir;
    /// <summary>
    /// Shows the current selection; listenerButtons renames this object to the chosen power, and
    /// UsarPower reads that name as the power to use.
    /// </summary>
    public GameObject rayoCentral;

    /// <summary>
    /// The window closed after a power is used successfully; it stays open when the count is zero.
    /// </summary>
    public GameObject ventanaPowerUps;

    
	// Use this for initialization
	void Start () {
        GameObject gameControllerObject = GameObject.FindWithTag("GameController");
        if (gameControllerObject != null)
        {
            gameController = gameControllerObject.GetComponent<GameController>();
        }
        if (gameController == null)
        {
            Debug.Log("Cannot find GameController script");
        }

        // Each lambda passes its own button field, so listenerButtons reads that button's sprite
        // and name.
        Achicarse.GetComponent<Button>().onClick.AddListener(() => listenerButtons(this.Achicarse));

        Freeze.GetComponent<Button>().onClick.AddListener(() => listenerButtons(this.Freeze));

        EnemigosVisibles.GetComponent<Button>().onClick.AddListener(() => listenerButtons(this.EnemigosVisibles));

        Magnet.GetComponent<Button>().onClick.AddListener(() => listenerButtons(this.Magnet));

        Destruir.GetComponent<Button>().onClick.AddListener(() => listenerButtons(this.Destruir));
    }
	
	// Update is called once per frame
	void Update () {
     
            // PlayerPrefs.GetInt returns 0 for a key never set, so a power that was never bought
            // shows 0.
            Freeze.transform.GetComponentInChildren<Text>().text = PlayerPrefs.GetInt("Freeze").ToString();
            Destruir.transform.GetComponentInChildren<Text>().text = PlayerPrefs.GetInt("Destroy").ToString();
            Magnet.transform.GetComponentInChildren<Text>().text = PlayerPrefs.GetInt("Magnet").ToString();
            EnemigosVisibles.transform.GetComponentInChildren<Text>().text = PlayerPrefs.GetInt("Visible Enemies").ToString();
            Achicarse.transform.GetComponentInChildren<Text>().text = PlayerPrefs.GetInt("Shrink").ToString();
    }


    public void PowerUp(string power)
    {
        int cantidad;
        // Each case follows the same pattern. For example, with "Shrink" stored as 2, achicarse
        // becomes true, 1 is saved, the window hides and play resumes. With 0 nothing changes and
        // the window stays open.
        switch (power)
        {
            case "Shrink":
                cantidad = PlayerPrefs.GetInt("Shrink");
                if (cantidad > 0)
                {
                    gameController.achicarse = true;
                    cantidad--;
                    PlayerPrefs.SetInt("Shrink", cantidad);
                    ventanaPowerUps.SetActive(false);
                    gameController.jugable = true;
                }
                break;
            case "Visible Enemies":
                cantidad = PlayerPrefs.GetInt("Visible Enemies");
                if(cantidad > 0)
                {
                    gameController.enemigosInvisibles = false;
                    cantidad--;
                    PlayerPrefs.SetInt("Visible Enemies", cantidad);
                    ventanaPowerUps.SetActive(false);
                    gameController.jugable = true;
                }
                break;
            case "Magnet":
                cantidad = PlayerPrefs.GetInt("Magnet");
                if (cantidad > 0)
                {
                    gameController.magnetEstrellas = true;
                    cantidad--;
                    PlayerPrefs.SetInt("Magnet", cantidad);
                    ventanaPowerUps.SetActive(false);
                    gameController.jugable = true;
                }
                break;
            case "Destroy":
                cantidad = PlayerPrefs.GetInt("Destroy");
                if (cantidad > 0)
                {
                    // Destroy adds one to a counter instead of setting a flag, so repeated uses
                    // stack.
                    gameController.destruirObjeto += 1;
                    cantidad--;
                    PlayerPrefs.SetInt("Destroy", cantidad);
                    ventanaPowerUps.SetActive(false);
                    gameController.jugable = true;
                }
                break;
            case "Freeze":
                cantidad = PlayerPrefs.GetInt("Freeze");
                if (cantidad > 0)
                {
                    gameController.frizearObjetos = true;
                    cantidad--;
                    PlayerPrefs.SetInt("Freeze", cantidad);
                    ventanaPowerUps.SetActive(false);
                    gameController.jugable = true;
                }
                break;
            default:
                // Reached for any name outside the five cases, for example when rayoCentral still
                // has a name that is not a power's.
                Debug.Log("No power elegido");
                break;
        }
    }

    /// <summary>
    /// Every branch leaves PowerName showing the power string unchanged; only the description comes
    /// from Descripciones.
    /// </summary>
    public void UpdateSelectedPower(string power)
    {
        PowerDescription.GetComponent<Text>().text = Descripciones(power);

        if (power == "Destroy")
        {
            PowerName.GetComponent<Text>().text = "Destroy";
        }
        else if (power == "Visible Enemies")
        {
            PowerName.GetComponent<Text>().text = "Visible Enemies";
        }
        else if(power == "Shrink")
        {
            PowerName.GetComponent<Text>().text = "Shrink";
        }
        else
        {
            PowerName.GetComponent<Text>().text = power;
        }    

        
    }
    public void UsarPower()
    {
        PowerUp(rayoCentral.name);
    }

    /// <summary>
    /// Returns the fallback text for any string that is not one of the five power names, including
    /// null.
    /// </summary>
    private string Descripciones(string power)
    {
        switch (power)
        {
            case "Shrink":
                return "Your character will get smaller! It will be harder to get hit!";
            case "Visible Enemies":
                return "The objects won't disappear!";
            case "Magnet":
                return "If you pass nearby a star, it will come to you!";
            case "Destroy":
                return "If you touch an object, you will destroy it! (one per use) ";
            case "Freeze":
                return "Freeze the moving objects, including the stars!";
        }
        return "No power selected";
    }


    private void listenerButtons(GameObject button)
    {
        // The green tint marks that a power is selected; renaming rayoCentral is what makes the
        // next UsarPower call use this button's power.
        rayoCentral.GetComponent<Image>().sprite = button.GetComponent<Image>().sprite;
        rayoCentral.GetComponent<Image>().color = Color.green;
        PowerDescription.GetComponent<Text>().text = Descripciones(button.name);
        rayoCentral.name = button.name;
    }
}
