// The host's part for the game's scenes: when SceneManager raises sceneLoaded, builds that scene's
// objects as its scene file would, with every Inspector field filled.
using System;
using System.Linq;
using System.Reflection;
using NiobiumStudios;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnitySampleAssets.ImageEffects;

/// <summary>
/// Register must run before the first LoadScene, because Build is reached only through sceneLoaded;
/// a scene loaded earlier gets none of its objects.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Each call adds another handler, so calling Register twice builds every scene twice.
    /// </summary>
    public static void Register() => SceneManager.sceneLoaded += (scene, mode) => Build(scene.name);

    static void Build(string name)
    {
        // Names match case-sensitively, and a name not listed builds nothing, so that scene prints
        // only its name. "Outside" to "Outside5" share one layout, and "Battle", "1" and "3" share
        // Battle, which branches on the name.
        switch (name)
        {
            case "Menu": Menu(); break;
            case "Outside": case "Outside2": case "Outside3": case "Outside4": case "Outside5": Outside(); break;
            case "Tutorial": Tutorial(); break;
            case "Battle": case "1": case "3": Battle(name); break;
            case "Movie": Movie(); break;
            case "Map Generator": MapGenerator(); break;
            case "Multicraft": Multicraft(); break;
        }
    }

    /// <summary>
    /// A null parent leaves the object at the root. An object made inactive stays so until a script
    /// or the show command activates it, which keeps its labels out of the printed screen until
    /// then.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Returns the component, so callers reach the new object through its gameObject.
    /// </summary>
    static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component, new() =>
        Make(name, parent, active).AddComponent<T>();

    static Transform Canvas() => Add<Canvas>("Canvas").transform;

    static GameObject Prefab(string name) => Host.Prefab(Make(name));

    /// <summary>
    /// The text is set at once because Screen skips empty texts; a label with no text never prints.
    /// </summary>
    static Text Label(string name, Transform parent, string text, bool active = true)
    {
        var label = Add<Text>(name, parent, active);
        label.text = text;
        return label;
    }

    /// <summary>Fills each empty Inspector field of an engine type with a fresh object named after the field.</summary>
    static T Fill<T>(T script, Transform parent) where T : Component
    {
        // Without DeclaredOnly these flags also return public fields inherited from base classes,
        // so BattleUI gets its inherited portrait fields filled. Private fields of a base class
        // are not returned.
        foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
        {
            // This follows the Inspector's rule: a field counts if it is public or marked
            // SerializeField, and not marked HideInInspector.
            bool inspector = (field.IsPublic || field.IsDefined(typeof(SerializeField))) && !field.IsDefined(typeof(HideInInspector));
            // Only null fields are replaced, so the scene methods assign their fields first and
            // call Fill afterwards. Value types are never null and are left as they are. A null
            // string goes to Fresh, which returns null, so it stays null.
            if (inspector && field.GetValue(script) == null) field.SetValue(script, Fresh(field.FieldType, field.Name, parent));
        }
        return script;
    }

    static object Fresh(Type type, string name, Transform parent)
    {
        // Each AudioClip array gets exactly two clips named after the field, so voices holds
        // "voices1" and "voices2".
        if (type.IsArray && type.GetElementType() == typeof(AudioClip))
            return new[] { new AudioClip { name = name + "1" }, new AudioClip { name = name + "2" } };
        // A type outside the UnityEngine namespaces, such as string or Barscript (declared with no
        // namespace), gives null, so such fields must be set by hand. The prefix also matches
        // UnityEngine.UI.
        if (type.Namespace == null || !type.Namespace.StartsWith("UnityEngine")) return null;
        if (type == typeof(GameObject)) return Make(name, parent);
        if (type == typeof(Transform)) return Make(name, parent).transform;
        // Any other engine type is built with its parameterless constructor and named after the
        // field if it is an engine object; otherwise the field stays null.
        if (!typeof(Component).IsAssignableFrom(type)) return Activator.CreateInstance(type) is UnityEngine.Object asset ? Named(asset, name) : null;
        // Each component field gets its own object under parent, named after the field.
        var go = Make(name, parent);
        if (type == typeof(Button)) go.AddComponent<Image>();
        return go.AddComponent(type);
    }

    static UnityEngine.Object Named(UnityEngine.Object asset, string name)
    {
        asset.name = name;
        return asset;
    }

    static GameObject MainCamera(Transform parent = null)
    {
        var cam = Add<Camera>("Main Camera", parent).gameObject;
        // The tag is what a lookup of the main camera by tag finds.
        cam.tag = "MainCamera";
        return cam;
    }

    static UltimateJoystick Joystick(Transform parent, bool active = true)
    {
        // Program.Walk looks the stick up by this joystickName "Movement". The knob is parented
        // under the base, so its anchoredPosition is measured from the base.
        var stick = Add<UltimateJoystick>("Movement", parent, active);
        stick.joystickName = "Movement";
        stick.joystickBase = (RectTransform)Make("JoystickBase", stick.transform).transform;
        stick.joystick = (RectTransform)Make("Joystick", stick.joystickBase).transform;
        return stick;
    }

    /// <summary>
    /// The player is placed at y 1 and its collider is 2 high, so its bottom rests at y 0, the top
    /// of the 1-high ground centred at y -0.5.
    /// </summary>
    static GameObject Player(Vector3 position, bool active = true)
    {
        var player = Make("Player", null, active);
        player.tag = "Player";
        player.transform.position = position;
        player.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);
        player.AddComponent<Rigidbody>();
        // The Animator is added here so that scenes can hand it to FirstPersonController.anim.
        player.AddComponent<Animator>();
        // The camera is a child, so it moves with the player.
        MainCamera(player.transform);
        return player;
    }

    static BoxCollider Box(GameObject go, Vector3 position, Vector3 size, bool trigger)
    {
        // The position is world space; Box works on any object, and trigger is false only for
        // solid ground.
        go.transform.position = position;
        var box = go.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
        return box;
    }

    static Transform Spot(string name, Vector3 position)
    {
        var spot = Make(name).transform;
        spot.position = position;
        return spot;
    }

    static void Door(string name, Vector3 position, Transform destination, Transform returnSpot)
    {
        var door = Add<MovePlayer>(name);
        // The trigger is 2 wide and 1 deep, so a door at z 5 covers z 4.5 to 5.5.
        Box(door.gameObject, position, new Vector3(2, 2, 1), true);
        door.Destination = destination;
        door.ReturnDestination = returnSpot;
    }

    static void Menu()
    {
        var canvas = Canvas();
        var cam = MainCamera();
        var menu = Make("MenuManager", canvas);
        var manager = menu.AddComponent<MenuManager>();
        Fill(menu.AddComponent<MenuLanguage>(), canvas);
        manager.colorSpeed = 5;
        // LoadingScreen is made at the root rather than under the canvas that destroyables lists.
        manager.LoadingScreen = Make("LoadingScreen", null, false);
        manager.MultiplayerScreen = Make("MultiplayerScreen", canvas, false);
        manager.Coins = Make("Coins", canvas, false);
        manager.TutorialNotif = Make("TutorialNotif", canvas, false);
        manager.ThirdEpPanel = Make("ThirdEpPanel", canvas, false);
        Add<Text>("Message", manager.ThirdEpPanel.transform);
        // Fill runs after the screens are assigned, so those screens are kept.
        Fill(manager, canvas);
        Make("NoAds", canvas);

        var loading = manager.LoadingScreen.AddComponent<LoadingScreen>();
        loading.destroyables = new[] { canvas.gameObject, cam };
        loading.LoadPanel = Make("LoadPanel", loading.transform);
        loading.txt = Add<Text>("txt", loading.LoadPanel.transform);
        loading.circleBar = Add<Image>("circleBar", loading.LoadPanel.transform);
        Fill(loading, loading.transform);

        var rewards = Add<DailyRewards>("DailyRewards");
        // There are 20 days. Days 1 to 13 give 10 × day, so day 13 gives 130; days 14 to 20 give 5
        // each.
        rewards.rewards = Enumerable.Range(1, 20).Select(day => new Reward { reward = day < 14 ? 10 * day : 5 }).ToList();
    }

    static void Outside()
    {
        var canvas = Canvas();
        // Fill must come first: the next lines use GuiderText, computerScreen and the evolve
        // buttons, which are null until Fill creates them.
        var ui = Fill(canvas.gameObject.AddComponent<UIHolder>(), canvas);
        ui.GuiderText.gameObject.SetActive(false);
        ui.computerScreen.SetActive(false);
        Label("Computer", ui.computerScreen.transform, "Computer");
        ui.marketScreen.SetActive(false);
        ui.evoPanel.SetActive(false);
        foreach (var button in new[] { ui.evolveBttn1, ui.evolveBttn2, ui.evolveBttn3, ui.evolveBttn4, ui.evolveBttn5, ui.evolveBttn6 })
            button.interactable = false;
        var holder = canvas.gameObject.AddComponent<CanvasHolder>();
        holder.RepelStatus = Make("RepelStatus", canvas, false);
        holder.RepelStatus.AddComponent<Animator>();
        holder.BikeScreen = Make("BikeScreen", canvas, false);
        Fill(holder, canvas);
        var stick = Joystick(canvas);

        var player = Player(new Vector3(0, 1, 0));
        var story = player.AddComponent<Player_Story>();
        story.UJ = stick;
        story.FP = player.AddComponent<FirstPersonController>();
        story.FP.anim = player.GetComponent<Animator>();
        // A box 200 × 1 × 200 centred at y -0.5 puts the ground's top at y 0.
        Box(Make("Ground"), new Vector3(0, -0.5f, 0), new Vector3(200, 1, 200), false);

        var go = Make("Manager");
        var manager = go.AddComponent<Manager>();
        manager.canvas = canvas;
        manager.LJoystick = stick.gameObject;
        manager.CenterGO = Label("Center", canvas, "Center", false).gameObject;
        manager.MartGO = Label("Mart", canvas, "Mart", false).gameObject;
        manager.BadgeWinnerPref = Prefab("BadgeWinner");
        // The Manager and its two siblings are filled only after their hand-set fields are in
        // place.
        Fill(manager, go.transform);
        Fill(go.AddComponent<Audio_Story>(), go.transform);
        Fill(go.AddComponent<PanelSync>(), canvas);

        // Each return spot lies outside its door's box: CenterReturn at z -5 against a box
        // spanning z 4.5 to 5.5, and MartReturn at x 27 against x 29 to 31.
        Door("CenterDoor", new Vector3(0, 1, 5), Spot("CenterSpot", new Vector3(50, 1, 0)), Spot("CenterReturn", new Vector3(0, 1, -5)));
        Door("MartDoor", new Vector3(30, 1, 0), Spot("MartSpot", new Vector3(80, 1, 0)), Spot("MartReturn", new Vector3(27, 1, 0)));
        var cave = Add<CaveTrigger>("CaveTrigger");
        Box(cave.gameObject, new Vector3(-30, 1, 0), new Vector3(2, 2, 2), true);
        // CaveExit and the transport spot share (0, 1, 3), which lies just south of the Center
        // door's box.
        cave.GoToSpot = Spot("CaveExit", new Vector3(0, 1, 3));
        var transport = Add<InstantTransport>("InstantTransport");
        Box(transport.gameObject, new Vector3(0, 1, -30), new Vector3(2, 2, 2), true);
        transport.spot = new Vector3(0, 1, 3);

        var fog = Add<FogTrigger>("FogTrigger");
        Box(fog.gameObject, new Vector3(30, 1, -30), new Vector3(4, 2, 4), true);
        // Program prints this colour and density once the trigger has set the fog.
        fog.fogColor = new Color(0.5f, 0.5f, 0.5f, 1);
        fog.density = 0.3f;
        Box(Make("MtMoonTrigger"), new Vector3(-30, 1, -30), new Vector3(4, 2, 4), true).gameObject.AddComponent<MtMoonTrigger>();
        var gary = Add<Trainer>("Gary");
        gary.Name = "Gary";
        gary.SaltyPhrase = "Smell ya later!";
        // Gary sits at the origin, so the child's world position matches the position given.
        Box(Make("LoseTrigger", gary.transform), new Vector3(30, 1, 30), new Vector3(4, 2, 4), true).gameObject.AddComponent<LoseTrigger>();

        var panel = Make("SwitchPanel", canvas, false);
        panel.AddComponent<Animator>();
        Fill(panel.AddComponent<SwitchPanel>(), panel.transform);

        // Fill must run before the loop, which hands each biome object it created to Host.Prefab;
        // a null parent puts them at the root.
        var biomes = Fill(Add<Biomes>("Biomes"), null);
        foreach (var prefab in new[] { biomes.Grass, biomes.Cave, biomes.Mountain, biomes.Misty, biomes.Brock, biomes.Water, biomes.Craft })
            Host.Prefab(prefab);
    }

    static void Tutorial()
    {
        var canvas = Canvas();
        var intro = Add<NewAnim>("NewAnim", canvas);
        intro.gameObject.AddComponent<Animator>().enabled = false;
        intro.player = Player(new Vector3(0, 1, 0), false);
        intro.player.AddComponent<TutorialPlayer>();
        intro.player.AddComponent<FirstPersonController>().anim = intro.player.GetComponent<Animator>();
        intro.player.AddComponent<RotateCamera>().enabled = false;
        Box(Make("Ground"), new Vector3(0, -0.5f, 0), new Vector3(200, 1, 200), false);
        intro.joystick = Joystick(canvas, false).gameObject;
        intro.bellsprout = Make("Bellsprout", null, false);
        intro.bellsprout.transform.position = new Vector3(0, 1, 4);
        // The walk route after the ball throw: the player then faces 60 degrees left of its start.
        intro.oak = Make("Professor", null, false);
        // The 3 × 3 box spans x -8.5 to -5.5 and z 2.5 to 5.5, west of Bellsprout at (0, 1, 4).
        Box(intro.oak, new Vector3(-7, 1, 4), new Vector3(3, 2, 3), true);
        Make("Arrow", Add<Animator>("Oak", intro.oak.transform).transform);
        intro.saving = Label("saving", canvas, "Saving...", false);
        intro.birds_ = Add<AudioSource>("birds", null, false);
        Fill(intro, canvas);
        // These are deactivated after Fill, which is what creates them.
        foreach (var later in new[] { intro.two, intro.three, intro.four, intro.tpad, intro.pixlballBttn, intro.uione, intro.uitwo, intro.uithree,
            intro.ball1, intro.ball2, intro.ball3, intro.uisqui, intro.uichar, intro.uibul, intro.extrapkm })
            later.SetActive(false);
    }

    static void Battle(string name)
    {
        Add<Camera>("Camera");
        var canvas = Canvas();
        Fill(canvas.gameObject.AddComponent<BattleUI>(), canvas);
        var own = Add<Pokemon>("Pokemon");
        own.Level = 5;
        var enemy = Add<EnemyPokemon>("EnemyPokemon");
        enemy.Level = 4;
        var stat = new Stat { currentVal = 18, maxVal = 20, currentVal_e = 12, maxVal_e = 19 };
        var controller = Make("BattleController");
        // The scene name picks the controller: "Battle" gets BattleMoveList plus a BattlePlayer
        // holding the own creature, "1" gets One, and "3" gets Three with MoveList. Each gets the
        // one Stat object (18 of 20 own, 12 of 19 enemy).
        if (name == "Battle")
        {
            var moves = controller.AddComponent<BattleMoveList>();
            moves.Stat_ = stat;
            moves.CurrentEnemyPokemonClass = enemy;
            controller.AddComponent<BattlePlayer>().currentPokemonClass = own;
        }
        else if (name == "1")
        {
            var one = controller.AddComponent<One>();
            one.Stat_ = stat;
            one.currentPokemonClass = own;
            one.CurrentEnemyPokemonClass = enemy;
        }
        else
        {
            controller.AddComponent<Three>();
            var moves = controller.AddComponent<MoveList>();
            moves.Stat_ = stat;
            moves.currentPokemonClass = own;
            moves.CurrentEnemyPokemonClass = enemy;
        }
        foreach (var side in new[] { own.transform, enemy.transform })
        {
            // Each side gets its own HealthBar canvas as a child.
            var bar = Add<Canvas>("HealthBar", side).gameObject;
            Fill(bar.AddComponent<HealthBar>(), bar.transform);
        }
        Make("XPBar", own.transform);
        Add<JustDowner>("Downer", canvas).anim = Add<Animator>("DownerAnimation", canvas);
        var counter = Add<BattleUpdater>("BattleUpdater", canvas);
        counter.currency = "Gold";
        Fill(counter, canvas);
    }

    static void Movie()
    {
        var canvas = Canvas();
        var movie = Add<Movie1>("Movie", canvas);
        movie.gameObject.AddComponent<Animator>();
        movie.canvas = canvas;
        movie.gb = Make("gb", null, false);
        movie.OnixHealth = Add<CurrentHealth>("Onix", movie.gb.transform);
        // BodyDamage lowers health 100, 70, 40, 10, 0 and clamps at 0, so the fourth hit empties
        // the bar.
        movie.OnixHealth.health = 100;
        movie.OnixHealth.damage = 30;
        movie.OnixHealth.bar = Add<Barscript>("OnixBar", movie.gb.transform);
        // Barscript.Fill reads the Image on its own object, so each bar needs one beside it.
        movie.OnixHealth.bar.gameObject.AddComponent<Image>();
        movie.bar = Add<Barscript>("bar", canvas);
        movie.bar.gameObject.AddComponent<Image>();
        var badge = Make("BadgeWinner");
        badge.AddComponent<Animator>();
        Add<Text>("Text", badge.transform);
        Add<Image>("Image", badge.transform);
        // The badge built here is both handed to Host.Prefab and kept as BadgeWinnerPref.
        Host.Prefab(badge);
        movie.Badge1 = Add<Image>("Badge1", Add<Animator>("Badges", canvas).transform);
        movie.endTxt = Label("endTxt", canvas, "The End", false).gameObject;
        movie.endTxt2 = Label("endTxt2", canvas, "Craft Monster", false).gameObject;
        movie.BadgeWinnerPref = badge;
        Fill(movie, canvas);
        // txt2 is a component, so its object is the one deactivated.
        foreach (var later in new[] { movie.c, movie.myhb, movie.enemyhb, movie.articuno, movie.txt2.gameObject }) later.SetActive(false);
    }

    static void MapGenerator()
    {
        var canvas = Canvas();
        var panel = Add<lol>("DebugPanel", canvas);
        var cube = Make("Cube");
        Label("Label", cube.transform, "Cube");
        panel.cube = Host.Prefab(cube);
        Fill(panel, canvas);
        // The Bloom effect starts disabled.
        MainCamera().AddComponent<Bloom>().enabled = false;
    }

    static void Multicraft()
    {
        var canvas = Canvas();
        Fill(canvas.gameObject.AddComponent<BattleUI>(), canvas);
        var local = Add<BattlePlayer>("BattlePlayer");
        local.gameObject.AddComponent<PhotonView>();
        // This uses the same PlayerPrefs keys Player_Story reads; an unset key gives an empty
        // string.
        foreach (var slot in Enumerable.Range(1, 6))
            typeof(BattlePlayer).GetField("Slot" + slot).SetValue(local, PlayerPrefs.GetString("Slot" + slot));
        var remote = Add<BattlePlayer>("RemotePlayer");
        // Only the remote view gets an owner, and its team is Onix in Slot1, with the other slots
        // left empty.
        remote.gameObject.AddComponent<PhotonView>().owner = new PhotonPlayer();
        remote.Slot1 = "Onix";

        var panel = Make("SwitchPanel", canvas, false);
        panel.AddComponent<Animator>();
        // This is the same inactive SwitchPanel with an Animator that Outside builds.
        Fill(panel.AddComponent<SwitchPanel>(), panel.transform);
    }
}
