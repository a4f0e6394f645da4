/*
 * Plays level scenes through Play's text commands and checks GameController fields, PlayerPrefs,
 * scene objects and printed lines. Each test starts with an empty PlayerPrefs file, so each test
 * sets its preferences before its first load. After a click or key that changes scene, a frame is
 * run, because the stubbed SceneManager switches scenes only at the start of the next frame.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
    [Fact]
    public void StartingALevelReadsItsIndexChancesColoursAndVolume()
    {
        // Both are stored before the load so the level reads them when it starts: 2 chances, and a
        // volume of 0.5 on every AudioSource of the controller.
        PlayerPrefs.SetInt("+1 Chance", 2);
        PlayerPrefs.SetFloat("VolumenSFX", 0.5f);
        Run("load Nivel[1]{2}");
        GameController game = Controller;
        Assert.Equal(2, game.lvlActual);
        Assert.Equal(2, PlayerPrefs.GetInt("lvlActual"));
        Assert.Equal(2, game.chanceDisponible);
        Assert.Equal(new Vector3(0, 1, 0), game.inicialPosicion);
        Assert.Equal(game.colorMundo1, Seen<SpriteRenderer>("Wall 1").color);
        Assert.Equal(new Color(1, 0.9f, 0.2f), Seen<SpriteRenderer>("Star 1").color);
        Assert.All(game.GetComponents<AudioSource>(), a => Assert.Equal(0.5f, a.volume));
    }

    [Fact]
    public void TakingStarsCountsAndPlaysTheFirstThreeSounds()
    {
        // One star plays only the first star sound; three more make 4 stars, with the second and
        // third sounds playing too.
        Run("load Nivel[1]{1}", "star");
        GameController game = Controller;
        Assert.True(game.audioEstrella1.isPlaying);
        Assert.False(game.audioEstrella2.isPlaying);
        Run("star", "star", "star");
        Assert.Equal(4, game.estrellasGanadas);
        Assert.True(game.audioEstrella2.isPlaying && game.audioEstrella3.isPlaying);
    }

    [Fact]
    public void FinishingPaysOnceKeepsTheBestAndRecomputesTotals()
    {
        // Worked case: 10 coins and a best of 3 stars on level 1 are already on file before level
        // 3 starts.
        PlayerPrefs.SetInt("monedas", 10);
        PlayerPrefs.SetInt("estrellasNivel1", 3);
        Run("load Nivel[1]{3}", "star", "win", "frames 3");
        // The win pays one coin, 10 to 11, and records 1 star as level 3's best.
        Assert.Equal(11, PlayerPrefs.GetInt("monedas"));
        Assert.Equal(1, PlayerPrefs.GetInt("estrellasNivel3"));

        // A replay won with 2 stars pays nothing more but raises the best to 2, so both totals
        // become 3 + 2 = 5.
        Run("click Replay", "star", "star", "win");
        Assert.Equal(11, PlayerPrefs.GetInt("monedas"));
        Assert.Equal(2, PlayerPrefs.GetInt("estrellasNivel3"));
        Assert.Equal(5, Controller.estrellasTotales);
        Assert.Equal(5, Controller.estrellasMundo1);

        // A fresh load pays again, 11 to 12, while a 1-star win keeps the best at 2.
        Run("load Nivel[1]{3}", "star", "win");
        Assert.Equal(12, PlayerPrefs.GetInt("monedas"));
        Assert.Equal(2, PlayerPrefs.GetInt("estrellasNivel3"));
    }

    [Fact]
    public void EscapePausesThenLeavesToTheWorldMenu()
    {
        Run("load Nivel[1]{1}");
        Assert.False(Object("Pause - Menu").activeSelf);
        Run("key Escape");
        Assert.False(Controller.jugable);
        Assert.True(Object("Pause - Menu").activeSelf);
        Assert.Equal("Nivel[1]{1}", SceneManager.GetActiveScene().name);
        Run("key Escape", "frames 1");
        Assert.Equal("Menu_mundos", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ReplayRestoresTheLevelAndReviveSpendsOneChance()
    {
        PlayerPrefs.SetInt("+1 Chance", 1);
        Run("load Nivel[1]{1}", "star");
        GameController game = Controller;
        // Replay must undo these moves: the wall back at (1, 0, 2), the player at the start (0, 1,
        // 0), Star 1 shown and no stars counted.
        Object("Wall 1").transform.position = new Vector3(9, 9, 9);
        game.elPlayer.transform.position = new Vector3(5, 0, 0);
        Run("click Replay");
        Assert.True(Object("Star 1").activeSelf);
        Assert.Equal(new Vector3(1, 0, 2), Object("Wall 1").transform.position);
        Assert.Equal(new Vector3(0, 1, 0), game.elPlayer.transform.position);
        Assert.Equal(0, game.estrellasGanadas);

        game.ultimaPosicion = new Vector3(3, 1, 0);
        // With one chance, revive puts the player at ultimaPosicion, sets palosGolf to 2, keeps
        // the level open and spends the chance, 1 to 0. The next revive, with none left, ends the
        // level.
        Run("lose", "click Revive");
        Assert.Equal(new Vector3(3, 1, 0), game.elPlayer.transform.position);
        Assert.Equal(2, game.palosGolf);
        Assert.False(game.finNivel);
        Assert.Equal(0, PlayerPrefs.GetInt("+1 Chance"));
        Run("lose", "click Revive");
        Assert.Equal(2, game.palosGolf);
        Assert.True(game.finNivel);
    }

    [Fact]
    public void NextLevelLoadsTheNextSceneAndWrapsAfterTheLast()
    {
        // Next goes from Nivel[1]{1} to Nivel[1]{2}, and Same reloads it, so the old controller
        // must compare equal to null while a new one exists.
        Run("load Nivel[1]{1}", "win", "click Next", "frames 1");
        Assert.Equal("Nivel[1]{2}", SceneManager.GetActiveScene().name);
        GameController first = Controller;
        Run("click Same", "frames 1");
        Assert.Equal("Nivel[1]{2}", SceneManager.GetActiveScene().name);
        Assert.True(first == null && Controller != null);

        // With lvlActual at the last build index, Next wraps to build index 0 and saves 0.
        Controller.lvlActual = SceneManager.sceneCountInBuildSettings - 1;
        Run("click Next", "frames 1");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(0, PlayerPrefs.GetInt("lvlActual"));
    }

    [Fact]
    public void OneBannerShowsWhilePausedOrEndedAndHidesWhilePlaying()
    {
        Run("load Nivel[1]{1}", "frames 2", "key Escape", "frames 1", "load Menu_mundos", "frames 2", "load Nivel[1]{1}", "lose");
        // After the first Banner line, the expected order is: hidden while playing, shown on
        // pause, hidden on the reloaded level, shown on losing. Exactly one line mentions loading,
        // and only one AdsManager object exists.
        Assert.Equal(new[] { "Banner hidden", "Banner shown", "Banner hidden", "Banner shown" },
            Printed("Banner").Skip(1));
        Assert.Single(Printed("Banner"), l => l.Contains("loaded"));
        Assert.Single(Engine.Objects, g => g.GetComponent<AdsManager>() != null);
    }

    [Fact]
    public void AnalyticsSendsOneEventALevel()
    {
        PlayerPrefs.SetString("personaje", "Rob");
        // The frames after each loss or win leave room for repeats. Exactly one Analytics line is
        // expected for each level, naming the world, the level and the stored character.
        Run("load Nivel[1]{1}", "lose", "frames 3", "load Nivel[1]{3}", "win", "frames 3");
        Assert.Equal(new[] {
            "Analytics event: Level Lose [Level, World: 1 - Level: 1], [character, Rob]",
            "Analytics event: Level Completed [Level, World: 1 - Level: 3], [character, Rob]" }, Printed("Analytics"));
    }

    [Fact]
    public void APowerUpIsSelectedThenSpentToStartPlay()
    {
        // One Shrink is owned and Freeze reads 0 from the fresh file, so choosing Freeze and
        // pressing Use must change nothing.
        PlayerPrefs.SetInt("Shrink", 1);
        Run("load Nivel[1]{1}");
        GameController game = Controller;
        // Cleared so the test can see Use set it back to true.
        game.jugable = false;
        Assert.Equal("1", Object("Shrink").GetComponentInChildren<Text>().text);
        Run("click Freeze", "click Use");
        Assert.False(game.frizearObjetos);
        Assert.True(Object("Power-ups").activeSelf);

        Run("click Shrink");
        Assert.Equal("Your character will get smaller! It will be harder to get hit!", Seen<Text>("Power description").text);
        Assert.Equal("Shrink", Seen<Text>("Power name").text);
        // The panel's third child shows the chosen power-up: the Shrink sprite, tinted green.
        Image selected = Object("Power-ups").transform.GetChild(2).GetComponent<Image>();
        Assert.Equal("Shrink", selected.sprite.name);
        Assert.Equal(Color.green, selected.color);
        Run("click Use");
        Assert.True(game.achicarse && game.jugable);
        Assert.Equal(0, PlayerPrefs.GetInt("Shrink"));
        Assert.False(Object("Power-ups").activeSelf);
    }

    [Fact]
    public void TutorialHintsFollowBorrableAndBillboardsFaceTheCamera()
    {
        Run("load Nivel[1]{1}");
        // The first tutorial hint is expected to show only while Borrable is inactive, checked one
        // frame after each change.
        GameObject hint = Object("Tutorial").transform.GetChild(0).gameObject;
        Assert.False(hint.activeSelf);
        Object("Borrable").SetActive(false);
        Run("frames 1");
        Assert.True(hint.activeSelf);
        Object("Borrable").SetActive(true);
        Run("frames 1");
        Assert.False(hint.activeSelf);

        // (0, 0.6, 0, 0.8) is a unit quaternion, since 0.36 + 0.64 = 1; one frame later Star 2
        // must have the camera's rotation.
        Object("Main Camera").transform.rotation = new Quaternion(0, 0.6f, 0, 0.8f);
        Run("frames 1");
        Assert.Equal(new Quaternion(0, 0.6f, 0, 0.8f), Object("Star 2").transform.rotation);
    }

    [Fact]
    public void TheBallWearsTheChosenCharacterAndBlinksTwice()
    {
        // The name is stored in lower case, yet the Rob sprite is expected, with the collider
        // centre at (0, 0.12, 0).
        PlayerPrefs.SetString("personaje", "rob");
        Run("load Nivel[1]{1}");
        SpriteRenderer ball = Seen<SpriteRenderer>("Player");
        Assert.Equal("Rob", ball.sprite.name);
        Assert.Equal(new Vector3(0, 0.12f, 0), Seen<SphereCollider>("Player").center);
        string seen = "";
        // Records each sprite change once by skipping a name equal to the last one recorded, so
        // 330 frames must show at least two blinks between Rob and Rob_wink.
        for (int frame = 0; frame < 330; frame++)
        {
            Run("frames 1");
            if (!seen.EndsWith(ball.sprite.name + ";")) seen += ball.sprite.name + ";";
        }
        Assert.StartsWith("Rob;Rob_wink;Rob;Rob_wink;Rob;", seen);

        // With no Player in the menu, the character screen's image still shows the character and nothing throws.
        Run("load _Menu_principal");
        UnityEngine.Object.Destroy(Object("Ball"));
        Run("click Character", "frames 2");
        Assert.Equal("Rob", Seen<Image>("Image").sprite.name);
        Assert.Empty(Printed("System.NullReferenceException"));
    }
}
