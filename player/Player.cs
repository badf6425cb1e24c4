using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Hosts the game in place of the engine's player: builds each scene as the editor would and turns
/// typed commands into clicks, one frame after each.
/// </summary>
public static class Player
{
    /// <summary>
    /// The first argument names the prefs file; without one, prefs.txt beside the binary is used.
    /// </summary>
    public static void Main(string[] args)
    {
        // Prefs are loaded before the first scene is built, so its scripts read the saved values
        // and not empty ones.
        PlayerPrefs.Load(args.Length > 0 ? args[0] : Path.Combine(System.AppContext.BaseDirectory, "prefs.txt"));
        Start();
        string line;
        // ReadLine gives null at end of input. The loop also stops once Application.Quit has run,
        // so commands after an Exit click are never read.
        while (!Application.hasQuit && (line = System.Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    /// <summary>
    /// The one frame runs Awake and Start for Boot. A scene that Boot asks for during them is
    /// loaded and woken at the end of that same frame.
    /// </summary>
    public static void Start()
    {
        Register();
        Engine.Load("Boot");
        Engine.Frame();
    }

    /// <summary>
    /// Each builder makes a fresh set of objects, keyed by the name that SceneManager.LoadScene is
    /// given.
    /// </summary>
    public static void Register()
    {
        Engine.scenes["Boot"] = Boot;
        Engine.scenes["Loading"] = () => Label("Loading", new GameObject("Loading").transform, "Loading");
        Engine.scenes["MainMenu"] = MainMenu;
        Engine.scenes["Gameplay"] = Gameplay;
        Engine.scenes["Settings"] = Settings;
        Engine.scenes["Store"] = Store;
    }

    public static void Command(string line)
    {
        // The line splits into at most three parts, so the value in "set NAME VALUE" may hold
        // spaces. An empty line falls through to the usage text.
        var words = line.Trim().Split(' ', 3);
        // Every command advances time by one frame, even show and unknown ones. Only wait changes
        // the count.
        int frames = 1;
        switch (words[0])
        {
            case "click":
                var button = Find<Button>(words[1]);
                // A name that is not found, or a button that is not interactable, makes the click
                // do nothing.
                if (button != null && button.interactable) button.onClick.Invoke();
                break;
            case "toggle":
                // Flipping the value always changes it, so onValueChanged always fires.
                if (Find<Toggle>(words[1]) is Toggle toggle) toggle.isOn = !toggle.isOn;
                break;
            case "set":
                // Sliders are tried before input fields. The number is parsed with the invariant
                // culture, so "0.5" works under any locale, and the slider clamps it to its range.
                if (Find<Slider>(words[1]) is Slider slider) slider.value = float.Parse(words[2], CultureInfo.InvariantCulture);
                else if (Find<InputField>(words[1]) is InputField field) field.text = words.Length > 2 ? words[2] : "";
                break;
            case "wait":
                // Seconds become frames at 60 per second: "wait 1.5" runs 90 frames, and "wait 0"
                // runs none.
                frames = (int)System.Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 60);
                break;
            case "show":
                Show();
                break;
            default:
                System.Console.WriteLine("commands: click NAME, toggle NAME, set NAME VALUE, wait SECONDS, show");
                break;
        }
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame();
        }
    }

    /// <summary>
    /// Only active objects count. The first object with this name that has the component wins, so a
    /// same-named object without it is skipped. Gives null when none match.
    /// </summary>
    static T Find<T>(string name)
    {
        return Engine.objects.Where(o => o.activeInHierarchy && o.name == name).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    /// <summary>
    /// Prints one line per component. Images are listed only while enabled, and their colour only
    /// when it is not white.
    /// </summary>
    static void Show()
    {
        System.Console.WriteLine("scene " + Engine.activeScene);
        foreach (var o in Engine.objects.Where(o => o.activeInHierarchy))
        {
            var path = PathOf(o.transform);
            if (o.GetComponent<Text>() is Text text) System.Console.WriteLine($"{path}: text {text.text}");
            if (o.GetComponent<Button>() is Button button) System.Console.WriteLine($"{path}: button" + (button.interactable ? "" : " (off)"));
            if (o.GetComponent<Toggle>() is Toggle toggle) System.Console.WriteLine($"{path}: toggle " + (toggle.isOn ? "on" : "off"));
            if (o.GetComponent<Slider>() is Slider slider) System.Console.WriteLine($"{path}: slider {slider.value}");
            if (o.GetComponent<InputField>() is InputField field) System.Console.WriteLine($"{path}: input {field.text}");
            if (o.GetComponent<Image>() is Image image && image.enabled)
            {
                System.Console.WriteLine($"{path}: image" + (image.sprite != null ? " " + image.sprite.name : "") + (image.color.Equals(Color.white) ? "" : " " + image.color));
            }
        }
    }

    /// <summary>
    /// Joins names from the root down, for example "MainMenu/Coins".
    /// </summary>
    static string PathOf(Transform t)
    {
        return t.parent == null ? t.gameObject.name : PathOf(t.parent) + "/" + t.gameObject.name;
    }

    static GameObject Add(string name, Transform parent, float x = 0, float y = 0)
    {
        var o = new GameObject(name, parent);
        o.transform.localPosition = new Vector3(x, y, 0);
        return o;
    }

    static Text Label(string name, Transform parent, string text)
    {
        var t = new GameObject(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Button Press(string name, Transform parent, System.Action onClick)
    {
        var b = new GameObject(name, parent).AddComponent<Button>();
        if (onClick != null) b.onClick.AddListener(onClick);
        return b;
    }

    /// <summary>
    /// The panel starts inactive, so its children stay out of Find, Show and frame updates until
    /// SetActive(true).
    /// </summary>
    static GameObject Panel(string name, Transform parent)
    {
        var o = new GameObject(name, parent);
        o.SetActive(false);
        return o;
    }

    static Text CoinPlate(Transform parent)
    {
        var o = new GameObject("Coins", parent);
        var plate = o.AddComponent<CoinPlateScript>();
        plate.CoinText = o.AddComponent<Text>();
        plate.CoinText.text = "0";
        return plate.CoinText;
    }

    static void Highlight(Transform parent)
    {
        new GameObject("Frame", parent).AddComponent<Image>().enabled = false;
    }

    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    static void Boot()
    {
        var o = new GameObject("Manager");
        var m = o.AddComponent<Manager>();
        m.sfxAud = o.AddComponent<AudioSource>();
        m.musicAud = o.AddComponent<AudioSource>();
        m.musicAud.clip = Clip("music");
        m.clickSound = Clip("click");
        m.chipCollectedSound = Clip("chipCollected");
        m.winSound = Clip("win");
        m.loseSound = Clip("lose");
        m.chipSound = Clip("chip");
        m.cardSound = Clip("card");
        m.increaseBonusSound = Clip("increaseBonus");
    }

    static void MainMenu()
    {
        var root = new GameObject("MainMenu").transform;
        var menu = root.gameObject.AddComponent<MainMenuScript>();
        menu.CoinPlateText = CoinPlate(root);
        menu.repeatTime = 3600;
        menu.earnButton = Press("Earn", root, menu.ShowRewardedAd);
        menu.earnObject = Panel("EarnTimer", root);
        menu.EarnText = Label("EarnText", menu.earnObject.transform, "");
        Press("Play", root, menu.OnPlayClick);
        Press("Settings", root, menu.OnSettingClick);
        Press("Store", root, menu.OnStoreClick);
        Press("Exit", root, menu.OnExitClick);
        var panel = Panel("StakesPanel", root);
        var stakes = panel.AddComponent<SelectStake>();
        stakes.coinText = Label("Coins", panel.transform, "0");
        for (int i = 0; i < 4; i++)
        {
            // The loop variable is copied so that each lambda keeps its own stake index.
            int id = i;
            Press("Stake" + i, panel.transform, () => stakes.OnAnyStakesClick(id));
        }
        Press("Back", panel.transform, stakes.OnBackButtonClick);
        Press("Stakes", root, () => panel.SetActive(true));
    }

    static void Gameplay()
    {
        var root = new GameObject("Gameplay").transform;
        var columns = new List<ColumnScript>();
        var checkers = new List<CheckerScript>();
        for (int r = 0; r < 3; r++)
        {
            // The reels sit at x -10, 0 and 10. The symbols in each reel sit at y 10, 5, 0, -5 and
            // -10.
            var reel = Add("Reel" + (r + 1), root, r * 10 - 10);
            columns.Add(reel.AddComponent<ColumnScript>());
            for (int s = 0; s < 5; s++)
            {
                var symbol = Add("Symbol" + (s + 1), reel.transform, 0, 10 - s * 5);
                symbol.AddComponent<Animator>();
                // A 4.5 symbol box and a 0.5 checker box overlap while their y gap is under
                // (4.5+0.5)/2 = 2.5. Symbols are 5 apart, so at most one symbol touches a checker
                // at a time.
                symbol.AddComponent<Collider2D>().size = new Vector2(4.5f, 4.5f);
                // Frame must be added before the symbol image, so that Frame is child 0 and the
                // image is child 1. GameplayTest reads them by those indices.
                Highlight(symbol.transform);
                new GameObject("Symbol", symbol.transform).AddComponent<Image>();
            }
            // Each checker sits at its reel's x and at y 0, the middle row.
            var checker = Add("Checker" + (r + 1), root, r * 10 - 10);
            checkers.Add(checker.AddComponent<CheckerScript>());
            checker.AddComponent<Collider2D>().size = new Vector2(0.5f, 0.5f);
        }
        var game = new GameObject("Machine", root).AddComponent<GameplayScript>();
        game.Columns = columns;
        game.checkers = checkers;
        game.s_imageCount = 6;
        game.MaxSpeed = 150;
        game.acceleration = 5;
        game.rollingTime = 1;
        // The list keeps this order. GameplayTest expects the last matching entry to pay, so the
        // order matters.
        foreach (var (code, amount) in new[] { ("5aa", 2), ("55a", 5), ("000", 10), ("111", 15), ("222", 20), ("333", 30), ("444", 50), ("555", 100) })
        {
            game.winCombinations.Add(new winCombination { winCode = code, WinAmount = amount });
        }
        var win = new GameObject("WinChecker", root);
        win.AddComponent<Animator>();
        Highlight(win.transform);
        game.winCheckers.Add(win);
        game.betAmount_t = Label("Bet", root, "0");
        game.LastWin_t = Label("LastWin", root, "0");
        game.spinAudio = game.gameObject.AddComponent<AudioSource>();
        game.spinAudio.clip = Clip("spin");
        game.SpinButton = Press("Spin", root, game.OnSpinClick);
        game.betoneButton = Press("BetOne", root, game.OnBetOneClick);
        game.betMaxbutton = Press("BetMax", root, game.OnBetMaxClick);
        game.resetButton = Press("Reset", root, null);
        game.payTableButton = Press("PayTable", root, game.OnShowPayTableClick);
        Press("Menu", root, game.OnMenuClick);
        game.Paytable = Panel("Paytable", root);
        // The text is built once, so later changes to winCombinations are not shown here.
        Label("Table", game.Paytable.transform, string.Join(", ", game.winCombinations.Select(w => w.winCode + " " + w.WinAmount)));
        Press("Close", game.Paytable.transform, game.OnHidePayTableClick);
        CoinPlate(root);
    }

    static void Settings()
    {
        var root = new GameObject("Settings").transform;
        var s = root.gameObject.AddComponent<SetttingsScript>();
        s.sfx = new GameObject("Sfx", root).AddComponent<Toggle>();
        s.sfx.onValueChanged.AddListener(s.OnSfxToggleSet);
        s.music = new GameObject("Music", root).AddComponent<Toggle>();
        s.music.onValueChanged.AddListener(s.OnMusicToggleSet);
        s.MusicSlider = new GameObject("MusicVolume", root).AddComponent<Slider>();
        // The slider's new value is dropped, because the handler takes no argument.
        s.MusicSlider.onValueChanged.AddListener(v => s.OnMusicSliderChange());
        s.SFXSlider = new GameObject("SfxVolume", root).AddComponent<Slider>();
        s.SFXSlider.onValueChanged.AddListener(v => s.OnSFXSliderChange());
        s.coinText = Label("Coins", root, "0");
        Press("Back", root, s.OnBackClick);
    }

    static void Store()
    {
        var root = new GameObject("Store").transform;
        var store = root.gameObject.AddComponent<StoreScript>();
        store.avatarCount = 4;
        store.avatarLocation = "Avatars";
        store.AvatarParent = new GameObject("Avatars", root).transform;
        // The template hangs under an inactive panel, so it stays hidden and out of Find. Clones
        // placed under AvatarParent show normally.
        store.AvatarObject = new GameObject("Avatar", Panel("Prefabs", root).transform);
        store.AvatarObject.AddComponent<Image>();
        store.AvatarObject.AddComponent<Button>();
        new GameObject("Picture", store.AvatarObject.transform).AddComponent<Image>();
        store.AvatarName = new GameObject("Name", root).AddComponent<InputField>();
        store.AvatarImage = new GameObject("AvatarImage", root).AddComponent<Image>();
        store.BackButtonText = Label("Label", Press("Back", root, store.OnBackClick).transform, "");
        store.AvatarSelected = new Color(0, 1, 0, 1);
        store.AvatarNotSelected = Color.white;
    }
}
