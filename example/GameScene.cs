// Plays the Unity engine's part for the game: builds its one scene as the inspector would have set
// it, and delivers what the player does, typed one action a line.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class GameScene
{
    /// <summary>
    /// One frame's length in real seconds. Host.Frame scales it by Time.timeScale for game time, so
    /// at timeScale 0.5 each frame moves Time.time on by 1/120.
    /// </summary>
    const float FrameTime = 1f / 60f;

    public static void Load()
    {
        // Assigned before LoadScene is called. Build never reads its sceneName argument, so it
        // sets up the same objects whatever name it is given.
        SceneManager.build = Build;
        SceneManager.LoadScene("Game");
    }

    /// <summary>
    /// While Host.loading is set, as Host.Load sets it around its build call, Attach wakes no
    /// script. Every field assigned here after an AddComponent is therefore already in place when
    /// Awake later runs on all of them.
    /// </summary>
    static void Build(string sceneName)
    {
        GameObject game = new GameObject("Game");
        GameObject mainUI = new GameObject("Main UI");

        LevelsDatabase levelsDatabase = game.AddComponent<LevelsDatabase>();
        // Reads levels.xml from the program's own folder, not the current one. File.ReadAllText
        // throws if the file is not there.
        levelsDatabase.xml = new TextAsset { text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "levels.xml")) };
        game.AddComponent<LevelGenerator>();

        // The badge: two circles in the level's colour and its number.
        LevelSelectorUI levelSelector = game.AddComponent<LevelSelectorUI>();
        levelSelector._mainUI = mainUI;
        // Show finds this badge with GameObject.Find("Level"). Find skips inactive objects, so the
        // badge drops out of Show's line while Main UI is inactive.
        levelSelector._currentLevelUI = Child("Level", mainUI);
        Child("Level circle", levelSelector._currentLevelUI).AddComponent<Image>();
        Child("Level ring", levelSelector._currentLevelUI).AddComponent<Image>();
        Child("Level number", levelSelector._currentLevelUI).AddComponent<Text>();
        // A prefab, so it stays out of the scene's view.
        levelSelector._levelUi = new GameObject("Level entry");
        levelSelector._levelUi.AddComponent<Image>();
        levelSelector._levelUi.AddComponent<Button>();
        // An entry's number lives in this child's Text. Act's click also matches a button by that
        // text, so "click 3" presses the entry showing 3.
        Child("Level entry number", levelSelector._levelUi).AddComponent<Text>();
        // Inactive, so FindObjectsOfType and Find pass over the template itself. Clone copies
        // activeSelf, so every Instantiate copy of it starts inactive too.
        levelSelector._levelUi.SetActive(false);

        SoundManager soundManager = game.AddComponent<SoundManager>();
        soundManager.source = game.AddComponent<AudioSource>();
        soundManager.uiClic = Resources.Load<AudioClip>("Sounds/ui_clic");
        soundManager.collectCoin = Resources.Load<AudioClip>("Sounds/collect_coin");
        soundManager.onLanding = Resources.Load<AudioClip>("Sounds/on_landing");
        soundManager.onJump = Resources.Load<AudioClip>("Sounds/on_jump");
        soundManager.sound = Resources.Load<Sprite>("Sprites/ui/sound");
        soundManager.noSound = Resources.Load<Sprite>("Sprites/ui/no_sound");
        soundManager.soundButton = UIButton("Sound", mainUI);
        // Show reports the outcome of this switch as "sound on" or "sound off", read from
        // SoundManager.enable.
        soundManager.soundButton.onClick.AddListener(soundManager.SwitchEnable);

        game.AddComponent<TutorialManager>();

        // The shop canvas waits off screen until CreateShop moves it to the origin.
        GameObject shopCanvas = new GameObject("Shop canvas");
        shopCanvas.AddComponent<Image>();
        shopCanvas.transform.position = new Vector3(2000, 0, 0);
        ShopManager shopManager = game.AddComponent<ShopManager>();
        shopManager._ids = new[] { "normal", "penguin", "basket", "egg", "renard", "panda", "mila", "cd", "vinyle", "usb", "unicorn", "flan" };
        shopManager._currentSkin = Child("Skin preview", shopCanvas);
        shopManager._currentSkin.AddComponent<Image>();
        shopManager._scrollContent = Child("Skins", shopCanvas).transform;
        shopManager._moneyText = Child("Money", shopCanvas).AddComponent<Text>();
        shopManager.usedfont = Resources.Load<Font>("Fonts/main");

        // GameManager.Awake sets player.gameManager, so the player field, filled in further down,
        // must be set before Awake runs. An Awake at this AddComponent would find player null.
        GameManager gameManager = game.AddComponent<GameManager>();
        gameManager.shopCanvas = shopCanvas;
        gameManager.tutorialArrow = Child("Tutorial arrow", mainUI);
        gameManager.tutorialArrow.AddComponent<Image>();
        gameManager.tutorialArrow.SetActive(false);
        Button shop = UIButton("Shop", mainUI);
        // One click on Shop both hides the level selector and opens the shop.
        shop.onClick.AddListener(levelSelector.Hide);
        shop.onClick.AddListener(gameManager.OpenShop);

        GameObject player = new GameObject("Player");
        player.transform.position = new Vector3(0, 3, 0);
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<TrailRenderer>();
        // Nothing moves or collides on its own. A contact reaches the player only through Act's
        // touch, which hands it another object's Collider2D.
        player.AddComponent<Collider2D>();
        gameManager.player = player.AddComponent<Player>();

        Circle("Circle 1", new Vector3(0, 0, 0), 2f);
        Circle("Circle 2", new Vector3(3, 6, 0), -3f);

        // Act's "touch Coin" finds this object by its name and passes its Collider2D to the
        // player.
        GameObject coin = new GameObject("Coin") { tag = "Coin" };
        coin.transform.position = new Vector3(1.5f, 3, 0);
        coin.AddComponent<Collider2D>();
        ParticleSystem particles = Child("Coin particles", coin).AddComponent<ParticleSystem>();
        particles.main.duration = 1f;
        particles.main.startLifetime.constant = 0.5f;
        particles.gameObject.AddComponent<randomParticleRotation>().z = true;

        // Four +z normals, one for each vertex index used by the two triangles 0-1-2 and 2-3-0,
        // which share the diagonal 0-2. No vertex positions are set.
        Mesh mesh = new Mesh { name = "Background quad", normals = Enumerable.Repeat(new Vector3(0, 0, 1), 4).ToArray() };
        mesh.SetTriangles(new[] { 0, 1, 2, 2, 3, 0 }, 0);
        GameObject background = new GameObject("Background");
        background.AddComponent<MeshFilter>().sharedMesh = mesh;
        background.AddComponent<MeshCollider>();
        background.AddComponent<ReverseNormals>();
    }

    /// <summary>
    /// Show and Act look up these objects by name, so renaming one here breaks the matching lookup
    /// there.
    /// </summary>
    static GameObject Child(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    /// <summary>
    /// The Image goes on first, and Attach gives the object a RectTransform for an Image or a Text.
    /// </summary>
    static Button UIButton(string name, GameObject parent)
    {
        GameObject button = Child(name, parent);
        button.AddComponent<Image>();
        return button.AddComponent<Button>();
    }

    /// <summary>
    /// Both circles carry the tag Circle, so Act's touch tells them apart only by name, as in
    /// "touch Circle 2".
    /// </summary>
    static void Circle(string name, Vector3 position, float zRotation)
    {
        GameObject circle = new GameObject(name) { tag = "Circle" };
        circle.transform.position = position;
        circle.transform.localScale = new Vector3(2, 2, 1);
        circle.AddComponent<Collider2D>();
        circle.AddComponent<rotation>().zRotation = zRotation;
    }

    /// <summary>
    /// Carries out one typed action (tap X, click NAME, touch NAME, wait SECONDS), then runs a
    /// frame, and tells what the screen shows.
    /// </summary>
    public static string Act(string line)
    {
        // The limit of 2 keeps every space after the first inside the name. "click Level entry"
        // gives the action "click" and the name "Level entry"; a lone word gives an empty name.
        string[] words = line.Trim().Split(' ', 2);
        string name = words.Length > 1 ? words[1] : "";
        float number;
        switch (words[0])
        {
            // Only a number passes this when clause. "tap left" or a bare "tap" falls through to
            // the unknown-action reply.
            case "tap" when float.TryParse(name, out number):
                Host.Tap(number);
                break;
            case "click":
                // "click Shop" matches by the object's name and "click 3" by the text of its first
                // Text. FindObjectsOfType lists only active objects, so a hidden button cannot be
                // clicked. When several match, the one made first wins.
                Button button = UnityEngine.Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.gameObject.name == name || b.gameObject.GetComponentInChildren<Text>()?.text == name);
                if (button == null)
                    return "No button named " + name;
                button.onClick.Invoke();
                break;
            case "touch":
                // Find returns only an active object, the first one made with that name. An object
                // without a Collider2D gets the same reply as a missing one.
                Collider2D other = GameObject.Find(name)?.GetComponent<Collider2D>();
                if (other == null)
                    return "Nothing to touch named " + name;
                // Every script on Player that has an OnTriggerEnter2D method receives the found
                // collider.
                GameObject.Find("Player").SendMessage("OnTriggerEnter2D", other);
                break;
            case "wait" when float.TryParse(name, out number):
                // For "wait 0.5" the loop runs while the running total stays below 0.5, about 29
                // frames, and the frame after the switch makes about 30 in all. "wait 0" or a
                // negative number runs only that last frame.
                for (float waited = FrameTime; waited < number; waited += FrameTime)
                    Host.Frame(FrameTime);
                break;
            default:
                return "Unknown action: " + line + " (try tap X, click NAME, touch NAME, wait SECONDS)";
        }
        // Every accepted action ends with this frame. A tap's Input.down is therefore read by this
        // frame's Update and cleared when the frame ends.
        Host.Frame(FrameTime);
        return Show();
    }

    /// <summary>One line of what the screen shows, with the level list and the shop when they are up.</summary>
    public static string Show()
    {
        // Show depends on the Game object being active, since Find skips inactive objects.
        GameManager gameManager = GameObject.Find("Game").GetComponent<GameManager>();
        Player player = gameManager.player;
        // Null while Main UI is inactive; the badge part of the line is then left out.
        GameObject badge = GameObject.Find("Level");
        string line = string.Format("state {0} | stuck {1} | velocity {2} | sprite {3} | money {4} | skin {5} | level {6} | timeScale {7} | arrow {8} | sound {9}",
            gameManager._gameState, player.isStick, player.GetComponent<Rigidbody2D>().velocity, player.GetComponent<SpriteRenderer>().sprite.name,
            SaveLoad.data.money, SaveLoad.data.currentSkinID, SaveLoad.data.currentLevel, Time.timeScale,
            gameManager.tutorialArrow.activeSelf ? "shown" : "hidden", gameManager.GetComponent<SoundManager>().enable ? "on" : "off");
        // A player with no width curve gets no trail part. Otherwise the first key's value is
        // printed with up to two decimals, so 0.333 shows as 0.33.
        AnimationCurve trail = player.GetComponent<TrailRenderer>().widthCurve;
        if (trail != null)
            line += " | trail " + trail.keys[0].value.ToString("0.##");
        if (badge != null)
            line += " | badge " + badge.GetComponentInChildren<Text>().text + " " + badge.GetComponentInChildren<Image>().color;
        // Instantiate copies carry the "(Clone)" suffix that Clone adds. Only active ones are
        // listed, in the order they were made.
        foreach (RectTransform entry in UnityEngine.Object.FindObjectsOfType<RectTransform>().Where(r => r.gameObject.name == "Level entry(Clone)"))
            line += " | level " + entry.gameObject.GetComponentInChildren<Text>().text + " at " + entry.anchoredPosition + " " + entry.GetComponent<Image>().color;
        // Any x other than exactly 0, such as the starting 2000, leaves the shop out of the line.
        if (gameManager.shopCanvas.transform.position.x == 0)
        {
            ShopManager shop = gameManager.GetComponent<ShopManager>();
            line += " | shop, preview " + shop._currentSkin.GetComponent<Image>().sprite.name + ":";
            for (int i = 0; i < shop._scrollContent.childCount; i++)
            {
                Transform skin = shop._scrollContent.GetChild(i);
                // A skin object with a child counts as locked and shows its first child's Text.
                // One with no children counts as owned.
                line += " " + skin.gameObject.name + (skin.childCount > 0 ? " locked " + skin.GetChild(0).GetComponent<Text>().text : " owned");
            }
        }
        return line;
    }
}
