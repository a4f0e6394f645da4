/*
 * Keeps a single ad object alive across scene loads and drives one bottom banner from the game
 * state. Start creates the banner, loads it and hides it. Each frame, Update shows the banner
 * while the current GameController reports the level finished or not playable, and hides it
 * otherwise. When no GameController is referenced, EncontrarGameController hides the banner and
 * then looks the controller up by tag.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdsManager : MonoBehaviour {

    public static AdsManager manager;

    GameController gameController;

    BannerView bannerView;
    AdRequest request;
    /// <summary>
    /// Show and Hide run only when this flips, not every frame.
    /// </summary>
    bool bannerHidden=true;

	// Use this for initialization

    void Awake()
    {//Codigo que hace q siempre sean el mismo ( el controller)
        // The first instance becomes the static manager and survives scene changes; any later copy
        // destroys itself, so only one banner object exists.
        if (manager == null)
        {
            DontDestroyOnLoad(gameObject);
            manager = this;
        }
        else
            if (manager != this)
            {
                Destroy(gameObject);
            }
    }

    public void EncontrarGameController()
    {
        GameObject gameControllerObject = GameObject.FindWithTag("GameController");
        
        // Hiding here keeps a banner shown for one level from staying on screen while the
        // controller of the next scene is still unresolved.
        if (bannerHidden != true)
        {
            bannerView.Hide();
            bannerHidden = true;
        }

        if (gameControllerObject != null)
        {
            gameController = gameControllerObject.GetComponent<GameController>();
        }
    }

	void Start () {

         bannerView = new BannerView("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX", AdSize.Banner, AdPosition.Bottom);
         request = new AdRequest.Builder().Build();
         bannerView.LoadAd(request);
         // The ad loads straight away but stays hidden until Update finds a finished or unplayable
         // state.
         bannerView.Hide();

	}

    private void Update()
    {
       // The reference becomes null once its scene object is destroyed, so a new lookup runs each
       // frame until a tagged controller exists.
       if(gameController == null)
       {
           manager.EncontrarGameController();
       }
       else if(gameController.finNivel || !gameController.jugable)
        {
            if(bannerHidden==true)
            {
                bannerView.Show();
                bannerHidden = false;
            }
        }
        else
        {
            if (bannerHidden != true)
            {
                bannerView.Hide();
                bannerHidden = true;
            }
        }
    }

    
}
