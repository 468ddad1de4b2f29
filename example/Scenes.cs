// The engine's part of the start: builds the objects of each scene that the game's scripts load,
// as the editor would have laid them out, with blank sprites and clips named after their fields.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects when Host loads it. Register gives Host one builder per name.
/// Host.ApplyLoad destroys the objects that are not kept, runs the builder with loading set, and
/// only afterwards sends Awake and OnEnable, so every field a builder assigns is in place before
/// any script's Awake. Small helpers make named, parented objects with components, and the builders
/// then wire fields and button listeners. Host.Prefab objects stay out of the scene until they are
/// instantiated; Host then copies them and points their internal references at the copy. The static
/// wheel hands Level1's steering wheel to Program, which injects the first touch into it.
/// </summary>
public static class Scenes
{
    // The steering wheel of Level1, whose pointer-down calls Steering.Inject.
    public static Steering wheel;

    /// <summary>
    /// Must run before the first Host.LoadScene, since ApplyLoad looks the scene name up in Host's
    /// table. Calling it again replaces the builders but keeps each name's first place in
    /// Host.sceneOrder, where Home comes first.
    /// </summary>
    public static void Register()
    {
        Host.AddScene("Home", Home);
        Host.AddScene("LevelSelection", LevelSelection);
        Host.AddScene("CarStore", CarStore);
        Host.AddScene("Level1", Level1);
    }

    /// <summary>
    /// Parents with worldPositionStays false and then sets localPosition, so x and y are offsets
    /// from the parent, or world coordinates for a root. For example, Obj("Exhaust", player,
    /// "Untagged", 0, -1.5f) sits 1.5 below the player's origin and moves with it.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged", float x = 0, float y = 0)
    {
        GameObject g = new GameObject(name) { tag = tag };
        if (parent != null) g.transform.SetParent(parent.transform, false);
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    static T Add<T>(GameObject g) where T : Component, new() { return g.AddComponent<T>(); }

    /// <summary>
    /// The Text lives on its own new object, and the tag goes on that object, not on the parent. A
    /// text left empty is skipped by Program.Show, which lists only non-empty texts.
    /// </summary>
    static Text Txt(string name, GameObject parent = null, string text = "", string tag = "Untagged")
    {
        Text t = Add<Text>(Obj(name, parent, tag));
        t.text = text;
        return t;
    }

    /// <summary>
    /// Canvases start disabled unless asked, so a screen stays hidden until a script enables it,
    /// and Program.Show lists only enabled canvases. Each canvas is a root object.
    /// </summary>
    static GameObject Cv(string name, bool enabled = false)
    {
        GameObject g = Obj(name);
        Add<Canvas>(g).enabled = enabled;
        return g;
    }

    /// <summary>
    /// Listeners are added in argument order and run in that order on a click, so HardButton calls
    /// SelectHard, then PlayFast, then the change to LevelSelection. A null parent makes the button
    /// a root object.
    /// </summary>
    static Button Btn(string name, GameObject parent, params UnityAction[] calls)
    {
        Button b = Add<Button>(Obj(name, parent));
        foreach (UnityAction c in calls) b.onClick.AddListener(c);
        return b;
    }

    /// <summary>
    /// The clip is named after the object; Level1 also passes the name as the tag, so CopSound is
    /// both the object's name and its tag.
    /// </summary>
    static AudioSource Snd(string name, string tag = "Untagged")
    {
        AudioSource s = Add<AudioSource>(Obj(name, null, tag));
        s.clip = new AudioClip(name);
        return s;
    }

    /// <summary>
    /// The constant force points along the object's local up. Each frame, Host's physics step
    /// rotates it by the object's rotation and adds force times delta time to the velocity, with
    /// mass 1 and no drag, so a force of 700 adds 14 units a second per 0.02 s frame. The
    /// Rigidbody2D is added last and returned for callers that keep the body.
    /// </summary>
    static Rigidbody2D Body(GameObject g, float force, float radius, bool trigger = false)
    {
        Add<ConstantForce2D>(g).relativeForce = new Vector2(0, force);
        CircleCollider2D c = Add<CircleCollider2D>(g);
        c.radius = radius;
        c.isTrigger = trigger;
        return Add<Rigidbody2D>(g);
    }

    /// <summary>
    /// Homing passes its life here, and the chest gets 12.
    /// </summary>
    static void TimeOut(GameObject g, float time) { Add<TimeOut>(g).time = time; }

    // A homing prefab: a body pushed along its heading, a Handle child ahead of it, and a lifetime.
    static GameObject Homing(string name, string tag, float radius, float life, bool trigger = false)
    {
        // Host.Prefab keeps the object out of the scene, so its scripts get no callbacks and Find
        // does not see it until a script instantiates it.
        GameObject g = Host.Prefab(name);
        g.tag = tag;
        Body(g, 700, radius, trigger);
        // Handle must be the first child made, because each builder reads it back as
        // transform.GetChild(0); a child added before it would shift that index.
        Obj("Handle", g, "Untagged", 0, 1);
        TimeOut(g, life);
        return g;
    }

    /// <summary>
    /// Each scene with coins gets its own CoinManager, with a Coins text tagged CoinAvailable and a
    /// CoinBox animator tagged CoinContainer. Home gets its CoinManager through Garage.
    /// </summary>
    static void Coins()
    {
        GameObject g = Obj("CoinManager");
        Add<CoinManager>(g);
        Txt("Coins", g, "", "CoinAvailable");
        Add<Animator>(Obj("CoinBox", g, "CoinContainer"));
    }

    /// <summary>
    /// Shared by Home and CarStore. A null close or askShow leaves that button out, and a null
    /// askClose falls back to the BuyCar's own Hide.
    /// </summary>
    static void Garage(GameObject canvas, UnityAction close, UnityAction askShow, UnityAction askClose)
    {
        Coins();
        GameObject details = Obj("Details", canvas);
        // The three texts of a single Details panel are handed to all fifteen holders, so
        // whichever car is selected writes into the same CarName, CarSpeed and CarControl.
        Text carName = Txt("CarName", details), carSpeed = Txt("CarSpeed", details), carControl = Txt("CarControl", details);
        CarManager manager = Add<CarManager>(canvas);
        manager.holder = new CarHolder[15];
        // Holder i sits at manager.holder[i] with index i, and its Cost text shows i times 150, so
        // Car0 shows 0 and Car14 shows 2100.
        for (int i = 0; i < 15; i++)
        {
            GameObject car = Obj("Car" + i, canvas);
            Add<Image>(Obj("Picture", car)).sprite = new Sprite("car" + i);
            Txt("Cost", Obj("Price", car), (i * 150).ToString());
            CarHolder h = manager.holder[i] = Add<CarHolder>(car);
            h.index = i;
            h.selection = Obj("Selected", car);
            // Every Selected marker starts inactive, so no car looks chosen until a script
            // activates one.
            h.selection.SetActive(false);
            h.lock1 = Obj("Lock", car);
            h.carName = carName;
            h.carSpeed = carSpeed;
            h.carControl = carControl;
            // The car object itself is the button, and it calls its own holder's select1.
            Add<Button>(car).onClick.AddListener(h.select1);
        }
        // AskPurchase is a separate root canvas, disabled by default, holding the BuyCar script
        // and its AskCost text.
        GameObject ask = Cv("AskPurchase");
        BuyCar buy = Add<BuyCar>(ask);
        buy.Cost = Txt("AskCost", ask);
        Btn("BuyButton", ask, buy.Buy);
        Btn("AskClose", ask, askClose ?? buy.Hide);
        if (close != null) Btn("CloseCars", canvas, close);
        if (askShow != null) Btn("AskShow", canvas, askShow);
    }

    /// <summary>
    /// All menu scripts sit on one Menu object, and the root buttons and hidden canvases call their
    /// methods. Every canvas made here starts disabled, so Program.Show lists none until a script
    /// enables one.
    /// </summary>
    static void Home()
    {
        // On a scene load, Host spares only objects whose root is marked keep; nothing in this
        // builder sets that mark directly.
        GameObject music = Obj("Music");
        Add<AudioSource>(music).clip = new AudioClip("music");
        Add<DoNotDestroy>(music);
        Add<NeverSleep>(Obj("NeverSleep"));
        GameObject sounds = Obj("Sounds");
        Add<AudioSource>(sounds);
        Sounds so = Add<Sounds>(sounds);
        so.start = new AudioClip("start");
        so.pause = new AudioClip("pause");

        GameObject menu = Obj("Menu");
        ChangeLevel cl = Add<ChangeLevel>(menu);
        ShareApp share = Add<ShareApp>(menu);
        share.subject = "Save the cat from the dogs!";
        EndLess endless = Add<EndLess>(menu);
        MusicManager mm = Add<MusicManager>(menu);
        mm.on = new Sprite("on");
        mm.off = new Sprite("off");
        SoundManager sm = Add<SoundManager>(menu);
        // The sound button reuses the music button's on and off sprite objects rather than having
        // its own.
        sm.on = mm.on;
        sm.off = mm.off;
        SettingScript set = Add<SettingScript>(menu);
        ChangeButtonSprite cbs = Add<ChangeButtonSprite>(menu);
        cbs.sp11 = new Sprite("sp11");
        cbs.sp12 = new Sprite("sp12");
        cbs.sp21 = new Sprite("sp21");
        cbs.sp22 = new Sprite("sp22");
        cbs.EasyBG = new Sprite("EasyBG");
        cbs.HardBG = new Sprite("HardBG");

        // Btn returns the Button, so .gameObject reaches the object that receives more components,
        // here an Animator on the play button.
        Add<Animator>(Btn("PlayButton", null, cl.BUTTON_PLAY).gameObject);
        Btn("HelpButton", null, cl.BUTTON_HELP);
        Btn("QuitButton", null, cl.BUTTON_QUIT);
        Btn("RateButton", null, cl.ShowRate);
        Btn("ShareButton", null, share.shareText);
        Btn("CarsButton", null, cl.BUTTON_CAR_SELECTION);
        Btn("StoreButton", null, () => cl.BUTTON_ACTION_GOTO_PAGE("CarStore"));
        // The Image is on the button's own object, so the script changes the sprite of the very
        // button it listens on.
        mm.music = Add<Image>(Btn("MusicButton", null, mm.FlipSound).gameObject);
        sm.music = Add<Image>(Btn("SoundButton", null, sm.FlipSound).gameObject);
        Btn("SettingsButton", null, set.SettingOnOff);
        Add<Animator>(Obj("SetImg"));
        Add<Animator>(Obj("SetCircle"));

        GameObject quit = Cv("QuitCanvas");
        Btn("QuitYes", quit, cl.BUTTON_QUIT_YES);
        Btn("QuitNo", quit, cl.BUTTON_QUIT_NO);
        // HelpCanvas is made inline, and only its close button is placed on it.
        Btn("HelpClose", Cv("HelpCanvas"), cl.BUTTON_HELP_CLOSE);
        GameObject mode = Cv("ModeCanvas");
        // EasyButton runs cbs.SelectEasy before share.Play. Its Image sits on the button object,
        // as HardButton's does.
        Add<Image>(Btn("EasyButton", mode, cbs.SelectEasy, share.Play).gameObject);
        Add<Image>(Btn("HardButton", mode, cbs.SelectHard, share.PlayFast, () => cl.BUTTON_ACTION_GOTO_PAGE("LevelSelection")).gameObject);
        Btn("EndlessButton", mode, endless.InfiniteLevel);
        Btn("ModeClose", mode, cl.BUTTON_MODE_CLOSE);
        Add<Image>(Obj("CarBG", mode));
        GameObject rate = Cv("RateCanvas");
        Btn("RateNow", rate, share.Rate);
        Btn("RateLater", rate, cl.CloseRate);
        GameObject insufficient = Cv("InsufficientCanvas");
        Btn("InsufficientClose", insufficient, cl.BUTTON_Insufficient_Close);
        // No script is involved: the lambda captures the InsufficientCanvas object and enables its
        // Canvas directly.
        Btn("NotEnough", null, () => insufficient.GetComponent<Canvas>().enabled = true);
        // The garage lives inside Home on a hidden canvas. ChangeLevel's methods close the garage
        // and show and close the purchase prompt.
        Garage(Cv("CarSelectionCanvas"), cl.BUTTON_CLOSE_CARSELECTION, cl.BUTTON_ASK_SHOW, cl.BUTTON_ASK_CLOSE);

        GameObject tap = Obj("TapSound");
        Add<AudioSource>(tap);
        Add<SoundNew>(tap).Tap = new AudioClip("tap");
    }

    static void CarStore()
    {
        // Here the garage canvas starts enabled, so it shows at once. There are no close or
        // ask-show buttons, and AskClose hides the prompt through BuyCar.Hide.
        Garage(Cv("CarSelectionCanvas", true), null, null, null);
        Add<BackPress2>(Obj("BackPress2"));
    }

    static void LevelSelection()
    {
        Coins();
        StartLevel start = Add<StartLevel>(Obj("StartLevel"));
        BackPress back = Add<BackPress>(Obj("BackPress"));
        Back home = Add<Back>(Obj("Back"));
        GameObject mode = Cv("ModeCanvas");
        Open open = Add<Open>(Obj("Open"));
        open.mode = mode.GetComponent<Canvas>();
        Btn("ModeButton", null, open.Show);
        Btn("CloseMode", mode, back.CLOSE_MODE);
        Btn("BackButton", null, back.NUMBER);
        // HomeButton goes through StartLevel and GarageButton through Back, each given a scene
        // name.
        Btn("HomeButton", null, () => start.BUTTON_ACTIONGOTOPAGE("Home"));
        Btn("GarageButton", null, () => home.BUTTON_ACTION_GOTOPAGE("CarStore"));
        // World w+1 gets need[w] and price[w], stored in need and coins: World1 gets 0 and 0,
        // World2 gets 15 and 500, and World3 gets 30 and 1000.
        int[] need = { 0, 15, 30 }, price = { 0, 500, 1000 };
        for (int w = 0; w < 3; w++)
        {
            MapManager m = Add<MapManager>(Obj("World" + (w + 1)));
            m.world = w;
            m.need = need[w];
            m.coins = price[w];
            // Each world object is itself a button that calls its own MapManager.Select.
            Add<Button>(m.gameObject).onClick.AddListener(m.Select);
        }
        LevelManager first = null;
        // Twenty level buttons, numbered 1 to 20 by their Number text. Each has a Lock child and a
        // Button with no listener added here.
        for (int i = 1; i <= 20; i++)
        {
            GameObject b = Obj("LevelButton" + i);
            Txt("Number", b, i.ToString());
            Obj("Lock", b);
            Add<Button>(b);
            LevelManager lm = Add<LevelManager>(b);
            // first keeps the LevelManager of LevelButton1. The loop must run before the Endless
            // button below uses it.
            first = first ?? lm;
        }
        // EndlessButton sits on the disabled ModeCanvas and calls End_Level on level 1's manager.
        Btn("EndlessButton", mode, first.End_Level);
    }

    static void Level1()
    {
        // LoadCar sets the car's speed before AutoMove may raise it for hard mode. The cat's car keeps
        // its children in the order the scripts reach them (the cat is child 6).
        LoadCar loader = Add<LoadCar>(Obj("LoadCar"));
        GameObject player = Obj("PlayerObject");
        // The player's body has the same push as the homing prefabs, a radius of 1.5 and no
        // trigger, so its contacts send OnCollisionEnter2D unless the other collider is a trigger.
        Rigidbody2D body = Body(player, 700, 1.5f);
        GameObject[] cars = new GameObject[15];
        GameObject carsRoot = Obj("Cars", player);
        // Fifteen car models start inactive under Cars, and the same array goes to LoadCar further
        // down.
        for (int i = 0; i < 15; i++)
        {
            cars[i] = Obj("Car" + i, carsRoot);
            cars[i].SetActive(false);
        }
        GameObject shield = Obj("Shield", player);
        Add<CFX_AutoRotate>(shield).rotation = new Vector3(0, 0, 90);
        GameObject exhaust = Obj("Exhaust", player, "Untagged", 0, -1.5f);
        GameObject left = Obj("LeftFoot", player, "Untagged", -0.5f, -1), right = Obj("RightFoot", player, "Untagged", 0.5f, -1);
        GameObject danger = Obj("Danger", player);
        danger.SetActive(false);
        // Cars, Shield, Exhaust, LeftFoot, RightFoot and Danger are made before it, as children 0
        // to 5.
        GameObject cat = Obj("Cat1", player);
        Obj("Seat", cat);
        // The Player tag is on CatBody, a grandchild of PlayerObject, which itself stays Untagged.
        Add<Animation>(Obj("CatBody", cat, "Player"));
        AutoMove am = Add<AutoMove>(player);

        // Prefabs that the scripts instantiate.
        GameObject blast = Host.Prefab("Blast");
        // The blast root and its Fire child do not loop. Sparks keeps the looping default and is
        // given an effect duration of 1 instead.
        Add<ParticleSystem>(blast).loop = false;
        Add<CFX_AutoDestructShuriken>(blast);
        GameObject fire = Obj("Fire", blast);
        ParticleSystem ps = Add<ParticleSystem>(fire);
        ps.loop = false;
        ps.duration = 2;
        Add<CFX_Demo_RandomDir>(fire);
        Add<CFX_Demo_RandomDirectionTranslate>(fire).speed = 2;
        GameObject sparks = Obj("Sparks", blast);
        Add<ParticleSystem>(sparks);
        Add<CFX_AutoStopLoopedEffect>(sparks).effectDuration = 1;
        Add<CFX_Demo_Translate>(sparks).speed = 2;
        Add<LookAtCamera>(sparks);

        GameObject smoke = Host.Prefab("Smoke");
        Add<ParticleSystem>(smoke).loop = false;
        Add<CFX_AutoDestructShuriken>(smoke);
        // The Engine on the exhaust gets the smoke prefab, whose own particle system does not
        // loop.
        Add<Engine>(exhaust).smoke = smoke;

        // The chest and the shield pickup have trigger colliders but no Rigidbody2D. Host's
        // physics therefore reports their contacts only with bodies, such as the player or the
        // homing prefabs.
        GameObject chest = Host.Prefab("Chest");
        chest.tag = "TreasuryBox";
        Add<CircleCollider2D>(chest).isTrigger = true;
        TimeOut(chest, 12);
        GameObject shields = Host.Prefab("ShieldPickup");
        shields.tag = "Shield";
        Add<CircleCollider2D>(shields).isTrigger = true;
        TimeOut2 t2 = Add<TimeOut2>(shields);
        t2.time = 10;
        // The shield pickup keeps a reference to the chest prefab.
        t2.chestCartoon = chest;

        GameObject dog = Homing("Dog", "Cop", 1, 20);
        Missile missile = Add<Missile>(dog);
        // When a script instantiates the dog, Host remaps the body, transform, Handle and paw
        // fields to the copy's own parts, since they lie inside the prefab. The paw-print prefabs,
        // sprites and blast stay pointing at the originals.
        missile.missileBody = dog.GetComponent<Rigidbody2D>();
        missile.missile = dog.transform;
        missile.handle = dog.transform.GetChild(0);
        Add<Animation>(Obj("Body", dog));
        missile.left = Obj("LeftPaw", dog, "Untagged", -0.3f, -0.5f).transform;
        missile.right = Obj("RightPaw", dog, "Untagged", 0.3f, -0.5f).transform;
        GameObject arrow = Obj("Arrow", dog);
        Add<SpriteRenderer>(arrow);
        Add<Indecater>(arrow);
        missile.footleft = Host.Prefab("PawLeft");
        missile.footright = Host.Prefab("PawRight");
        Add<SpriteRenderer>(missile.footleft);
        Add<SpriteRenderer>(missile.footright);
        missile.sp1 = new Sprite("paw1");
        missile.sp2 = new Sprite("paw2");
        missile.blast1 = blast;
        Add<Barking>(dog);
        Add<Animator>(dog);
        Add<Pause2>(dog);

        // The bomb is smaller and shorter-lived than the dog, with a radius of 0.5 and a life of
        // 6.
        GameObject bomb = Homing("MissileBomb", "Missile2", 0.5f, 6);
        Missile2 m2 = Add<Missile2>(bomb);
        m2.missileBody = bomb.GetComponent<Rigidbody2D>();
        m2.handle = bomb.transform.GetChild(0);
        Obj("Flame", bomb);
        Obj("Body", bomb);
        ParticleSystem burst = Add<ParticleSystem>(Obj("Burst", bomb));
        // The chained assignment sets both loop and playOnAwake to false, so Burst stays still
        // until a script plays it.
        burst.loop = burst.playOnAwake = false;

        GameObject tanker = Homing("Tanker", "Tank1", 1.5f, 25);
        Tanker tk = Add<Tanker>(tanker);
        tk.missileBody = tanker.GetComponent<Rigidbody2D>();
        tk.handle = tanker.transform.GetChild(0);
        ParticleSystem dust = Add<ParticleSystem>(Obj("Dust", tanker));
        dust.loop = dust.playOnAwake = false;
        // The bomb prefab lies outside the tanker's hierarchy, so a copied Tanker still points at
        // the prefab.
        tk.MissileBomb = bomb;

        // The helicopter's missile is a trigger, so whatever it meets, Host sends OnTriggerEnter2D
        // to both sides instead of OnCollisionEnter2D.
        GameObject heliMissile = Homing("HeliMissile", "Missile2", 0.5f, 6, true);
        MissileFollow mf = Add<MissileFollow>(heliMissile);
        mf.missileBody = heliMissile.GetComponent<Rigidbody2D>();
        mf.handle = heliMissile.transform.GetChild(0);

        GameObject shot = Homing("Shot", "Untagged", 0.5f, 5, true);
        PlayerMissile pm = Add<PlayerMissile>(shot);
        // target is the player's transform, which lies outside the prefab, so every copied shot
        // keeps aiming at the same player. head, by contrast, is remapped to the copy's Handle.
        pm.target = player.transform;
        pm.head = shot.transform.GetChild(0);
        pm.a = new Vector3(0, 0, 3);

        GameObject heli = Homing("Helicopter", "Helicopter", 1.5f, 25);
        Helicopter hc = Add<Helicopter>(heli);
        hc.missileBody = heli.GetComponent<Rigidbody2D>();
        hc.handle = heli.transform.GetChild(0);
        hc.Missile = heliMissile;
        // The helicopter carries two prefabs: the Helicopter script holds its missile, and NearMe
        // holds the shot.
        Add<NearMe>(heli).shoot1 = shot;

        GameObject runner = Homing("Runner", "Cop2", 1, 20);
        Target1 tg = Add<Target1>(runner);
        tg.missileBody = runner.GetComponent<Rigidbody2D>();
        tg.handle = runner.transform.GetChild(0);
        Add<Break>(runner);

        // The world: camera, background sheet and wrapping decorations.
        GameObject cam = Obj("Main Camera", null, "MainCamera");
        // A z of -10 puts the camera 10 units off the z 0 plane on which Obj places every object.
        cam.transform.localPosition = new Vector3(0, 0, -10);
        // The MainCamera tag makes Camera.main return this camera and not the untagged
        // OrbitCamera. Its 270 by 480 render texture allocates 270 × 480 × 4 = 518,400 bytes.
        Add<Camera>(cam).targetTexture = new RenderTexture(270, 480, 24);
        Obj("View", cam);
        Add<Follow>(cam).target = player.transform;
        Add<SR_RenderCamera>(cam);
        GameObject sheet = Obj("Sheet");
        // Twenty-five tiles form a 5 by 5 grid, 40 apart and centred on the origin. i % 5 - 2
        // gives the column and i / 5 - 2 the row, so Tile0 is at (-80, -80), Tile7 at (0, -40) and
        // Tile24 at (80, 80).
        for (int i = 0; i < 25; i++) Add<SpriteRenderer>(Obj("Tile" + i, sheet, "Untagged", (i % 5 - 2) * 40, (i / 5 - 2) * 40));
        GameObject decorations = Obj("Decorations");
        for (int i = 0; i < 4; i++)
        {
            // The trees are root objects, not children of Decorations, placed at (i·30 − 45, i·50
            // − 75): from Tree0 at (-45, -75) up to Tree3 at (45, 75).
            GameObject tree = Obj("Tree" + i, null, "Untagged", i * 30 - 45, i * 50 - 75);
            Obj("Leaves", tree);
            Add<Trace>(tree);
        }
        Add<Spread>(decorations);
        // The fourth argument is x, so OrbitCamera sits at (10, 0). Its Camera is untagged and
        // never becomes Camera.main.
        GameObject orbit = Obj("OrbitCamera", null, "Untagged", 10);
        Add<Camera>(orbit);
        Add<CFX_Demo_RotateCamera>(orbit).rotationCenter = player.transform;

        // Sounds.
        foreach (string s in new[] { "DogSound1", "DogSound2", "DogSound3", "CatSound1", "CatSound2", "OwlSound1", "GameoverSound", "GamewinSound", "PauseSound" }) Snd(s);
        // The nine sounds above are untagged, while these five also carry their own name as their
        // tag.
        foreach (string s in new[] { "CopSound", "ChoperSound", "TreasurySound", "DimondSound", "BreakSound" }) Snd(s, s);
        Add<Animator>(Obj("FrameAnimation")).enabled = false;

        // The play screen.
        GameObject hud = Cv("HudCanvas", true);
        // Of Level1's canvases, only this HUD and StartingCanvas start enabled.
        Txt("LevelText", hud);
        Txt("Best", hud, "", "BestScore");
        Txt("Chests", hud, "", "CurrentScore");
        Add<Animator>(Obj("Achivement", hud, "Achivement"));
        Add<Animator>(Obj("Progress", hud, "Progress"));
        Txt("Collected", hud, "", "CoinCollected");
        am.Life = Txt("Life", hud);
        Add<Animator>(am.Life.gameObject);
        am.Timer = Txt("TimeCount", hud);
        am.playertimetext = Txt("PlayerTime", hud);
        am.copCounter = Txt("CopCounter", hud);
        // Coins adds its own CoinManager here as a root object, not under the HUD.
        Coins();

        GameObject over = Cv("GameOverCanvas");
        // am.score is the game-over Canvas component itself, so enabling it shows the whole panel
        // in Program.Show.
        am.score = over.GetComponent<Canvas>();
        am.TimeOver = Txt("TimeOver", over);
        am.TotalScore = Txt("TotalScore", over);
        am.HighScore = Txt("HighScore", over);
        am.destroyedCops = Txt("DestroyedCops", over);
        am.Pass = Obj("Pass", over);
        am.Coins = Obj("CoinsWon", am.Pass);
        Txt("CoinCount", am.Coins, "0");
        am.Faile = Obj("Faile", over);
        am.bestscore = Obj("BestScorePanel", am.Faile);
        am.dontdkip = Obj("DontSkip", am.Faile);
        // Pass, CoinsWon and Faile start inactive. BestScorePanel and DontSkip stay active
        // themselves but are hidden while Faile is, since Host treats a component as live only
        // when its object is active in the hierarchy.
        foreach (GameObject g in new[] { am.Pass, am.Coins, am.Faile }) g.SetActive(false);
        am.Anim = danger;
        am.shield = shield.transform;
        am.PlayerCar = body;
        am.shields = shields;
        am.chestCartoon = chest;
        am.blast1 = blast;
        // Cops lists the four enemy prefabs in a fixed order: dog, tanker, helicopter, runner.
        am.Cops = new[] { dog, tanker, heli, runner };
        // Level i+1 takes rows[rowOfLevel[i]]. Levels 1 to 3 get {0}, 4 to 6 get {0, 0, 3}, 7 and
        // 8 get {0, 1}, 9 to 14 get {0, 3, 2}, and 15 to 20 get {0, 1, 2, 3}. Levels that share a
        // row share one array, so a change to one level's Cars shows in the others.
        int[][] rows = { new[] { 0 }, new[] { 0, 0, 3 }, new[] { 0, 1 }, new[] { 0, 3, 2 }, new[] { 0, 1, 2, 3 } };
        int[] rowOfLevel = { 0, 0, 0, 1, 1, 1, 2, 2, 3, 3, 3, 3, 3, 3, 4, 4, 4, 4, 4, 4 };
        am.Levels = new AutoMove.Level[20];
        for (int i = 0; i < 20; i++) am.Levels[i] = new AutoMove.Level { Cars = rows[rowOfLevel[i]] };
        // Reflection fills the twenty fields bg1 to bg20. GetField without binding flags finds
        // only public fields, so AutoMove must declare each of them public; otherwise SetValue is
        // called on null and throws.
        for (int i = 1; i <= 20; i++) typeof(AutoMove).GetField("bg" + i).SetValue(am, new Sprite("bg" + i));

        Game game = Add<Game>(Obj("Game"));
        // The wheel sits at (200, 200) under the HUD, and the static wheel lets Program reach its
        // Steering.
        GameObject wheelObject = Obj("SteeringWheel", hud, "Untagged", 200, 200);
        Add<Image>(wheelObject);
        wheel = Add<Steering>(wheelObject);
        wheel.myCar = player.transform;
        Timer timer = Add<Timer>(Obj("Timer"));
        timer.timerText = Txt("Clock", hud);
        // The cars array built above reaches LoadCar only here. This is still before any Awake,
        // since Host holds Awake back until the whole builder has run.
        loader.cars = cars;
        ScoreManager score = Add<ScoreManager>(Obj("ScoreManager"));
        score.finalScore = Txt("FinalScore", over);
        score.countStar = Txt("CountStar", over);
        Add<CatSound>(Obj("CatVoice"));
        NextLevel next = Add<NextLevel>(Obj("NextLevel"));

        GameObject pauseCanvas = Cv("PauseCanvas"), quitCanvas = Cv("QuitCanvas"), helpCanvas = Cv("HelpCanvas");
        Escape escape = Add<Escape>(Obj("Escape"));
        Add<Quit>(Obj("Quit")).me = quitCanvas.GetComponent<Canvas>();
        Pause pause = Add<Pause>(Obj("Pause"));
        pause.me = pauseCanvas.GetComponent<Canvas>();
        // Game's pauseScreen is the same Canvas that the Pause script shows and hides.
        game.pauseScreen = pause.me;
        game.quitScreen = quitCanvas.GetComponent<Canvas>();
        Help help = Add<Help>(Obj("Help"));
        help.me = helpCanvas.GetComponent<Canvas>();
        help.img = Add<Image>(Obj("HelpPage", helpCanvas));
        help.imgs = new Image[3];
        help.control = new Sprite[3];
        help.on = new Sprite("dotOn");
        help.off = new Sprite("dotOff");
        for (int i = 0; i < 3; i++)
        {
            // A fresh copy on each pass is needed because a C# for-loop variable is shared by all
            // the lambdas; capturing i would make every page button call SetMe(3).
            int page = i;
            help.imgs[i] = Add<Image>(Btn("HelpPage" + (i + 1), helpCanvas, () => help.SetMe(page)).gameObject);
            help.control[i] = new Sprite("control" + (i + 1));
        }
        Btn("HelpClose", helpCanvas, help.Hide);

        // Each button pairs a canvas script with Game in this order: Pause.Show then Game.Pause,
        // Pause.Hide then Game.Resume, and Pause.Restart then Game.Restart.
        Btn("PauseButton", hud, pause.Show, game.Pause);
        Btn("MenuButton", hud, escape.BUTTON_PAUSE);
        Btn("MenuClose", pauseCanvas, escape.BUTTON_PAUSE_CLOSE);
        Btn("ResumeButton", pauseCanvas, pause.Hide, game.Resume);
        Btn("HomeButton", pauseCanvas, pause.Home);
        Btn("RestartButton", pauseCanvas, pause.Restart, game.Restart);
        Btn("HelpButton", pauseCanvas, help.Show);
        Btn("CancelExit", quitCanvas, game.BUTTON_CANCELEXIT);
        GetCoins life = Add<GetCoins>(Obj("GetLife", hud));
        // GetLife is a HUD object whose own Button triggers its LifeAnimation.
        Add<Button>(life.gameObject).onClick.AddListener(life.LifeAnimation);
        Btn("JumpButton", hud, Add<JumpCat>(Obj("JumpCat")).Jump);

        Btn("NextButton", am.Pass, next.Next_Level);
        // Skip and SaveMe both call SkipLevel. The three failure buttons are also kept in
        // AutoMove's fields.
        am.skip = Btn("SkipButton", am.Faile, next.SkipLevel).gameObject;
        am.saveme = Btn("SaveMe", am.Faile, next.SkipLevel).gameObject;
        am.playAgain = Btn("PlayAgain", am.Faile, pause.Restart).gameObject;
        Btn("LevelsButton", over, next.SET_BACKPRESS);
        GameObject skip = Cv("SkipLevelCanvas");
        Btn("SkipYes", skip, next.SkipNext);
        Btn("SkipNo", skip, () => next.BUTTON_ACTION_GOTOPAGE("LevelSelection"));
        // SaveMeCanvas, InsufficientCanvas and GameWonCanvas are made inline and hold only these
        // buttons.
        Btn("SaveYes", Cv("SaveMeCanvas"), next.SkipNext);
        Btn("InsufficientOk", Cv("InsufficientCanvas"), next.SET_BACKPRESS);
        Btn("WonHome", Cv("GameWonCanvas"), () => next.BUTTON_ACTION_GOTOPAGE("Home"));

        // The intro comes after the others, so that it waits behind what they start.
        GameObject starting = Cv("StartingCanvas", true);
        StartWait wait = Add<StartWait>(Obj("StartWait"));
        wait.description = Txt("Description", starting);
        Btn("CloseButton", starting, wait.CloseInstruction);

        // The footprints come after the intro, which disables them before their Start: they start
        // stepping when the intro closes.
        FootStep foot = Add<FootStep>(Obj("FootStep"));
        foot.footleft = Host.Prefab("FootLeft");
        foot.footright = Host.Prefab("FootRight");
        Add<SpriteRenderer>(foot.footleft);
        Add<SpriteRenderer>(foot.footright);
        // left and right are PlayerObject's LeftFoot and RightFoot children, half a unit to each
        // side of its origin and one unit below it.
        foot.left = left.transform;
        foot.right = right.transform;
        foot.sp1 = new Sprite("sp1");
        foot.sp4 = new Sprite("sp4");
    }
}
