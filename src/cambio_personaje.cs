/*
 * Applies the saved personaje selection to the player's sprite and collider and to a UI image
 * named Image, then keeps the player blinking. Start chooses the sprites and starts the blink
 * loop. After that, the normal and wink coroutines start each other in turn without end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class cambio_personaje : MonoBehaviour {

    public Sprite[] sprite;
    public Sprite[] sprite_wink;
    public Vector3[] colliderMod;

    private Sprite character_sprite, character_sprite_wink;
    private GameObject player;
    private Animator animator;
    public float winkTime;
    
    SpriteRenderer player_renderer;

	// Use this for initialization
	void Start () {

        animator = GetComponent<Animator>();

        string personaje = PlayerPrefs.GetString("personaje");

        // count tracks the index in sprite, so colliderMod must line up with sprite. The matching
        // character's collider center is colliderMod at that same index, and it is not set in the
        // _Menu_principal scene.
        int count = 0;
        foreach (Sprite s in sprite) {
            if (s.name.ToUpper() == personaje.ToUpper()) {
                character_sprite = s;

                if (SceneManager.GetActiveScene().name != "_Menu_principal")
                {
                    GetComponent<SphereCollider>().center = colliderMod[count];
                }
            }
            count++;
        }

        foreach (Sprite s in sprite_wink) {
            // Wink sprites match by containment rather than equality, so a wink sprite's name only
            // needs to include the character name.
            if (s.name.ToUpper().Contains(personaje.ToUpper()))
            {
                character_sprite_wink = s;
            }
        }

        player = GameObject.FindGameObjectWithTag("Player");
        // player_renderer stays unset when no Player-tagged object exists; then nothing blinks.
        if (player != null && this != null)
        {
            player_renderer = player.GetComponent<SpriteRenderer>();
            player_renderer.sprite = character_sprite;
        }
        if (transform.name == "Image") {
            transform.GetComponent<Image>().sprite = character_sprite;
        }

        if (player_renderer != null) StartCoroutine(normal(false));
	}

    /// <summary>
    /// Refreshes only the UI image; the player's renderer, wink sprite and collider keep what Start
    /// set.
    /// </summary>
    public void check()
    {
        string personaje = PlayerPrefs.GetString("personaje");
        foreach (Sprite s in sprite)
        {
            if (s.name.ToUpper() == personaje.ToUpper())
            {
                character_sprite = s;
            }
        }

        if (transform.name == "Image")
        {
            transform.GetComponent<Image>().sprite = character_sprite;
        }
    }

    IEnumerator wink(bool secondTime) {
        player_renderer.sprite = character_sprite_wink;
        yield return new WaitForSeconds(winkTime);
        if (secondTime)
        {
            StartCoroutine(normal(false));
        }
        else
        {
            StartCoroutine(normal(true));
        }
    }

    /// <summary>
    /// One cycle: normal(false) waits 2 to 5 seconds, then wink(false) shows the wink for winkTime.
    /// Next normal(true) reopens the eyes for 0.05 s and wink(true) winks again for winkTime. Then
    /// normal(false) starts over, giving a double blink.
    /// </summary>
    IEnumerator normal(bool fast) {
        player_renderer.sprite = character_sprite;
        if (fast)
        {
            yield return new WaitForSeconds(.05f);
            StartCoroutine(wink(true));
        }
        else {
            yield return new WaitForSeconds(Random.Range(2f, 5f));
            StartCoroutine(wink(false));
        }
    }

}
