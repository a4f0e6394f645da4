/*
 * Drives the menu scenes through Play's commands: the world menu's backstack, the level lists, the
 * character screen and the shop. PlayerPrefs are set beforehand and read back afterwards. Musica
 * is taken from the starting scene so later loads can be checked against that same instance.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void TheBackstackReopensAWorldOnceAndTheMusicIsMadeOnce()
    {
        // A backstack of world 2 is expected to open that world's panel with its level list at (0,
        // -250). Both keys are then reset to 0, so the next load opens Principal.
        PlayerPrefs.SetInt("backstackMundo", 2);
        PlayerPrefs.SetFloat("backstackNivel", 9);
        GameObject music = Object("Musica");
        Run("load Menu_mundos");
        Assert.True(Object("Mundo 2").activeSelf);
        Assert.False(Object("Principal").activeSelf);
        Assert.Equal(new Vector2(0, -250), ((RectTransform)Object("Levels of world 2").transform).anchoredPosition);
        Assert.Equal(0, PlayerPrefs.GetInt("backstackMundo"));
        Assert.Equal(0f, PlayerPrefs.GetFloat("backstackNivel"));

        Run("load Menu_mundos");
        Assert.True(Object("Principal").activeSelf);
        PlayerPrefs.SetInt("backstackMundo", 6);
        Run("load _Menu_principal");
        Assert.True(Object("Principal").activeSelf);
        // After three loads, the music object must exist once and be the same instance.
        Assert.Single(Engine.Objects, g => g.name == "Musica");
        Assert.True(music == Object("Musica"));
    }

    [Fact]
    public void LevelListsLightTheBestStarsAndLockLevelsAboveTheReachedOne()
    {
        // Level 20 has a best of 2 stars and world 2 is reached up to level 3. The button
        // Nivel[2]{2} (20) is expected to read estrellasNivel20.
        PlayerPrefs.SetInt("estrellasNivel20", 2);
        PlayerPrefs.SetInt("lvlMundo[2]", 3);
        Run("click World 2");
        GameObject passed = Object("Nivel[2]{2} (20)");
        Assert.Equal("Level passed", passed.GetComponent<Image>().sprite.name);
        // Two of three stars are lit: gold twice, then grey.
        Assert.Equal(new[] { new Color(1, 0.9f, 0.2f), new Color(1, 0.9f, 0.2f), new Color(0.3f, 0.3f, 0.3f) },
            passed.transform.GetChild(0).GetComponentsInChildren<Image>().Select(i => i.color));
        GameObject current = Object("Nivel[2]{3} (21)");
        Assert.Equal("Level current", current.GetComponent<Image>().sprite.name);
        Assert.True(current.GetComponent<Button>().interactable);
        // Level 4 lies above the reached level 3, so it is locked, with text greyed to 100/255.
        GameObject locked = Object("Nivel[2]{4} (22)");
        Assert.False(locked.GetComponent<Button>().interactable);
        Assert.Equal((Color)new Color32(100, 100, 100, 255), locked.GetComponentInChildren<Text>().color);
    }

    [Fact]
    public void OnlyAnUnlockedCharacterCanBeChosenAndIsShown()
    {
        // Rob counts as unlocked through the string "true"; Miguel has no key and is shown greyed.
        PlayerPrefs.SetString("Rob", "true");
        Run("click Character");
        Assert.Equal(Color.white, Seen<Image>("Rob").color);
        Assert.Equal(new Color(0.3f, 0.3f, 0.3f), Seen<Image>("Miguel").color);

        // Choosing the locked Miguel disables Select and leaves personaje empty.
        Run("click Miguel", "click Select");
        Assert.Equal("Buy him in the store", Seen<Text>("Hint").text);
        Assert.False(Seen<Button>("Select").interactable);
        Assert.Equal("", PlayerPrefs.GetString("personaje"));

        Run("click Rob");
        Image big = GameObject.FindWithTag("Personaje_imagen_grande").GetComponent<Image>();
        Assert.Equal("Rob", big.sprite.name);
        Assert.Equal("The character has been unlocked!", Seen<Text>("Hint").text);
        Run("click Select");
        Assert.Equal("Rob", PlayerPrefs.GetString("personaje"));
        Assert.Equal("Rob", Seen<Image>("Character").sprite.name);
        Assert.Equal("Rob", Seen<Image>("Image").sprite.name);
    }

    [Fact]
    public void TheShopSellsCharactersAndPowerUpsForCoins()
    {
        // Worked prices: 250 to 50 after Miguel means he costs 200, and 50 to 30 after Shrink
        // means 20. Buy Rob changes nothing, and its label stays "?".
        PlayerPrefs.SetInt("monedas", 250);
        Run("click Shop");
        Assert.Equal("250", Seen<Text>("Coins").text);
        Run("click Buy Rob");
        Assert.Equal(250, PlayerPrefs.GetInt("monedas"));
        Assert.Equal("", PlayerPrefs.GetString("Rob"));

        Run("click Buy Miguel");
        Assert.Equal("true", PlayerPrefs.GetString("Miguel"));
        Assert.Equal("50", Seen<Text>("Coins").text);
        Assert.Equal(Color.clear, Seen<Image>("Buy Miguel").color);
        Assert.Equal("", Object("Buy Miguel").GetComponentInChildren<Text>().text);
        Assert.Equal("?", Object("Buy Rob").GetComponentInChildren<Text>().text);

        Run("click Buy Shrink");
        Assert.Equal(1, PlayerPrefs.GetInt("Shrink"));
        Assert.Equal(30, PlayerPrefs.GetInt("monedas"));
        Assert.Equal("1", Object("Shrink").GetComponentInChildren<Text>().text);
    }
}
