/*
 * Builds the game's scenes in code: the menu, and the three levels, which share one builder.
 * Register maps each scene name to its builder in Host, and Start registers the builders, loads a
 * scene and runs one 0.02 s frame. Host runs a builder with its building flag set, so every field
 * assigned here is in place before any component's Awake. The builders create objects through
 * Make, which places each object under an optional parent at a local position and yaw. Title,
 * Hidden and Scroll build the pieces that are used more than once.
 */
using Holoville.HOTween;
using UnityEngine;

/// <summary>
/// The scenes, built in code as Unity would load them from its scene files: the objects, their
/// components and the values set in the inspector.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Host.Register("Menu", Menu);
        // Level1 to Level3 get the same Level builder, so their scenes are alike; only
        // Application.loadedLevelName, which Load sets, tells them apart.
        foreach (string level in new[] { "Level1", "Level2", "Level3" })
            Host.Register(level, Level);
    }

    /// <summary>Starts the game on the scene and runs its first frame, as the player sees it before any touch.</summary>
    public static void Start(string scene)
    {
        // Host.Load looks the name up among the registered builders, so registering must come
        // first; registering again replaces the same entries.
        Register();
        Host.Load(scene);
        // Load has already run Awake and OnEnable; this frame runs Start on each enabled
        // component, then Update and OnGUI.
        Host.Frame(0.02f);
    }

    static void Menu()
    {
        UILabel version = Make("Version").AddComponent<UILabel>();
        Make("Menu").AddComponent<MenuSystem>().Version = version;

        Title("Logo", "SPHERES").PlayOnAwake = true;

        GameObject menuCamera = Make("MenuCamera", null, new Vector3(0, 2, -10));
        menuCamera.AddComponent<Camera>();
        AnimationMenuCamera flythrough = menuCamera.AddComponent<AnimationMenuCamera>();
        flythrough.Speed = 4;
        flythrough._Animation = EaseType.EaseInOutCubic;
        // Waypoint1 sits where the camera starts; the other two are yawed 45 and -60 degrees.
        flythrough.Waipoints = new[]
        {
            Make("Waypoint1", null, new Vector3(0, 2, -10)).transform,
            Make("Waypoint2", null, new Vector3(8, 3, -4), 45).transform,
            Make("Waypoint3", null, new Vector3(-6, 4, 2), -60).transform,
        };

        LogoSystem creditsTitle = Title("CreditsTitle", "CREDITS");
        GameObject credits = Make("Credits");
        CreditsSystem roll = credits.AddComponent<CreditsSystem>();
        roll.StartPositon = new Vector3(0, -5, 0);
        roll.FinishPosition = new Vector3(0, 5, 0);
        creditsTitle.Target = credits;
        creditsTitle.Message = "OnStart";

        for (int i = 1; i <= 4; i++)
        {
            GameObject button = Make("MoreGames" + i);
            button.AddComponent<UISprite>();
            // i - 1 maps the buttons to the enum's values 0 to 3, so MoreGames1 gets the first
            // game.
            button.AddComponent<MoreGamesSystem>().Game = (MoreGamesSystem.GameList)(i - 1);
        }
        for (int i = 1; i <= 3; i++)
        {
            GameObject button = Make("SelectLevel" + i);
            button.AddComponent<UILabel>().text = i.ToString();
            // Only the first level button starts open.
            button.AddComponent<SelectLevelsSystem>().OpenLevel = i == 1;
        }
        GameObject fps = Make("Fps");
        fps.AddComponent<FpsMeter>().nLabel = fps.AddComponent<UILabel>();
    }

    static void Level()
    {
        GameObject player = Make("Player");
        player.AddComponent<CharacterController>();
        player.AddComponent<vp_FPController>();
        Sphere sphere = player.AddComponent<Sphere>();

        GameObject playerCamera = Make("PlayerCamera", player.transform, new Vector3(0, 1.6f, 0));
        Camera camera = playerCamera.AddComponent<Camera>();
        sphere.FPCamera = playerCamera.AddComponent<vp_FPCamera>();
        LayerCullSystem cull = playerCamera.AddComponent<LayerCullSystem>();
        cull.Target = camera;
        cull.Layers = new[] { 8, 9, 30 };
        // Paired by index with Layers: 40 for layer 8, 80 for layer 9 and 15 for layer 30.
        cull.MinDistance = new[] { 40f, 80f, 15f };

        sphere.StartCastSpherePosition = Make("CastPoint", player.transform, new Vector3(0, 1.4f, 0.8f)).transform;
        // This is read while building, before Sphere's Awake, so the position is the value the
        // field holds when the Sphere is created.
        sphere.PathEffect = Make("PathEffect", player.transform, sphere.StandartPathEffectPosition).AddComponent<ParticleSystem>();
        sphere.PathEffectMesh = new Mesh();

        GameObject ball = Make("Ball", null, new Vector3(2000, 0, 0));
        ball.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        sphere.CastObject = ball.AddComponent<Rigidbody>();
        sphere.CastObject.isKinematic = true;
        SphereRootScript contacts = ball.AddComponent<SphereRootScript>();
        contacts.isForce = true;
        contacts.ForceAdded = 0.5f;

        GameObject pause = Make("Pause");
        PauseSystem pauseSystem = pause.AddComponent<PauseSystem>();
        // Gameplay is left visible; the two panels from Hidden start at alpha 0.
        pauseSystem.p_Gameplay = Make("Gameplay", pause.transform);
        pauseSystem.p_Pause = Hidden("PausePanel", pause.transform);
        pauseSystem.SlowMotionScreen = Hidden("SlowMotionScreen", pause.transform);
        pauseSystem.Sensitivity_X_Scroll = Scroll("SensitivityX", pause.transform);
        pauseSystem.Sensitivity_Y_Scroll = Scroll("SensitivityY", pause.transform);

        Make("Ads").AddComponent<AdsSystem>();
        Make("Input").AddComponent<cInputSystem>();
        Make("ButtonA").AddComponent<ChangeButtonSystem>();
        Make("ButtonB").AddComponent<ChangeButtonSystem>();
    }

    static GameObject Make(string name, Transform parent = null, Vector3 localPosition = default, float turn = 0)
    {
        GameObject made = new GameObject(name);
        made.transform.parent = parent;
        made.transform.localPosition = localPosition;
        // turn is a yaw in degrees about y; parent is set first, so localPosition is taken
        // relative to it.
        made.transform.localRotation = Quaternion.Euler(0, turn, 0);
        return made;
    }

    /// <summary>A title label that reveals its text, with the sound that goes with it.</summary>
    static LogoSystem Title(string name, string text)
    {
        GameObject title = Make(name);
        title.AddComponent<AudioSource>();
        LogoSystem logo = title.AddComponent<LogoSystem>();
        logo.Label = title.AddComponent<UILabel>();
        logo.Text = text;
        return logo;
    }

    /// <summary>A panel that starts transparent.</summary>
    static GameObject Hidden(string name, Transform parent)
    {
        TweenAlpha alpha = Make(name, parent).AddComponent<TweenAlpha>();
        alpha.value = 0;
        // Disabled so that Update does not move the value; TweenAlpha.Begin turns it back on and
        // fades from this 0.
        alpha.enabled = false;
        return alpha.gameObject;
    }

    /// <summary>A scroll of the sensitivity steps, its children named 1 to 7.</summary>
    static UICenterOnChild Scroll(string name, Transform parent)
    {
        GameObject scroll = Make(name, parent);
        for (int step = 1; step <= 7; step++)
            Make(step.ToString(), scroll.transform, new Vector3(0, -40 * step, 0));
        return scroll.AddComponent<UICenterOnChild>();
    }
}
