/*
 * Sets up the main menu. Start reads a saved return point, backstackMundo and backstackNivel. When
 * it names world 1 to 5, Start opens that world's panel in place of principal and scrolls it
 * toward the level. Start also spawns the music object when no object named Musica exists.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuController : MonoBehaviour {

    public Sprite pelotaFondo;
    public GameObject principal;
    public GameObject mundo_1;
    public GameObject mundo_2;
    public GameObject mundo_3;
    public GameObject mundo_4;
    public GameObject mundo_5;
    public RectTransform rectMundo_1;
    public RectTransform rectMundo_2;
    public RectTransform rectMundo_3;
    public RectTransform rectMundo_4;
    public RectTransform rectMundo_5;

    public Musica musica;


	// Use this for initialization
	void Start () {

        int backstackMundo = PlayerPrefs.GetInt("backstackMundo");
        float backstackNivel = PlayerPrefs.GetFloat("backstackNivel");
        setMenuScene(backstackMundo, backstackNivel);

        if (GameObject.Find("Musica") == null) {
            Instantiate(musica);
        }
	}
	
	// Update is called once per frame
	void Update () {
        
	}

    private void setMenuScene(int backstackMundo, float backstackNivel)
    {
        // Values other than 1 to 5, including the 0 an unset key reads as, match no case, so
        // principal stays shown and nothing scrolls.
        switch (backstackMundo)
        {
            case (1):
                // Both keys are cleared before use so the return point applies to one menu load
                // only; the arguments still hold the old values.
                PlayerPrefs.SetInt("backstackMundo", 0);
                PlayerPrefs.SetFloat("backstackNivel", 0);
                principal.SetActive(false);
                mundo_1.SetActive(true);

                MetodoScroll(backstackNivel, rectMundo_1);
                break;
            case (2):
                PlayerPrefs.SetInt("backstackMundo", 0);
                PlayerPrefs.SetFloat("backstackNivel", 0);
                principal.SetActive(false);
                mundo_2.SetActive(true);

                MetodoScroll(backstackNivel, rectMundo_2);
                break;
            case (3):
                PlayerPrefs.SetInt("backstackMundo", 0);
                PlayerPrefs.SetFloat("backstackNivel", 0);
                principal.SetActive(false);
                mundo_3.SetActive(true);

                MetodoScroll(backstackNivel, rectMundo_3);
                break;
            case (4):
                PlayerPrefs.SetInt("backstackMundo", 0);
                PlayerPrefs.SetFloat("backstackNivel", 0);
                principal.SetActive(false);
                mundo_4.SetActive(true);

                MetodoScroll(backstackNivel, rectMundo_4);
                break;
            case (5):
                PlayerPrefs.SetInt("backstackMundo", 0);
                PlayerPrefs.SetFloat("backstackNivel", 0);
                principal.SetActive(false);
                mundo_5.SetActive(true);

                MetodoScroll(backstackNivel, rectMundo_5);
                break;
        }

        
    }

    /// <summary>
    /// Scrolls down by the fraction elnivel/18 of half the content height. Level 9 with a 2000-unit
    /// rect gives 9/18 = 0.5 and y = -500, while level 18 gives -1000.
    /// </summary>
    void MetodoScroll(float elnivel, RectTransform elScroll) 
    {
        float value = elnivel / 18;
        elScroll.anchoredPosition = new Vector2(0, value * -(elScroll.rect.height/2));

        
    }
}
