/*
 * Builds each screen as a scene load would: Begin destroys every object of the screen before, the
 * new objects are made hidden and wired with the fields a scene sets, and End then shows the ones
 * meant to be seen, so no Awake runs before the wiring is done, and runs a zero-second frame for
 * Start. Later steps drive that screen: Wait and Touch run frames, Trigger and Send deliver
 * messages to every object, and Set writes player settings or script fields. objects holds what
 * Program prints after each step; parents lets hidden panels vanish with their owners.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// What the engine does when it loads a scene: each screen is built fresh from the real classes,
/// with the fields the scene would set, and started. The steps that follow run its frames and
/// deliver touches, triggers, settings and messages.
/// </summary>
public static class Screens
{
    /// <summary>
    /// Starts as the result of an empty first frame, so Begin has a list to destroy on the first
    /// screen; it is replaced after every frame Screens runs.
    /// </summary>
    public static List<GameObject> objects = Engine.Frame(0f, 0);
    /// <summary>
    /// Objects waiting for End to show them; they stay hidden until then so that no script wakes
    /// while its fields are still unset.
    /// </summary>
    private static readonly List<GameObject> shown = new List<GameObject>();
    /// <summary>
    /// Child to owner: the engine here keeps no parent links, so Frame destroys a child once its
    /// owner is gone.
    /// </summary>
    private static readonly Dictionary<GameObject, GameObject> parents = new Dictionary<GameObject, GameObject>();
    /// <summary>
    /// One atlas shared by every sprite the screens build.
    /// </summary>
    private static readonly exAtlas atlas = new exAtlas();

    public static void Hangar()
    {
        Screens.Begin();
        HangarMenu hangar = Screens.Add<HangarMenu>("hangar", 0f, true);
        Screens.Persistent();
        hangar.warplanes = Screens.Root("planes", 0f, true);
        // 5 is the last index of the six planes below.
        hangar.maxIndex = 5;
        string[] names = { "F-86", "F-18", "MIG29", "SU35", "F-22", "F-35" };
        hangar.warplanesInfo = new WarplanesInfo[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            // Plane objects stand 500 apart: plane 0 at x 0, plane 5 at x 2500.
            Screens.Object("plane " + names[i], 500f * i, true);
            // Stats grow with the index: plane 0 gets 900 km/h, speed 2.5, acceleration 2, volume
            // 4.5 and 1 missile; plane 5 gets 2150 km/h, speed 5, acceleration 4.5, volume 2 and 6
            // missiles.
            hangar.warplanesInfo[i] = new WarplanesInfo
            {
                warplaneName = names[i],
                maxSpeed = (900 + 250 * i) + " km/h",
                speedPoint = 2.5f + 0.5f * i,
                accelerationPoint = 2f + 0.5f * i,
                volumePoint = 4.5f - 0.5f * i,
                missileCount = 1 + i,
            };
        }
        // The arrows sit 200 to either side of the centre.
        hangar.previousUI = Screens.Object("previous arrow", -200f, true);
        hangar.nextUI = Screens.Object("next arrow", 200f, true);
        hangar.warplaneInfoNameFont = Screens.Font("plane name", false);
        hangar.warplaneInfoMaxSpeedFont = Screens.Font("max speed", false);
        // Each stat gets five pips, named speed pip 1 to speed pip 5 and so on.
        hangar.speedPropertyPoints = Screens.Sprites("speed pip", 5);
        hangar.accelerationPropertyPoints = Screens.Sprites("acceleration pip", 5);
        hangar.volumePropertyPoints = Screens.Sprites("volume pip", 5);
        hangar.missileCountProperty = Screens.Sprites("missile", 4);
        hangar.warplaneLockRoot = Screens.Object("lock panel", 0f, true);
        hangar.warplaneLockMoney = Screens.Font("lock price", false);
        hangar.warplaneLockBuyPlaneCondition = Screens.Font("lock condition", false);
        // Both warnings are hidden walls until a script shows them.
        hangar.moneyConditionWarning = Screens.Wall("money warning");
        hangar.planeConditionWarning = Screens.Wall("plane warning");
        hangar.warningSound = new AudioClip { name = "warning", length = 1f };
        // play and free money start hidden.
        hangar.readyMenuPlayRoot = Screens.Object("play", 0f, false);
        hangar.freeMoney = Screens.Object("free money", 0f, false);
        // The button holds the menu so that its BuyButton can call BuyWarplane and then redraw the
        // money line.
        hangar.mainMenuButtonTouch = Screens.Add<MainMenuButtonTouch>("main menu", 0f, true);
        hangar.mainMenuButtonTouch.hangarMenu = hangar;
        hangar.mainMenuButtonTouch.moneyFont = Screens.Font("money", false);
        Screens.End();
    }

    public static void Options()
    {
        Screens.Begin();
        OptionsMenu options = Screens.Add<OptionsMenu>("options", 0f, true);
        // Both platform panels start hidden.
        options.setting_Android = Screens.Object("Android panel", 0f, false);
        options.setting_Apple = Screens.Object("Apple panel", 0f, false);
        // Each button starts on frame 1 and switches to frame 2 when ClickFalse is sent to it.
        options.bgmButton_Android = Screens.Button("music button Android");
        options.effectSound_Android = Screens.Button("effects button Android");
        options.bloomEffect_Android = Screens.Button("bloom button Android");
        options.bgmButton_IOS = Screens.Button("music button Apple");
        options.effectSound_IOS = Screens.Button("effects button Apple");
        options.bloomEffect_IOS = Screens.Button("bloom button Apple");
        Screens.End();
    }

    public static void Map()
    {
        Screens.Begin();
        Screens.Add<MapPositionControl>("map", 0f, true);
        MissionPositionControl missions = Screens.Add<MissionPositionControl>("mission list", 0f, true);
        // Fifteen list roots, one per scene, like the fifteen SceneData entries in
        // PlayerInformation.
        missions.contents = Enumerable.Range(0, 15).Select(i => Screens.Root("missions of scene " + i, 0f, true)).ToArray();
        UpdateCup cup = Screens.Add<UpdateCup>("gold cups", 0f, true);
        // The count font sits on the cup object itself, and the board id is set before End so the
        // scripts see both when they wake.
        cup.cupCountFont = cup.gameObject.AddComponent<exSpriteFont>();
        cup.leaderboardId = "gold_cups";
        Screens.End();
    }

    public static void Mission()
    {
        Screens.Begin();
        Screens.Music();
        // The AudioSource with a 3 s engine clip sits on the same object as AudioControl.
        Screens.Add<AudioControl>("effects", 0f, true).gameObject.AddComponent<AudioSource>().clip = new AudioClip { name = "engine", length = 3f };
        Screens.Add<AudioManager>("radar", 0f, true).radarLockedTarget = new AudioClip { name = "radar lock", length = 0.05f };
        // The mine stands at x 300; its prefab is itself a shown object.
        Screens.Add<AirMine>("air mine", 300f, true).airMine_Prefab = Screens.Object("mine prefab", 0f, true);
        // Two smoke effects: this one keeps the default mode, the next gets modeNum 1; each has a
        // ParticleSystem on its own object.
        Screens.Add<BeHitSmokeEffect>("hit smoke", 0f, true).gameObject.AddComponent<ParticleSystem>();
        BeHitSmokeEffect smoke = Screens.Add<BeHitSmokeEffect>("hit smoke mode 1", 0f, true);
        smoke.modeNum = 1;
        smoke.gameObject.AddComponent<ParticleSystem>();
        BigGateCheckPlayerTrigger bigGate = Screens.Add<BigGateCheckPlayerTrigger>("big gate trigger", 0f, true);
        // Two gates, 50 to each side of the centre.
        bigGate.gates = new Gate[] { Screens.Gate("gate left", -50f), Screens.Gate("gate right", 50f) };
        // The pool's second prefab slot stays null.
        Screens.Add<PrefabInstantiate>("prefab pool", 700f, true).prefabs = new GameObject[]
        {
            Screens.Object("enemy prefab", 0f, true), null, Screens.Object("missile prefab", 0f, true),
        };
        Tutorial01 tutorial01 = Screens.Add<Tutorial01>("tutorial 1", 0f, true);
        // The tutorial panels are children: once a tutorial object is destroyed, the frame that
        // follows removes its panel too.
        tutorial01.root = Screens.Child("tutorial 1 panel", tutorial01.gameObject);
        Tutorial02 tutorial02 = Screens.Add<Tutorial02>("tutorial 2", 0f, true);
        tutorial02.root = Screens.Child("tutorial 2 panel", tutorial02.gameObject);
        // Wall sets a delay of 1 s; this wall overrides it to 0.5 s before End.
        Screens.Wall("black wall").delayOpen = 0.5f;
        Screens.End();
    }

    /// <summary>
    /// The end-of-mission screen, started as the mission's end starts it.
    /// </summary>
    public static void Gameover(string missionType, string result, int cupNum, int sceneNum)
    {
        Screens.Begin();
        // Added before the manager, so End wakes AD and StaticAudioManager first.
        Screens.Persistent();
        GameOverUIManager manager = Screens.Add<GameOverUIManager>("game over", 0f, true);
        // The manager gets the music player with its normal and boss clips.
        manager.bgm = Screens.Music();
        manager.missionsRoot = Screens.Root("cup panels", -300f, true);
        manager.goldMissions = Screens.Object("gold cup", 0f, false);
        manager.silverMissions = Screens.Object("silver cup", 0f, false);
        manager.copperMissions = Screens.Object("bronze cup", 0f, false);
        manager.blackMissions = Screens.Object("no cup", 0f, false);
        // Fonts and sprites built with clear true start fully transparent, alpha 0.
        manager.missionInfoFont = Screens.Font("cup caption", true);
        manager.missionRewardsFont = Screens.Font("reward", true);
        manager.sceneNameFont = Screens.Font("scene name", true);
        manager.sceneCompleteFont = Screens.Font("scene complete", true);
        manager.missionName = Screens.Font("mission type", true);
        manager.missionResult = Screens.Font("mission result", true);
        manager.moneyBG = Screens.Sprite("money background", true);
        manager.moneyFont = Screens.Font("money", true);
        manager.buttons = Screens.Object("buttons", 0f, false);
        manager.restartButton = Screens.Add<exSpriteBorder>("restart button", -100f, true);
        // new Color() has alpha 0, so the restart button starts transparent too.
        manager.restartButton.color = new Color();
        manager.restartButtonFont = Screens.Font("restart text", true);
        manager.restartButtonFont.text = "RESTART";
        manager.backButton = Screens.Sprite("back button", true);
        manager.backButtonFont = Screens.Font("back text", true);
        manager.backButtonFont.text = "BACK";
        manager.gameOverBlackWall = Screens.Sprite("game over wall", true);
        manager.missionResultBlackWall = Screens.Sprite("result wall", true);
        Screens.End();
        // Started after End, so the manager's Awake and Start have run; the coroutine's first step
        // runs at once and each later step on a following frame's timers.
        manager.StartCoroutine_Auto(manager.StartGameoverUIs(missionType, result, cupNum, sceneNum));
    }

    public static void Wait(float seconds)
    {
        // Runs round(seconds × 60) frames of 1/60 s: wait=0.5 gives 30 frames, while wait=0.005
        // rounds to 0 and runs none.
        for (int i = 0; i < Math.Round(seconds * 60f); i++)
        {
            Screens.Frame(1f / 60f, 0);
        }
    }

    public static void Touch()
    {
        // The engine clears touchCount after each frame, so a touch lasts exactly one frame of
        // 1/60 s.
        Screens.Frame(1f / 60f, 1);
    }

    /// <summary>
    /// A collider with the tag enters every trigger of the screen.
    /// </summary>
    public static void Trigger(string tag)
    {
        // The temporary object is shown and carries the given tag, so scripts that test the tag
        // see it.
        GameObject other = new GameObject();
        other.tag = tag;
        // A Collider is not a script, so adding it wakes nothing.
        Collider collider = other.AddComponent<Collider>();
        foreach (GameObject gameObject in Screens.objects)
        {
            // A script's OnTriggerEnter that takes a Collider gets this one; a parameterless
            // OnTriggerEnter is called without it.
            gameObject.SendMessage("OnTriggerEnter", collider);
        }
        // The temporary object is marked destroyed, and the zero-second frame after purges it from
        // the engine's list while letting the scripts' Update react.
        UnityEngine.Object.Destroy(other);
        Screens.Frame(0f, 0);
    }

    /// <summary>
    /// Sets a PlayerInformation value (its field or its Set method), the platform, or else a field
    /// of that name on the screen's scripts. The scenes' grades are given as a list.
    /// </summary>
    public static void Set(string name, string value)
    {
        // PlayerInformation's static fields are tried first, then Application's, so
        // platform=IPhonePlayer sets Application.platform.
        FieldInfo field = typeof(PlayerInformation).GetField(name, BindingFlags.Public | BindingFlags.Static)
            ?? typeof(Application).GetField(name);
        // The setter name capitalizes the first letter: money=500 finds SetMoney, usingWarplane=2
        // finds SetUsingWarplane. A field wins over a setter, so warplanes=… writes the string
        // itself; an empty name throws here.
        MethodInfo setter = typeof(PlayerInformation).GetMethod("Set" + char.ToUpper(name[0]) + name.Substring(1));
        if (field != null && field.FieldType == typeof(SceneData[]))
        {
            // sceneDatas=3,12 gives scene 0 the grade "3" and scene 1 "12" and clears every other
            // scene's grade; grades past the fifteenth are ignored.
            string[] grades = value.Split(',');
            for (int i = 0; i < PlayerInformation.sceneDatas.Length; i++)
            {
                PlayerInformation.sceneDatas[i].missionFinishGrade = i < grades.Length ? grades[i] : "";
            }
        }
        else if (field != null)
        {
            // Enum fields take a member name, other fields a number, text or true/false.
            field.SetValue(null, Screens.Parse(value, field.FieldType));
        }
        else if (setter != null)
        {
            // Setters always get an int, so a value that is not a whole number throws.
            setter.Invoke(null, new object[] { Screens.Parse(value, typeof(int)) });
        }
        else
        {
            // Falls back to every component type, from the game's and the engine's assemblies,
            // with a public field of that name: videoReady=false turns off AD's ready video.
            Type[] types = typeof(HangarMenu).Assembly.GetTypes().Concat(typeof(AD).Assembly.GetTypes())
                .Where(t => t.GetField(name) != null && typeof(Component).IsAssignableFrom(t)).ToArray();
            // Each object is asked for each such type by simple name; objects without one give
            // null and are skipped, so a name that matches nothing changes nothing and reports
            // nothing.
            foreach (Component component in Screens.objects.SelectMany(o => types.Select(t => o.GetComponent(t.Name))))
            {
                if (component)
                {
                    // The field is looked up again on the actual type found.
                    FieldInfo own = component.GetType().GetField(name);
                    own.SetValue(component, Screens.Parse(value, own.FieldType));
                }
            }
        }
    }

    /// <summary>
    /// The message goes to every object of the screen, as a button or a game event sends it; a
    /// method that takes a callback gets one that says when it runs.
    /// </summary>
    public static void Send(string message)
    {
        // The callback only writes a line, so the output shows whether and when a script called
        // it.
        CallableFunction callback = new CallableFunction(() => Console.WriteLine("callback of " + message));
        foreach (GameObject gameObject in Screens.objects)
        {
            // A one-parameter method of that name that accepts the callback is preferred, else a
            // parameterless one runs; scripts with neither are skipped.
            gameObject.SendMessage(message, callback);
        }
        // A zero-second frame lets Start, Update and any zero-delay timers follow the message.
        Screens.Frame(0f, 0);
    }

    /// <summary>
    /// Runs a frame; a child whose parent is gone goes with it, as the engine removes it.
    /// </summary>
    private static void Frame(float seconds, int touchCount)
    {
        // Objects destroyed before or during this frame are already gone from this list.
        Screens.objects = Engine.Frame(seconds, touchCount);
        // A child whose owner died goes now; the RemoveAll below drops it from the list Program
        // prints, and the engine purges it on the next frame.
        foreach (GameObject child in Screens.parents.Where(p => p.Key && !p.Value).Select(p => p.Key).ToArray())
        {
            UnityEngine.Object.Destroy(child);
        }
        Screens.objects.RemoveAll(o => !o);
    }

    private static object Parse(string value, Type type)
    {
        // Enum names are case-sensitive; numbers use the invariant culture, so 0.5 parses the same
        // on every machine.
        return type.IsEnum ? Enum.Parse(type, value) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }

    private static void Begin()
    {
        // Everything of the old screen goes, the persistent object too, so screens that need it
        // add a fresh one; the engine removes them and their timers on the next frame.
        foreach (GameObject gameObject in Screens.objects)
        {
            UnityEngine.Object.Destroy(gameObject);
        }
        Screens.parents.Clear();
    }

    /// <summary>
    /// Shows the objects that the scene shows, which wakes their scripts, then runs a frame of 0 s
    /// so that they start.
    /// </summary>
    private static void End()
    {
        // Showing each in creation order wakes its scripts in that order.
        Screens.shown.ForEach(o => o.SetActive(true));
        Screens.shown.Clear();
        // The zero-second frame runs every Start, then one Update with deltaTime 0.
        Screens.Frame(0f, 0);
    }

    private static GameObject Object(string name, float x, bool show)
    {
        GameObject gameObject = new GameObject();
        // Hiding it before any component is added keeps AddComponent from waking scripts while
        // their fields are still unset.
        gameObject.SetActive(false);
        gameObject.name = name;
        ((Transform) gameObject.GetComponent("Transform")).localPosition = new Vector3 { x = x };
        // Objects with show false stay hidden until a script shows them.
        if (show)
        {
            Screens.shown.Add(gameObject);
        }
        return gameObject;
    }

    private static GameObject Child(string name, GameObject parent)
    {
        // A child never goes in shown; it stays hidden and is tracked against its parent.
        GameObject child = Screens.Object(name, 0f, false);
        Screens.parents.Add(child, parent);
        return child;
    }

    private static T Add<T>(string name, float x, bool show) where T : Component, new()
    {
        // The component is added while the object is hidden, so its Awake waits for End.
        return Screens.Object(name, x, show).AddComponent<T>();
    }

    private static Transform Root(string name, float x, bool show)
    {
        // For fields typed Transform; the object exists to carry it.
        return (Transform) Screens.Object(name, x, show).GetComponent("Transform");
    }

    private static exSpriteFont Font(string name, bool clear)
    {
        exSpriteFont font = Screens.Add<exSpriteFont>(name, 0f, true);
        if (clear)
        {
            // Both colours get alpha 0, fully transparent.
            font.topColor = new Color();
            font.botColor = new Color();
        }
        return font;
    }

    private static exSprite Sprite(string name, bool clear)
    {
        exSprite sprite = Screens.Add<exSprite>(name, 0f, true);
        sprite.atlas = Screens.atlas;
        if (clear)
        {
            sprite.color = new Color();
        }
        return sprite;
    }

    private static exSprite[] Sprites(string name, int count)
    {
        // Numbered from 1: Sprites("speed pip", 5) makes speed pip 1 to speed pip 5.
        return Enumerable.Range(1, count).Select(i => Screens.Sprite(name + " " + i, false)).ToArray();
    }

    private static ButtonUIState Button(string name)
    {
        ButtonUIState button = Screens.Add<ButtonUIState>(name, 0f, true);
        // The sprite sits on the button's own object; frame 1 shows at first, and ClickFalse
        // switches to offFrame 2 in the same atlas.
        button.sprite = button.gameObject.AddComponent<exSprite>();
        button.sprite.atlas = Screens.atlas;
        button.sprite.frame = 1;
        button.offFrame = 2;
        return button;
    }

    private static BlackWall Wall(string name)
    {
        // Walls start hidden with a transparent sprite and a 1 s delayOpen; callers may override
        // the delay afterwards.
        BlackWall wall = Screens.Add<BlackWall>(name, 0f, false);
        wall.blackWallBG = wall.gameObject.AddComponent<exSprite>();
        wall.blackWallBG.color = new Color();
        wall.delayOpen = 1f;
        return wall;
    }

    private static Gate Gate(string name, float x)
    {
        Gate gate = Screens.Add<Gate>(name, x, true);
        // StartGate plays the Animation on the gate's own object, so without this base.animation
        // would be null.
        gate.gameObject.AddComponent<Animation>();
        return gate;
    }

    private static BGM Music()
    {
        BGM bgm = Screens.Add<BGM>("music", 0f, true);
        // Two normal tracks and one boss track; the AudioSource at volume 0.2 sits on the same
        // object.
        bgm.normalBGMs = new AudioClip[] { new AudioClip { name = "sky theme", length = 95.7f }, new AudioClip { name = "cloud theme", length = 80.2f } };
        bgm.bossBGMs = new AudioClip[] { new AudioClip { name = "boss theme", length = 120.5f } };
        bgm.gameObject.AddComponent<AudioSource>().volume = 0.2f;
        return bgm;
    }

    /// <summary>
    /// The persistent object tagged DontDestroyOnLoad, with the ad service and the static clips.
    /// </summary>
    private static AD Persistent()
    {
        AD ad = Screens.Add<AD>("persistent", 0f, true);
        // FindWithTag with this tag finds the object once End has shown it, since only shown
        // objects are found.
        ad.gameObject.tag = "DontDestroyOnLoad";
        // Its Awake, run when End shows the object, copies this clip into the static field.
        ad.gameObject.AddComponent<StaticAudioManager>().fontFlyIn = new AudioClip { name = "font fly-in", length = 0.5f };
        return ad;
    }
}
