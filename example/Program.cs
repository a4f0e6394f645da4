// The start of the game here: this host does the engine's part. It registers the build scenes,
// loads the first, then reads one command a line from standard input and runs a frame after each.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    public const float FrameTime = 1f / 60;
    static GameController prepared;

    public static void Main()
    {
        Begin();
        string line;
        while ((line = Console.ReadLine()) != null)
            if (line.Trim().Length > 0) Command(line);
    }

    /// <summary>Registers the build scenes, loads scene 0 and runs its first frame.</summary>
    public static void Begin()
    {
        Engine.Reset();
        Engine.AddScene("_Menu_principal", () => Scenes.Menu(true));
        Engine.AddScene("Nivel[1]{1}", Scenes.Level);
        Engine.AddScene("Nivel[1]{2}", Scenes.Level);
        Engine.AddScene("Nivel[1]{3}", Scenes.Level);
        Engine.AddScene("Menu_mundos", () => Scenes.Menu(false));
        SceneManager.LoadScene(0);
        Frame();
    }

    static void Frame()
    {
        Engine.Frame(FrameTime);
        // The level begins play once its Start has run: PrepararReplay keeps the items for Replay.
        GameController gameController = Find<GameController>();
        if (gameController != null && gameController != prepared)
        {
            gameController.PrepararReplay();
            prepared = gameController;
        }
    }

    /// <summary>The first component of that type on an active object.</summary>
    public static T Find<T>() where T : Component =>
        Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);

    /// <summary>Runs one typed command, then a frame (or as many as "frames N" asks for).</summary>
    public static void Command(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 2);
        string argument = words.Length > 1 ? words[1] : string.Empty;
        GameController gameController = Find<GameController>();
        int frames = 1;
        try
        {
            switch (words[0])
            {
                case "load":
                    SceneManager.LoadScene(argument);
                    break;
                case "click":
                    Button button = Engine.Objects.Where(g => g.name == argument && g.activeInHierarchy)
                        .Select(g => g.GetComponent<Button>()).FirstOrDefault(b => b != null);
                    if (button == null) Console.WriteLine("No active button named " + argument);
                    else button.Click();
                    break;
                case "key":
                    Engine.Press((KeyCode)Enum.Parse(typeof(KeyCode), argument, true));
                    break;
                case "frames":
                    frames = int.Parse(argument);
                    break;
                case "show":
                    Show();
                    break;
                case "star" when gameController != null:
                    // The ball takes the first star still in play.
                    GameObject star = GameObject.FindWithTag("Estrella");
                    if (star != null) star.SetActive(false);
                    gameController.GanarEstrellas();
                    break;
                case "win" when gameController != null:
                    gameController.finNivel = true;
                    gameController.pasarNivel = true;
                    break;
                case "lose" when gameController != null:
                    gameController.finNivel = true;
                    break;
                case "star":
                case "win":
                case "lose":
                    Console.WriteLine("Not in a level");
                    break;
                default:
                    Console.WriteLine("Commands: load SCENE, click NAME, key KEY, frames N, show, star, win, lose");
                    break;
            }
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException) { Console.WriteLine(e.Message); }
        for (int i = 0; i < frames; i++) Frame();
    }

    static void Show()
    {
        Console.WriteLine("Scene " + SceneManager.GetActiveScene().name);
        foreach (GameObject g in Engine.Objects.Where(g => g.activeInHierarchy))
        {
            List<string> seen = new List<string>();
            foreach (Text t in g.GetComponents<Text>()) seen.Add("text \"" + t.text + "\" " + t.color);
            foreach (Image i in g.GetComponents<Image>()) seen.Add("image " + i.sprite?.name + " " + i.color);
            foreach (SpriteRenderer r in g.GetComponents<SpriteRenderer>()) seen.Add("sprite " + r.sprite?.name + " " + r.color);
            foreach (Button b in g.GetComponents<Button>()) seen.Add(b.interactable ? "button" : "button (disabled)");
            if (seen.Count > 0) Console.WriteLine("  " + g.name + ": " + string.Join(", ", seen));
        }
    }
}
