/*
 * Builds the whole scene in code and then serves as the lookup and screen dump that Program relies
 * on. Load creates every object inactive, adds and wires its components, and collects objects that
 * must start hidden; a final pass then activates the rest in creation order. Objects is the shared
 * registry: Get searches it by name and Screen walks it to print what is visible. Load must run
 * before Get or Screen, and a second Load rebuilds everything from empty lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scene as Unity loads it: each object made inactive, its fields wired, then
/// activated. Art and sound are blank placeholders.
/// </summary>
public static class Scene
{
    /// <summary>
    /// The scene's objects in the order they were made, active or not; each name is unique.
    /// </summary>
    public static List<GameObject> Objects = new List<GameObject>();

    // The objects that the scene starts with inactive.
    static List<GameObject> hidden = new List<GameObject>();

    public static void Load()
    {
        // Clears the engine and both lists first, so a repeated Load does not keep objects from an
        // earlier scene.
        Engine.Clear();
        Objects.Clear();
        hidden.Clear();

        GameObject game = Make("Game", null);
        game.AddComponent<GameManager>();
        game.AddComponent<GameCtrl>();
        game.AddComponent<GameAddSet>();
        SoundManager sound = game.AddComponent<SoundManager>();
        string[] soundNames = Enum.GetNames(typeof(SoundManager.SoundType));
        // Has one more slot than there are sound types. The last slot pairs string.Empty with the
        // same clip object that is stored at the BGM index.
        sound.keys = new string[soundNames.Length + 1];
        sound.sounds = new AudioClip[soundNames.Length + 1];
        for (int i = 0; i < soundNames.Length; i++)
        {
            sound.keys[i] = soundNames[i];
            sound.sounds[i] = new AudioClip();
            sound.sounds[i].name = soundNames[i];
        }
        sound.keys[soundNames.Length] = string.Empty;
        sound.sounds[soundNames.Length] = sound.sounds[(int)SoundManager.SoundType.BGM];
        SpriteManager sprites = game.AddComponent<SpriteManager>();
        sprites.keys = new string[ThemeCtrl.ThemeCount];
        sprites.sprites = new Sprite[ThemeCtrl.ThemeCount];
        for (int i = 0; i < ThemeCtrl.ThemeCount; i++)
        {
            // Theme keys run from 1, not 0: i = 0 gives "Theme/BackGround/1.png". Each blank
            // sprite carries its key as its name, so Screen prints the key.
            sprites.keys[i] = "Theme/BackGround/" + (i + 1) + ".png";
            sprites.sprites[i] = Blank(sprites.keys[i]);
        }
        PrefabManager prefabs = game.AddComponent<PrefabManager>();
        // Empty prefab tables: the scene registers no prefabs.
        prefabs.keys = new string[0];
        prefabs.prefabs = new GameObject[0];

        Make("BackGround", null).AddComponent<Image>().gameObject.AddComponent<BackGround>();

        GameObject scenes = Make("Scenes", null);
        SceneManager manager = scenes.AddComponent<SceneManager>();
        // The array needs 16 slots because SceneName jumps to Theme = 14 and DefineTheme = 15.
        // Slots 6 to 13 stay null.
        manager.Scenes = new SceneCtrl[16];

        SetCtrl set = MakeScene<SetCtrl>(manager, SceneManager.SceneName.Set);
        // One clickable row per setting, named after the enum member, with a hidden tick child.
        // For example, ThreeCard gives row "ThreeCard" and tick "ThreeCardTick". Clicking the row
        // runs SetData.Click.
        foreach (SetCtrl.SetData data in Enum.GetValues(typeof(SetCtrl.SetData)))
        {
            GameObject row = Make(data.ToString(), set.gameObject);
            SetData setData = row.AddComponent<SetData>();
            setData.DataType = data;
            setData.Tick = Make(data + "Tick", row);
            setData.Tick.AddComponent<Image>().sprite = Blank("√");
            hidden.Add(setData.Tick);
            row.AddComponent<Button>().onClick.AddListener(setData.Click);
        }
        // Has to come after the loop, because Get only finds objects that are already in Objects
        // and throws for a missing name.
        Get("VegasMode").GetComponent<SetData>().Hide = Get("VegasTotal");
        GameObject gift = Make("GiftPackage", set.gameObject);
        hidden.Add(gift);
        GiftPackageCtrl giftCtrl = gift.AddComponent<GiftPackageCtrl>();
        // The Gift button shows the panel directly with SetActive, not through SceneManager, so it
        // never appears in SceneList.
        MakeButton("Gift", set.gameObject, delegate
        {
            gift.SetActive(true);
        });
        giftCtrl.promptText = MakeText("Prompt", gift);
        giftCtrl.inputField = Make("Code", gift).AddComponent<InputField>();
        giftCtrl.infiText = MakeText("Info", gift);
        MakeButton("Redeem", gift, giftCtrl.CheckPassword);
        MakeButton("GiftClose", gift, giftCtrl.CLosePanel);

        SuccessCtrl success = MakeScene<SuccessCtrl>(manager, SceneManager.SceneName.Success);
        GameObject root = success.gameObject;
        // SuccessCtrl reads these texts by position: Step, Time, Score, Extra, Best.
        success.ShowText = new Text[] { MakeText("Step", root), MakeText("Time", root), MakeText("Score", root), MakeText("Extra", root), MakeText("Best", root) };
        success.GoldTran = Make("Gold", root).transform;
        success.GoldNumText = MakeText("GoldNum", success.GoldTran.gameObject);
        success.BoardTran = Make("Board", root).transform;
        success.rateGo = Make("Rate", root);
        hidden.Add(success.rateGo);
        // Passing null skips AddListener, so these two buttons do nothing when clicked.
        success.rateBtn = MakeButton("RateBtn", success.rateGo, null);
        success.rateCloseBtn = MakeButton("RateClose", success.rateGo, null);
        success.Btns = new GameObject[] { MakeButton("OK", root, success.Close).gameObject, MakeButton("Double", root, success.DoubleGold).gameObject, MakeButton("FreeProp", root, success.FreeProp).gameObject };

        TipCtrl tip = MakeScene<TipCtrl>(manager, SceneManager.SceneName.Tip);
        tip.ShowTip = MakeText("TipText", tip.gameObject);
        tip.ShowTip.gameObject.AddComponent<LanguageCtrl>();
        tip.TitleText = MakeText("TipTitle", tip.gameObject);
        MakeButton("TipSure", tip.gameObject, tip.Sure);

        MakeSureCtrl makeSure = MakeScene<MakeSureCtrl>(manager, SceneManager.SceneName.MakeSure);
        MakeButton("Sure", makeSure.gameObject, makeSure.Sure);
        MakeButton("Cancel", makeSure.gameObject, makeSure.Cancel);

        DailyChallengeCtrl daily = MakeScene<DailyChallengeCtrl>(manager, SceneManager.SceneName.DailyChallenge);
        daily.MedalPanel = Make("AchieveMedal", daily.gameObject);
        hidden.Add(daily.MedalPanel);
        AchieveMedal medal = daily.MedalPanel.AddComponent<AchieveMedal>();
        medal.Black = Make("Black", daily.MedalPanel).AddComponent<Image>();
        medal.Progress = Make("Progress", daily.MedalPanel).AddComponent<Image>();
        medal.MedalIcon = Make("MedalIcon", daily.MedalPanel).AddComponent<Image>();
        medal.Medal = Make("Medal", daily.MedalPanel).transform;
        medal.target = Make("MedalTarget", daily.MedalPanel).transform;
        // The medal target gets a fixed local position under the panel.
        medal.target.localPosition = new Vector3(-200f, 400f, 0f);

        SceneCtrl select = MakeScene<SceneCtrl>(manager, SceneManager.SceneName.SelectChallenge);
        for (int i = 1; i <= 3; i++)
        {
            // Copies the loop variable, because a C# for-loop variable is shared by all
            // iterations. Without the copy, every button would call StartChallenge(4), the value i
            // has after the loop ends.
            int id = i;
            MakeButton("Challenge" + id, select.gameObject, delegate
            {
                daily.StartChallenge(id);
            });
        }

        ThemeCtrl theme = MakeScene<ThemeCtrl>(manager, SceneManager.SceneName.Theme);
        theme.PageObj = new GameObject[] { Make("BGPage", theme.gameObject), Make("FrontPage", theme.gameObject), Make("BackPage", theme.gameObject) };
        hidden.AddRange(theme.PageObj);
        theme.chooseArray = new Transform[ThemeCtrl.ThemeCount];
        for (int i = 1; i <= ThemeCtrl.ThemeCount; i++)
        {
            int id = i;
            theme.chooseArray[i - 1] = MakeButton("Theme" + id, theme.PageObj[0], delegate
            {
                theme.ChooseTheme(id);
            }).transform;
            // Lays theme buttons out in rows of three, 200 apart across and 300 down. Theme5 has
            // index 4, so x = 4 % 3 * 200 = 200 and y = 4 / 3 * -300 = -300.
            theme.chooseArray[i - 1].localPosition = new Vector3((i - 1) % 3 * 200f, (i - 1) / 3 * -300f, 0f);
        }
        theme.choose = Make("Choose", theme.PageObj[0]).transform;
        ToggleGroup group = theme.gameObject.AddComponent<ToggleGroup>();
        // The toggles are children of the theme root and share its ToggleGroup. Their order in
        // ToggleArray matches PageObj: background, front, back.
        theme.ToggleArray = new Toggle[] { MakeToggle("BGTab", group, theme.ToggleBG), MakeToggle("FrontTab", group, theme.ToggleFront), MakeToggle("BackTab", group, theme.ToggleBack) };
        MakeButton("UnlockAll", theme.gameObject, theme.UnLockAllTheme);
        MakeButton("ThemeClose", theme.gameObject, theme.Close);

        MakeScene<SceneCtrl>(manager, SceneManager.SceneName.DefineTheme);

        // Activation runs in creation order, so a parent is set active before its children.
        // Children of hidden scenes and panels are still set active themselves, which means they
        // appear as soon as their parent is opened.
        foreach (GameObject go in Objects)
        {
            go.SetActive(!hidden.Contains(go));
        }
    }

    /// <summary>
    /// The object of that name, active or not.
    /// </summary>
    public static GameObject Get(string name)
    {
        // A linear search that returns the first object with that name in creation order. It finds
        // inactive objects too, and throws ArgumentException when no object matches.
        foreach (GameObject go in Objects)
        {
            if (go.name == name)
            {
                return go;
            }
        }
        throw new ArgumentException("No object named " + name);
    }

    /// <summary>
    /// A line for each active object that shows something, then the game's values.
    /// </summary>
    public static string Screen()
    {
        // Objects that show nothing get no line even when they are active, and lines follow
        // creation order. An image filled to 0.5 prints " fill 0.50". An image whose sprite is
        // null prints no name.
        string screen = "";
        foreach (GameObject go in Objects)
        {
            string shown = "";
            Text text = go.GetComponent<Text>();
            InputField input = go.GetComponent<InputField>();
            Image image = go.GetComponent<Image>();
            if (text != null)
            {
                shown += " \"" + text.text + "\"";
            }
            if (input != null)
            {
                shown += " [" + input.text + "]";
            }
            if (image != null && image.sprite != null)
            {
                shown += " " + image.sprite.name;
            }
            if (image != null && image.fillAmount < 1f)
            {
                shown += " fill " + image.fillAmount.ToString("0.00");
            }
            if (go.GetComponent<Button>() != null)
            {
                shown += " (button)";
            }
            if (go.GetComponent<Toggle>() != null)
            {
                shown += " (toggle " + go.GetComponent<Toggle>().isOn + ")";
            }
            if (shown != "" && Visible(go))
            {
                screen += go.name + ":" + shown + "\n";
            }
        }
        // The last line reads the stored and static game values. GameTime is printed to one
        // decimal, and open scenes are listed oldest first.
        return screen + string.Format("Gold {0} | PropNum {1} | ChangeCardsNum {2} | Draw {3} | Score {4} | VegasScore {5} | Step {6} | GameTime {7:0.0} | open: {8}",
            ChampionshipCtrl.Gold, ChampionshipCtrl.PropNum, GameManager.ChangeCardsNum, GameCtrl.Draw, GameCtrl.Score, GameCtrl.VegasScore,
            GameCtrl.Step, GameCtrl.GameTime, string.Join(", ", SceneManager.SceneList));
    }

    // Active, and not under a scene faded out.
    static bool Visible(GameObject go)
    {
        // Walks from the object up to the root. A CanvasGroup at exactly alpha 0 anywhere on that
        // path hides it, so a scene whose fade-in has not yet moved alpha above 0 is left out. A
        // partly faded scene is shown.
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            CanvasGroup group = t.GetComponent<CanvasGroup>();
            if (group != null && group.alpha == 0f)
            {
                return false;
            }
        }
        return go.activeInHierarchy;
    }

    static GameObject Make(string name, GameObject parent)
    {
        GameObject go = new GameObject(name);
        // Starting inactive keeps Unity from running Awake and OnEnable until the final pass in
        // Load, after the fields are wired.
        go.SetActive(false);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform);
        }
        Objects.Add(go);
        return go;
    }

    static T MakeScene<T>(SceneManager manager, SceneManager.SceneName name) where T : SceneCtrl
    {
        // The scene object is named after its enum member and starts hidden. Its CanvasGroup
        // becomes CG, which SceneCtrl fades. It fills the Scenes slot numbered by the enum value,
        // so Theme lands at 14.
        GameObject go = Make(name.ToString(), manager.gameObject);
        hidden.Add(go);
        T scene = go.AddComponent<T>();
        scene.CG = go.AddComponent<CanvasGroup>();
        manager.Scenes[(int)name] = scene;
        return scene;
    }

    static Text MakeText(string name, GameObject parent)
    {
        return Make(name, parent).AddComponent<Text>();
    }

    static Button MakeButton(string name, GameObject parent, Action onClick)
    {
        Button button = Make(name, parent).AddComponent<Button>();
        if (onClick != null)
        {
            button.onClick.AddListener(onClick);
        }
        return button;
    }

    static Toggle MakeToggle(string name, ToggleGroup group, Action<bool> onValueChanged)
    {
        // The toggle becomes a child of the group's object and is registered in the group.
        Toggle toggle = Make(name, group.gameObject).AddComponent<Toggle>();
        toggle.group = group;
        toggle.onValueChanged.AddListener(onValueChanged);
        return toggle;
    }

    static Sprite Blank(string name)
    {
        // A named blank sprite, so Screen can print which image is shown.
        Sprite sprite = new Sprite();
        sprite.name = name;
        return sprite;
    }
}
