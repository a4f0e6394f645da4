// The build scenes as the engine would load them: the objects, names, tags, components and field
// values that the scripts look up, with blank placeholder sprites, and each button wired to the
// script calls that its scene makes.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Each public method builds one scene's objects when Engine loads it. Engine sets its building
/// flag during the build, so AddComponent and SetActive wake nothing yet. Awake runs only after the
/// whole method returns, for each active object under a root, so every field set here is already in
/// place when a script's Awake reads it.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The order is shared. Dress builds sprite, sprite_wink and colliderMod in this order, and the
    /// character buttons and BotonCambioPersonajes.sprite follow it too. Index i means the same
    /// character everywhere, so a name added or moved here shifts every one of those arrays
    /// together.
    /// </summary>
    public static readonly string[] Characters = { "Smiley", "Musty", "Phant", "Dhogst", "Hip", "Mustasche", "Rosoe", "Butomon",
        "Flyly", "Flyora", "Heisenberg", "Miguel", "Rob", "Volta", "Kitt", "Oink", "Wallus" };
    /// <summary>
    /// Entries are "name;price", split at ';'. For "Rob;300", "Rob" names the shop entry and its
    /// icon sprite, and "300" appears only as the Price label's text. The whole string is passed to
    /// comprarPersonaje.
    /// </summary>
    public static readonly string[] CharactersForSale = { "Miguel;200", "Rob;300", "Volta;400", "Oink;500" };
    /// <summary>
    /// Same "name;price" form, for the power-up entries. Each whole string is passed to
    /// comprarPowerUp.
    /// </summary>
    public static readonly string[] PowerUpsForSale = { "+1 Chance;30", "Shrink;20", "Freeze;20", "Visible Enemies;20", "Magnet;20", "Destroy;20" };

    /// <summary>
    /// The GameObject constructor registers the object in Engine.objects and gives it a Transform,
    /// or a RectTransform when that type is listed. With no parent the object is a root. Load
    /// destroys every root and its tree at the next scene change unless the root was kept. A
    /// child's activeInHierarchy follows its parents.
    /// </summary>
    static GameObject Add(string name, GameObject parent, params Type[] components)
    {
        GameObject g = new GameObject(name, components);
        if (parent != null) g.transform.SetParent(parent.transform);
        return g;
    }

    static Text Label(string name, GameObject parent, string text)
    {
        // The label's text is set during the build, before any script's Awake can read it.
        Text label = Add(name, parent, typeof(Text)).GetComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// The sprite goes on the button's own Image. A null onClick leaves the button with no
    /// listener. Callers use that when the listener needs a component they add to the button
    /// afterwards, or when the button is wired elsewhere.
    /// </summary>
    static Button Tap(string name, GameObject parent, UnityAction onClick, Sprite sprite = null)
    {
        Button button = Add(name, parent, typeof(Image), typeof(Button)).GetComponent<Button>();
        button.image.sprite = sprite;
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>
    /// Fills three arrays indexed like Characters. Sprite names add "_wink" for the wink set, for
    /// example "Smiley_wink". colliderMod gives index i a y offset of i * 0.01, so "Hip" at index 4
    /// gets (0, 0.04, 0). The same dressing is used for the menu ball, the character screen image
    /// and the level ball.
    /// </summary>
    static void Dress(cambio_personaje character)
    {
        character.sprite = Characters.Select(c => new Sprite(c)).ToArray();
        character.sprite_wink = Characters.Select(c => new Sprite(c + "_wink")).ToArray();
        character.colliderMod = Characters.Select((c, i) => new Vector3(0, i * 0.01f, 0)).ToArray();
        character.winkTime = 0.1f;
    }

    /// <summary>"_Menu_principal" (main) and "Menu_mundos": the main panel and the five world lists;
    /// the main menu also holds the ball, the character screen and the shop.</summary>
    public static void Menu(bool main)
    {
        // Every screen is a child of this root. Deactivating a screen hides its whole subtree
        // through activeInHierarchy.
        GameObject canvas = Add("Canvas", null);
        GameObject principal = Add("Principal", canvas);
        // MenuController sits on its own root, outside the canvas, so hiding a screen never
        // deactivates it.
        MenuController menu = Add("MenuController", null, typeof(MenuController)).GetComponent<MenuController>();
        menu.principal = principal;
        GameObject[] worlds = new GameObject[5];
        RectTransform[] lists = new RectTransform[5];
        for (int w = 1; w <= 5; w++)
        {
            GameObject world = worlds[w - 1] = Add("Mundo " + w, canvas);
            // The world starts inactive, so Wake skips its subtree. Its components wake when the
            // World button activates it outside a build.
            world.SetActive(false);
            // RectTransform must be listed here. Otherwise the transform would be a plain
            // Transform and the cast on the next line would throw InvalidCastException.
            GameObject list = Add("Levels of world " + w, world, typeof(RectTransform), typeof(Carga_estrellas));
            lists[w - 1] = (RectTransform)list.transform;
            lists[w - 1].rect = new Rect(0, 0, 400, 1000);
            Carga_estrellas stars = list.GetComponent<Carga_estrellas>();
            stars.estrellaOff = new Color(0.3f, 0.3f, 0.3f);
            stars.estrellaON = new Color(1, 0.9f, 0.2f);
            stars.NivelOff = new Color32(100, 100, 100, 255);
            stars.nivelPasado = new Sprite("Level passed");
            stars.nivelActual = new Sprite("Level current");
            for (int l = 1; l <= 18; l++)
            {
                // Levels are numbered across worlds, 18 to a world. World 2, level 3 gives (2 - 1)
                // * 18 + 3 = 21, named "Nivel[2]{3} (21)". Only world 1 levels 1 to 3 have
                // registered scenes, at build indexes 1 to 3.
                int n = (w - 1) * 18 + l;
                // Level buttons get no listener here. Each has two children in this order:
                // "Estrellas" at child 0, with three Star images, and the "Number" label at child
                // 1.
                GameObject level = Tap("Nivel[" + w + "]{" + l + "} (" + n + ")", list, null).gameObject;
                level.tag = "Levels";
                GameObject starImages = Add("Estrellas", level);
                for (int s = 1; s <= 3; s++) Add("Star " + s, starImages, typeof(Image));
                Label("Number", level, n.ToString());
            }
            // world is declared inside the loop body, so each lambda captures its own world and
            // each button opens its own list.
            Tap("World " + w, principal, () => { principal.SetActive(false); world.SetActive(true); });
            Tap("Back", world, () => { world.SetActive(false); principal.SetActive(true); });
        }
        menu.mundo_1 = worlds[0]; menu.mundo_2 = worlds[1]; menu.mundo_3 = worlds[2]; menu.mundo_4 = worlds[3]; menu.mundo_5 = worlds[4];
        menu.rectMundo_1 = lists[0]; menu.rectMundo_2 = lists[1]; menu.rectMundo_3 = lists[2]; menu.rectMundo_4 = lists[3]; menu.rectMundo_5 = lists[4];

        // The music object is built, then taken out of the scene as a prefab. It leaves
        // Engine.objects and is marked not in scene, so it is never woken, updated, found or
        // destroyed by a load. Only Instantiate copies of it take part.
        GameObject music = Add("Musica", null, typeof(AudioSource), typeof(Musica));
        Engine.MakePrefab(music);
        menu.musica = music.GetComponent<Musica>();
        Add("AdsManager", null, typeof(AdsManager));
        // Menu_mundos stops here. Only the main menu gets the ball, the character screen and the
        // shop.
        if (!main) return;

        // Tagged "Player" like the level ball, and dressed so its cambio_personaje has every
        // sprite set before Awake.
        GameObject ball = Add("Ball", null, typeof(SpriteRenderer), typeof(cambio_personaje));
        ball.tag = "Player";
        Dress(ball.GetComponent<cambio_personaje>());

        // The character screen.
        GameObject screen = Add("Personajes", canvas);
        // While this screen is inactive its scripts neither wake nor update. The Character
        // button's SetActive(true) wakes them before check runs.
        screen.SetActive(false);
        Desbloquear_personajes unlocked = Add("Character list", screen, typeof(Desbloquear_personajes)).GetComponent<Desbloquear_personajes>();
        unlocked.personajeOn = Color.white;
        unlocked.personajeOff = new Color(0.3f, 0.3f, 0.3f);
        Image big = Add("Big image", screen, typeof(Image)).GetComponent<Image>();
        big.tag = "Personaje_imagen_grande";
        Text hint = Label("Hint", screen, string.Empty);
        foreach (string name in Characters)
        {
            // Menu_customizacion is added after Tap because the listener needs it. During the
            // build AddComponent wakes nothing, so the component wakes with the rest of the scene.
            // character is per-iteration, so each button calls its own component.
            Button button = Tap(name, unlocked.gameObject, null, new Sprite(name));
            Menu_customizacion character = button.gameObject.AddComponent<Menu_customizacion>();
            button.onClick.AddListener(() => { character.poner_imagen_boton(big); character.poner_texto_personaje(hint); });
        }
        GameObject image = Add("Image", screen, typeof(Image), typeof(cambio_personaje));
        Dress(image.GetComponent<cambio_personaje>());
        // The order matters. SetActive(true) runs first, so the screen's components have had Awake
        // before unlocked.check() is called.
        Button characterButton = Tap("Character", principal, () => { principal.SetActive(false); screen.SetActive(true); unlocked.check(); });
        // Sits on the Character button itself and shows on that button's own image. Its sprites
        // are indexed like Characters.
        BotonCambioPersonajes chosen = characterButton.gameObject.AddComponent<BotonCambioPersonajes>();
        chosen.sprite = Characters.Select(c => new Sprite(c)).ToArray();
        chosen.imgPersonaje = characterButton.image;
        Button select = Tap("Select", screen, null);
        select.tag = "Boton_personaje";
        Menu_customizacion selector = select.gameObject.AddComponent<Menu_customizacion>();
        // seleccionarPersonaje runs first, so both check calls come after the selection is made.
        select.onClick.AddListener(() => { selector.seleccionarPersonaje(); chosen.check(); image.GetComponent<cambio_personaje>().check(); });
        Tap("Back", screen, () => { screen.SetActive(false); principal.SetActive(true); });

        // The shop: a character entry's child 4 is its lock box, which buys it.
        GameObject shop = Add("Tienda", canvas, typeof(Tienda));
        shop.SetActive(false);
        Tienda tienda = shop.GetComponent<Tienda>();
        // Tienda's coin label. refreshMonedas is called after every purchase and whenever the shop
        // opens.
        tienda.text_monedas = Label("Coins", shop, string.Empty);
        tienda.list_personajes = CharactersForSale.Select(item =>
        {
            string name = item.Split(';')[0];
            // Children are made in this order: Icon 0, Name 1, Price 2, Coin 3, then the buy box 4
            // with its "Lock" label. Inserting a child earlier would move the box off index 4.
            GameObject entry = Add(name, shop);
            Add("Icon", entry, typeof(Image)).GetComponent<Image>().sprite = new Sprite(name);
            Label("Name", entry, name);
            Label("Price", entry, item.Split(';')[1]);
            Add("Coin", entry, typeof(Image));
            // After buying a character, the coins are refreshed and then the character entries.
            Button box = Tap("Buy " + name, entry, () => { tienda.comprarPersonaje(item); tienda.refreshMonedas(); tienda.refreshPersonajes(); });
            Label("Lock", box.gameObject, "?");
            return entry.transform;
        }).ToArray();
        tienda.list_powerups = PowerUpsForSale.Select(item =>
        {
            string name = item.Split(';')[0];
            // Power-up entries hold the Count label at child 0 and the buy button at child 1.
            // Buying refreshes only the coins.
            GameObject entry = Add(name, shop);
            Label("Count", entry, string.Empty);
            Tap("Buy " + name, entry, () => { tienda.comprarPowerUp(item); tienda.refreshMonedas(); });
            return entry.transform;
        }).ToArray();
        // Activation comes first so Tienda has woken before either refresh runs.
        Tap("Shop", principal, () => { principal.SetActive(false); shop.SetActive(true); tienda.refreshMonedas(); tienda.refreshPersonajes(); });
        Tap("Back", shop, () => { shop.SetActive(false); principal.SetActive(true); });
    }

    /// <summary>A level scene, "Nivel[w]{l}"; its build index is the level number.</summary>
    public static void Level()
    {
        // Six AudioSources come first, then the LineRenderer and GameController. Components keep
        // this order, so GetComponent<AudioSource> returns the first source and GetComponents
        // returns all six in order.
        GameObject controller = Add("GameController", null, Enumerable.Repeat(typeof(AudioSource), 6)
            .Concat(new[] { typeof(LineRenderer), typeof(GameController) }).ToArray());
        controller.tag = "GameController";
        GameController game = controller.GetComponent<GameController>();
        game.colorMundo1 = new Color(0.9f, 0.4f, 0.4f);
        game.colorMundo2 = new Color(0.4f, 0.9f, 0.4f);
        game.colorMundo3 = new Color(0.4f, 0.4f, 0.9f);
        game.colorMundo4 = new Color(0.9f, 0.9f, 0.4f);
        game.colorMundo5 = new Color(0.9f, 0.4f, 0.9f);

        // The level ball. Its Rigidbody position reads and writes the transform position, which
        // starts at (0, 1, 0).
        GameObject ball = Add("Player", null, typeof(Rigidbody), typeof(SpriteRenderer), typeof(SphereCollider), typeof(Animator),
            typeof(Player), typeof(cambio_personaje));
        ball.tag = "Player";
        ball.transform.position = new Vector3(0, 1, 0);
        Dress(ball.GetComponent<cambio_personaje>());

        GameObject items = Add("Items", null);
        // Each pass makes a wall, then a star. For i = 2, the wall sits at (2, 0, 2) and the star
        // at (2, 1, 4). Because objects keep creation order, FindWithTag("Estrella") returns Star
        // 1, then Star 2 once Star 1 is inactive.
        for (int i = 1; i <= 3; i++)
        {
            GameObject wall = Add("Wall " + i, items, typeof(SpriteRenderer), typeof(BillBoard));
            wall.transform.position = new Vector3(i, 0, 2);
            wall.GetComponent<SpriteRenderer>().sprite = new Sprite("Wall");
            GameObject star = Add("Star " + i, items, typeof(SpriteRenderer), typeof(BillBoard));
            star.tag = "Estrella";
            star.transform.position = new Vector3(i, 1, 4);
            star.GetComponent<SpriteRenderer>().sprite = new Sprite("Star");
            star.GetComponent<SpriteRenderer>().color = new Color(1, 0.9f, 0.2f);
        }
        // The pause menu exists from the start but stays inactive.
        game.menuPausa = Add("Pause - Menu", null);
        game.menuPausa.SetActive(false);

        // The power-up window shown before play.
        GameObject window = Add("Power-ups", null, typeof(PowerUps));
        PowerUps powers = window.GetComponent<PowerUps>();
        // The window is its own ventanaPowerUps, and Close only deactivates it.
        powers.ventanaPowerUps = window;
        powers.PowerName = Label("Power name", window, string.Empty).gameObject;
        powers.PowerDescription = Label("Power description", window, string.Empty).gameObject;
        powers.rayoCentral = Add("Selected power", window, typeof(Image));
        // Makes a button named after the power, with a sprite of the same name and a "Count" label
        // child. Clicking passes that same name to UpdateSelectedPower.
        Func<string, GameObject> power = name =>
        {
            Button button = Tap(name, window, () => powers.UpdateSelectedPower(name), new Sprite(name));
            Label("Count", button.gameObject, string.Empty);
            return button.gameObject;
        };
        powers.Achicarse = power("Shrink");
        powers.Freeze = power("Freeze");
        powers.EnemigosVisibles = power("Visible Enemies");
        powers.Magnet = power("Magnet");
        powers.Destruir = power("Destroy");
        Tap("Use", window, powers.UsarPower);
        Tap("Close", window, () => window.SetActive(false));

        Add("Analytics", null, typeof(Analytics));
        Add("Borrable", null).tag = "Borrable";
        GameObject tutorial = Add("Tutorial", null, typeof(Tutorial));
        tutorial.GetComponent<Tutorial>().aparecer = true;
        Label("Hint", tutorial, "Drag and release to shoot the ball");
        // The camera is tagged MainCamera because Camera.main returns the first active, enabled
        // camera with that tag.
        GameObject camera = Add("Main Camera", null, typeof(Camera));
        camera.tag = "MainCamera";
        camera.transform.rotation = new Quaternion(0.2f, 0, 0, 0.98f);

        // The level-complete and lose messages.
        GameObject end = Add("Level end", null);
        // These method groups bind to this scene's GameController instance. After a reload, the
        // new scene's buttons point at the new controller.
        Tap("Next", end, game.NextLevel);
        Tap("Same", end, game.SameLevel);
        Tap("Replay", end, game.Replay);
        Tap("Revive", end, game.Revivir);
    }
}
