/*
 * Reports the end of a level to Unity Analytics once per component lifetime. Start finds the
 * GameController on the object tagged GameController. Update then polls its finNivel flag every
 * frame. When finNivel turns true, gameplayAnalytics sends one custom event, Level Lose or Level
 * Completed according to pasarNivel, and clears oneTimeBool so polling stops.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;

public class Analytics : MonoBehaviour {
    GameController gameController;
    /// <summary>
    /// Set false after the first event is sent, and nothing sets it back, so a later finish seen by
    /// this same component is not reported.
    /// </summary>
    private bool oneTimeBool = true;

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
    }
	
	// Update is called once per frame
	void Update () {
        // If Start did not find a GameController, this test never passes and no event is ever
        // sent.
        if (oneTimeBool && gameController != null)
        {
            gameplayAnalytics();
        }
    }

    void gameplayAnalytics() {
        if (gameController.finNivel)
        {
            if (!gameController.pasarNivel)
            {
                string character = PlayerPrefs.GetString("personaje");
                // World and level numbers come from the scene name: a scene named Nivel [2]{5}
                // gives World: 2 - Level: 5.
                string level = "World: " + getBetween(SceneManager.GetActiveScene().name, "[", "]") +
                    " - Level: " + getBetween(SceneManager.GetActiveScene().name, "{", "}");
                string eventName = "Level Lose";
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                parameters.Add("Level", level);
                parameters.Add("character", character);
                UnityEngine.Analytics.Analytics.CustomEvent(eventName, parameters);
            }
            if (gameController.pasarNivel)
            {
                string level = "World: " + getBetween(SceneManager.GetActiveScene().name, "[", "]") +
                    " - Level: " + getBetween(SceneManager.GetActiveScene().name, "{", "}");
                string character = PlayerPrefs.GetString("personaje");
                string eventName = "Level Completed";
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                parameters.Add("Level", level);
                parameters.Add("character", character);
                UnityEngine.Analytics.Analytics.CustomEvent(eventName, parameters);
            }
            oneTimeBool = false;
        }
    }
    string getBetween(string strSource, string strStart, string strEnd)
    {
        // Returns the text between the first strStart and the next strEnd after it. Returns an
        // empty string when either marker is absent from strSource.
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
