// The start: plays the Unity player's part. It builds the game's two scenes as the scene files would, with
// blank placeholder art, loads the menu, and turns typed commands into taps, waits and blows, one frame each.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Read by BuildMenu while the menu scene is built, so it has to be set before scene 0 loads;
    /// Start sets it first.
    /// </summary>
    static bool mTestMode;

    public static void Main(string[] args)
    {
        // The flag counts wherever it appears among the arguments. The menu is shown before any
        // command is read.
        Start(args.Contains("--test-mode"));

        string line;
        // Stops when a quit button's Application.Quit sets Engine.mQuit, or when input ends and
        // ReadLine gives null. The flag is tested before each read, so no further line is read
        // after a quit.
        while (!Engine.mQuit && (line = Console.ReadLine()) != null)
        {
            Command(line);
        }

        // The player saves the settings on quit.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Resets the quit flag and registers both builders, so it can be called again to start over.
    /// The keys 0 and 1 are the build indices that LoadScene and LoadSceneAsync receive.
    /// </summary>
    public static void Start(bool testMode)
    {
        mTestMode = testMode;
        Engine.mQuit = false;
        Engine.mScenes[0] = BuildMenu;
        Engine.mScenes[1] = BuildFight;

        // LoadScene builds the scene and runs Awake. The frame that follows runs Start, so the
        // first screen already shows text that is set in Start, such as the coin total.
        SceneManager.LoadScene(0);
        Engine.Frame();
        Console.WriteLine(Engine.Screen());
    }

    /// <summary>
    /// tap NAME, wait SECONDS, hit player N or hit enemy N; then one frame, and the screen.
    /// </summary>
    public static void Command(string line)
    {
        // "tap Level 3" splits into tap, Level and 3, and the name is joined back into "Level 3".
        // An empty line gives an empty first word, which falls to the help text.
        string[] words = line.Trim().Split(' ');

        switch (words[0])
        {
            case "tap":
                string name = string.Join(" ", words.Skip(1));
                if (!Tap(name))
                    Console.WriteLine("Nothing named " + name + " answers a tap here");
                break;

            case "wait":
                // The loop runs one frame fewer than seconds divided by the step, and the frame
                // after the switch makes up the count. For "wait 1" with a step of 1/16, i runs
                // from 1 to 15, giving 15 frames plus 1, that is 16 frames or one second. The
                // argument is parsed with a dot as the decimal separator.
                for (int i = 1; i < float.Parse(words[1], CultureInfo.InvariantCulture) / Engine.mStep; i++)
                {
                    Engine.Frame();
                }
                break;

            case "hit":
                // Any second word other than "player" hits an enemy. The third word is the damage,
                // as an integer.
                Hit(words[1] == "player", int.Parse(words[2]));
                break;

            default:
                Console.WriteLine("Commands: tap NAME, wait SECONDS, hit player N, hit enemy N");
                break;
        }

        // Every command, even an unknown one or a tap that matched nothing, advances exactly one
        // frame before the screen is printed.
        Engine.Frame();
        Console.WriteLine(Engine.Screen());
    }

    /// <summary>
    /// Taps the active, interactable button of that name, as a finger does.
    /// </summary>
    public static bool Tap(string name)
    {
        // Objects are searched in the order they were made, so the first match wins. With both the
        // shop and premium popups open, "tap Close" closes the premium popup first, because its
        // button was made first.
        foreach (GameObject gameObject in Engine.mObjects)
        {
            Button button = gameObject.GetComponent<Button>();
            // A button under an inactive parent is skipped, so "Rematch" reaches the visible
            // result screen rather than the hidden pause menu.
            if (gameObject.name == name && button && button.interactable && gameObject.activeInHierarchy)
            {
                // Listeners run at once, inside this call. Their effects show on the screen
                // printed after the command's frame.
                button.onClick.Invoke();
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// A blow on the player's robot or on the first enemy still standing, in place of the fighting moves.
    /// </summary>
    static void Hit(bool player, int amount)
    {
        HealthSystem robot = null;

        // The instance exists only while the fight scene is loaded, so in the menu robot stays
        // null and the message below is printed.
        if (PlayerController.mInstance)
        {
            GameObject current = PlayerController.mInstance.mCurrentPlayer;
            // The enemy hit is the first HealthSystem in the scene that is not the player's and
            // still has HP above zero.
            robot = player ? current.GetComponent<HealthSystem>() : Resources.FindObjectsOfTypeAll<HealthSystem>().FirstOrDefault(r => r.gameObject != current && r.CurrentHp > 0);
        }

        if (robot == null)
        {
            Console.WriteLine("No robot here to hit");
            return;
        }

        // Once the fight has ended, TakeDamage ignores the blow and the printed HP does not
        // change. HP can go below zero: hitting a robot on 100 HP for 150 prints -50/100.
        robot.TakeDamage(amount);
        Console.WriteLine(robot.gameObject.name + " HP " + robot.CurrentHp + "/" + robot.MaxHp);
    }

    /// <summary>
    /// An object made inactive stays out of Screen and Tap until something activates it.
    /// </summary>
    static GameObject Make(string name, GameObject parent, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        if (parent != null)
            gameObject.transform.parent = parent.transform;
        gameObject.SetActive(active);
        return gameObject;
    }

    static GameObject Tappable(string name, GameObject parent, UnityAction onClick)
    {
        GameObject gameObject = Make(name, parent);
        gameObject.AddComponent<Button>().onClick.AddListener(onClick);
        return gameObject;
    }

    static Text Label(string name, GameObject parent)
    {
        return Make(name, parent).AddComponent<Text>();
    }

    /// <summary>
    /// A texture carries only its name, which Screen prints in angle brackets.
    /// </summary>
    static Texture Art(string name)
    {
        return new Texture { name = name };
    }

    /// <summary>
    /// Scene 0: the menu with its panels, popups, level select and robot picker.
    /// </summary>
    static void BuildMenu()
    {
        Make("Game Services", null).AddComponent<GameServicesManager>();

        GameObject coins = Make("Coins", null);
        // The coin label sits on the same object as GameCurrency, so the total prints on the Coins
        // line.
        coins.AddComponent<GameCurrency>().mCurrencyText = coins.AddComponent<Text>();

        GameObject canvas = Make("Menu", null);
        GameMenu menu = canvas.AddComponent<GameMenu>();
        GameObject index = menu.IndexGUI = Make("Index", canvas);
        GameObject home = menu.HomeGUI = Make("Home", canvas);
        GameObject levels = menu.LevelsGUI = Make("Levels", canvas);
        GameObject robots = menu.PlayersGUI = Make("Robots", canvas);
        // The three popups start hidden. The shop opens with the Shop button and closes with its
        // own Close.
        GameObject shop = menu.ShopGUI = Make("Shop Popup", canvas, false);
        GameObject welcome = menu.WelcomeBonusPopup = Make("Welcome Bonus Popup", canvas, false);
        GameObject premium = menu.PremiumPopup = Make("Premium Popup", canvas, false);
        menu.currencyGUI = coins;

        Tappable("Play", index, () => { index.SetActive(false); home.SetActive(true); coins.SetActive(true); });
        Tappable("Fight", home, () => { home.SetActive(false); levels.SetActive(true); });
        menu.AudioGUI = Tappable("Audio", home, menu.OnAudioSelect).AddComponent<RawImage>();
        menu.AudioONTex = Art("Audio ON");
        menu.AudioOffTex = Art("Audio OFF");
        Tappable("Rate", home, menu.RateGame);
        Tappable("More Games", home, menu.MoreGames);
        Tappable("Leaderboards", home, menu.OnLeaderboardsShow);
        Tappable("Achievements", home, menu.OnAchievementsShow);
        Tappable("Shop", home, () => shop.SetActive(true));
        Tappable("Quit", home, menu.OnQuit);

        GameObject promo = Make("Promo", home);
        AdvertisementController advertisement = promo.AddComponent<AdvertisementController>();
        promo.AddComponent<Button>().onClick.AddListener(advertisement.OnLinkClick);
        advertisement.mAdvRawImage = promo.AddComponent<RawImage>();
        advertisement.mAdvTitle = promo.AddComponent<Text>();
        // The three arrays line up by index: texture i, title i and link i describe the same
        // promoted game.
        advertisement.mAdvTextures = Enumerable.Range(1, 3).Select(i => Art("Promo " + i)).ToArray();
        advertisement.mAdvstring = Enumerable.Range(1, 3).Select(i => "Game " + i).ToArray();
        advertisement.mAdvLinks = Enumerable.Range(1, 3).Select(i => "https://play.google.com/store/apps/details?id=com.example.game" + i).ToArray();

        Tappable("Claim", welcome, () => { menu.WelcomeBonus(); welcome.SetActive(false); });
        Tappable("Close", premium, () => premium.SetActive(false));
        Tappable("Close", shop, () => shop.SetActive(false));

        LevelSelectionManager levelSelection = levels.AddComponent<LevelSelectionManager>();
        levelSelection.GreyScaleMaterial = new Material { name = "Greyscale" };
        levelSelection.mLevels = new GameObject[20];
        for (int i = 0; i < 20; i++)
        {
            // The loop variable is copied because every lambda would otherwise share i and pass
            // 20. "Level 1" passes index 0.
            int level = i;
            levelSelection.mLevels[i] = Tappable("Level " + (i + 1), levels, () => { levelSelection.OnLevelSelect(level); levels.SetActive(false); robots.SetActive(true); });
            levelSelection.mLevels[i].AddComponent<RawImage>().texture = Art("Level");
            // Each level button gets its own Lock child.
            Make("Lock", levelSelection.mLevels[i]);
        }

        PlayerSelectionManager picker = robots.AddComponent<PlayerSelectionManager>();
        picker.mPlayers = new GameObject[10];
        picker.mPlayerButtons = new GameObject[10];
        picker.mPlayerButton_Highlight = Art("Highlight");
        picker.mPlayerButton_Normal = Art("Normal");
        picker.mPlayerName = Enumerable.Range(1, 10).Select(i => "Robot " + i).ToArray();
        picker.PlayerSpecTextures = Enumerable.Range(1, 10).Select(i => Art("Robot " + i + " specs")).ToArray();
        // Prices run from 0 for Robot 1 up to 22500 for Robot 10, in steps of 2500.
        picker.mPlayerPrice = Enumerable.Range(0, 10).Select(i => i * 2500).ToArray();
        for (int i = 0; i < 10; i++)
        {
            int robot = i;
            picker.mPlayerButtons[i] = Tappable("Robot " + (i + 1), robots, () => picker.InstantiatePlayer(robot));
            picker.mPlayerButtons[i].AddComponent<RawImage>();
            // Every preview does the same thing when tapped, calling OnNextPressed.
            picker.mPlayers[i] = Tappable("Preview " + (i + 1), robots, picker.OnNextPressed);
        }
        picker.mPlayerNameObj = Label("Name", robots);
        picker.PlayerSpecRawImage = Make("Specs", robots).AddComponent<RawImage>();
        picker.BuyButton = Tappable("Buy", robots, picker.OnPurchasePlayer);
        // The price text sits on the Buy button itself, so it prints on that button's line.
        picker.BuyText = picker.BuyButton.AddComponent<Text>();
        picker.ShopGUI = shop;
        picker.LoadingGUI = Make("Loading", canvas, false);

        if (mTestMode)
            Make("Test Mode", null).AddComponent<TestMode>();
    }

    /// <summary>
    /// Scene 1: the fight, with its robot and enemy prefabs, HUD, timer, pause menu and result screens.
    /// </summary>
    static void BuildFight()
    {
        Make("Game Services", null).AddComponent<GameServicesManager>();
        // The result-screen buttons below reach the ads through AdmobManager.mInstance, which this
        // object provides.
        Make("Ads", null).AddComponent<AdmobManager>();

        GameObject camera = Make("Camera", null);
        // CameraFollow keeps the offset from its target. A robot placed at the spawn point (-3, 0,
        // 0) would give an offset of (3, 3, -10).
        camera.transform.position = new Vector3(0, 3, -10);
        camera.AddComponent<CameraFollow>();

        RandomArena arenas = Make("Arenas", null).AddComponent<RandomArena>();
        arenas.mArenas = Enumerable.Range(1, 3).Select(i => Make("Arena " + i, arenas.gameObject)).ToArray();

        PlayerController players = Make("Player HUD", null).AddComponent<PlayerController>();
        players.HealthBarHUDName = players.gameObject.AddComponent<Text>();
        players.PlayerAvatarImage = players.gameObject.AddComponent<Image>();
        players.PlayerInstantiatePosition = Make("Player Spawn", null).transform;
        players.PlayerInstantiatePosition.position = new Vector3(-3, 0, 0);
        // Ten slots, as many as the menu's robot picker offers.
        players.mPlayers = new GameObject[10];

        EnemyController enemies = Make("Enemy HUD", null).AddComponent<EnemyController>();
        enemies.HealthBarHUDName = enemies.gameObject.AddComponent<Text>();
        enemies.EnemyAvatarImage = enemies.gameObject.AddComponent<Image>();
        enemies.EnemyInstantiatePosition = new[] { Make("Enemy Spawn 1", null).transform, Make("Enemy Spawn 2", null).transform };
        enemies.mEnemies = new GameObject[10];

        for (int i = 0; i < 10; i++)
        {
            // Prefabs stay outside the loaded scene. They are not woken or printed, and Tap and
            // FindObjectsOfTypeAll cannot find them until they are copied in.
            players.mPlayers[i] = Engine.Prefab("Robot " + (i + 1));
            players.mPlayers[i].AddComponent<HealthSystem>();
            PlayerMovement robot = players.mPlayers[i].AddComponent<PlayerMovement>();
            robot.PlayerName = "Robot " + (i + 1);
            robot.PlayerAvatar = new Sprite { name = robot.PlayerName + " avatar" };

            enemies.mEnemies[i] = Engine.Prefab("Enemy " + (i + 1));
            enemies.mEnemies[i].AddComponent<HealthSystem>();
            EnemyAI enemy = enemies.mEnemies[i].AddComponent<EnemyAI>();
            enemy.EnemyName = "Enemy " + (i + 1);
            enemy.EnemyAvatar = new Sprite { name = enemy.EnemyName + " avatar" };
        }

        Make("Level", null).AddComponent<LevelManager>();

        GameObject timer = Make("Timer", null);
        TimerController timerController = timer.AddComponent<TimerController>();
        timerController.mTimerText = timer.AddComponent<Text>();
        // Set at build time, so TakeDamage accepts blows from the first frame.
        timerController.canRunTimer = true;

        GameLinks links = Make("Links", null).AddComponent<GameLinks>();
        Tappable("Pause", links.gameObject, links.PauseGame);
        GameObject pause = links.PauseGUI = Make("Pause Menu", links.gameObject, false);
        Tappable("Resume", pause, links.ResumeGame);
        Tappable("Rematch", pause, links.Rematch);
        Tappable("Home", pause, links.Home);
        Tappable("Levels", pause, links.LevelSelection);
        Tappable("Rate", pause, links.RateGame);
        Tappable("More Games", pause, links.MoreGames);
        Tappable("Quit", pause, links.OnQuit);
        links.LoadingGUI = Make("Loading", links.gameObject, false);

        // HealthSystem picks the screen by the exact name "You Lose GUI". Both screens start
        // hidden, so CalculateResults' Start runs only once one of them is shown.
        foreach (string screen in new[] { "You Win GUI", "You Lose GUI" })
        {
            GameObject result = Make(screen, null, false);
            CalculateResults results = result.AddComponent<CalculateResults>();
            results.TimerText = Label("Time", result);
            results.FightReward = Label("Fight Reward", result);
            results.TimerReward = Label("Time Reward", result);
            results.PerfectReward = Label("Perfect Reward", result);
            // The interstitial is shown before the link's action runs.
            Tappable("Rematch", result, () => { AdmobManager.mInstance.ShowInterstitial(); links.Rematch(); });
            Tappable("Home", result, () => { AdmobManager.mInstance.ShowInterstitial(); links.Home(); });
            Tappable("Levels", result, () => { AdmobManager.mInstance.ShowInterstitial(); links.LevelSelection(); });
        }
    }
}
