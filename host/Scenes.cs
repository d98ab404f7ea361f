// The scenes, made in code in place of Unity's scene files: the objects that src/ reads, named
// after the fields that hold them or as src/ looks them up, with plain values and blank
// placeholder sprites and clips.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Host.Start hands BuildList to the player loop. Each entry pairs a scene name with the method
/// that builds that scene's objects, and every builder begins with Managers, so any scene can be
/// loaded first.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Index 4 must be the main game: LevelManager.Start relies on it.
    /// </summary>
    public static readonly (string name, Action build)[] BuildList =
    {
        ("00 Splash", Splash),
        ("01a Start", StartMenu),
        ("01b Options", Options),
        ("01c Shop", Shop),
        ("02 MainGame", MainGame),
        ("03a Lose", Results),
        ("03b Win", Results),
        ("04 Credits", Credits),
    };

    /// <summary>
    /// The breakable coins of each of the eight floors; floor k stands 10 k up.
    /// </summary>
    public static readonly int[] CoinsPerFloor = { 2, 2, 3, 3, 4, 4, 5, 5 };

    static GameObject Make(string name, float x = 0f, float y = 0f, GameObject parent = null)
    {
        // Every object is made at z 0, with the parent set before the position; having no parent
        // passes null to SetParent.
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent?.transform);
        go.transform.position = new Vector3(x, y, 0f);
        return go;
    }

    /// <summary>
    /// Returns the new component rather than the object; callers reach the object through its
    /// gameObject.
    /// </summary>
    static T Make<T>(string name, float x = 0f, float y = 0f, GameObject parent = null) where T : Component, new()
    {
        return Make(name, x, y, parent).AddComponent<T>();
    }

    /// <summary>
    /// Names count from 0: Numbered("paddle", 8) gives paddle 0 to paddle 7, and a count of 0 gives
    /// an empty array.
    /// </summary>
    static Sprite[] Numbered(string name, int count)
    {
        Sprite[] sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
        {
            sprites[i] = new Sprite(name + " " + i);
        }
        return sprites;
    }

    /// <summary>
    /// Gives every Text and Slider field of a behaviour an object of its own, named after the field.
    /// </summary>
    static void Fill(MonoBehaviour owner, float x, GameObject parent = null)
    {
        // The y drops by 0.5 before each use, so the first Text or Slider field sits at 9.0, the
        // next at 8.5, and so on. GetFields returns public fields only, so private ones are left
        // unset.
        float y = 9.5f;
        foreach (FieldInfo field in owner.GetType().GetFields())
        {
            if (field.FieldType == typeof(Text))
            {
                field.SetValue(owner, Make<Text>(field.Name, x, y -= 0.5f, parent));
            }
            else if (field.FieldType == typeof(Slider))
            {
                GameObject slider = Make(field.Name, x, y -= 0.5f, parent);
                slider.AddComponent<Image>();
                field.SetValue(owner, slider.AddComponent<Slider>());
            }
        }
    }

    /// <summary>
    /// The kept managers, in every scene so that any scene works when loaded first; later copies
    /// destroy themselves. GameController comes before UnlockablesScript, so that the save is loaded
    /// before unlock 16 is read.
    /// </summary>
    static LevelManager Managers()
    {
        GameObject game = Make("GameController");
        game.AddComponent<GameController>();
        game.AddComponent<UnlockablesScript>();
        Make<GamePadManager>("GamePadManager").noGamepad = true;
        GameObject music = Make("MusicPlayer");
        music.AddComponent<AudioSource>();
        music.AddComponent<MusicPlayer>().musicTracks = new[]
        {
            new AudioClip("track 0", 3f), new AudioClip("track 1", 4f), new AudioClip("track 2", 5f), new AudioClip("track 3", 6f)
        };
        // The LevelManager is made last and returned, so MainGame can set its coin counts; the
        // other scenes ignore it.
        return Make<LevelManager>("LevelManager");
    }

    static void Panel(string targetLevel, float fadeInTime, float fadeOutTime)
    {
        // The panel is an Image centred at (6.67, 5). AutoFade is set, and the fade times are
        // copied as given: 1 and 0.5 for the splash, 5 and 4 for the credits.
        TransitionScript transition = Make<Image>("TransitionPanel", 6.67f, 5f).gameObject.AddComponent<TransitionScript>();
        transition.fadeInTime = fadeInTime;
        transition.fadeOutTime = fadeOutTime;
        transition.AutoFade = true;
        transition.targetLevel = targetLevel;
    }

    static void Splash()
    {
        Managers();
        Make<SpriteRenderer>("logo", 6.67f, 5f).sprite = new Sprite("logo");
        Panel("", 1f, 0.5f);
    }

    static void StartMenu()
    {
        Managers();
        // The loading image exists but starts inactive, so Host's show leaves it out until
        // something activates it.
        GameObject loading = Make("LoadingImage", 6.67f, 5f);
        loading.AddComponent<Image>().sprite = new Sprite("loading");
        loading.AddComponent<LoadingImage>();
        loading.SetActive(false);

        HiScoreManager table = Make<HiScoreManager>("HiScoreManager");
        // The five row arrays must already exist on HiScoreManager with ten places each. Row r
        // sits at y 8 - r and place i at x 4 + 0.5 i, so FirstPlaceTxt0 is at (4, 8) and
        // FifthPlaceTxt9 at (8.5, 4).
        Text[][] rows = { table.FirstPlaceTxt, table.SecondPlaceTxt, table.ThirdPlaceTxt, table.FourthPlaceTxt, table.FifthPlaceTxt };
        string[] names = { "FirstPlaceTxt", "SecondPlaceTxt", "ThirdPlaceTxt", "FourthPlaceTxt", "FifthPlaceTxt" };
        for (int row = 0; row < rows.Length; row++)
        {
            for (int i = 0; i < 10; i++)
            {
                rows[row][i] = Make<Text>(names[row] + i, 4f + i * 0.5f, 8f - row);
            }
        }
    }

    static void Options()
    {
        Managers();
        OptionsController options = Make<OptionsController>("OptionsController");
        Fill(options, 4f);
        // The colour sliders start on the default green.
        Color green = new Color32(50, 234, 50, 255);
        // Color32's conversion divides each byte by 255, so the sliders start at about 0.196,
        // 0.918 and 0.196.
        options.redSlider.value = green.r;
        options.greenSlider.value = green.g;
        options.blueSlider.value = green.b;
        options._paddle = Make<Image>("_paddle", 9f, 6f).gameObject;
        options._ball = Make<Image>("_ball", 9f, 5f).gameObject;
        options.colorPanel = Make<Image>("colorPanel", 9f, 3f);
        options.paddles = Numbered("paddle", 8);
        options.balls = Numbered("ball", 8);
    }

    static UnlockableItem Item(string name, int cost, string description)
    {
        // The sprite and the item share the given name.
        return new UnlockableItem(new Sprite(name), cost, name, false, description);
    }

    static void Shop()
    {
        Managers();
        UnlockManager shop = Make<UnlockManager>("UnlockManager");
        Fill(shop, 4f);
        shop.BuyText.text = "Buy";
        // The Buy text's object gets a Button whose onClick is MakePurchase, which is how
        // Host.Press finds the button and refuses a press while it is disabled.
        shop.BuyText.gameObject.AddComponent<Button>().onClick = shop.MakePurchase;
        shop.currencySign = Make<Image>("currencySign", 3f, 7f).gameObject;
        shop.itemArt = Make<Image>("itemArt", 9f, 6f).gameObject;
        // Seven paddles and seven balls are priced 20, 40, 60, 80, 100, 150 and 200, and the
        // colour change costs 300.
        shop.GarlicBread = Item("Garlic Bread", 20, "A paddle baked golden.");
        shop.BinaryPaddle = Item("Binary Paddle", 40, "A paddle of ones and zeros.");
        shop.StonePaddle = Item("Stone Paddle", 60, "A paddle cut from stone.");
        shop.DogePaddle = Item("Doge Paddle", 80, "A paddle with a dog on it.");
        shop.GPUPaddle = Item("GPU Paddle", 100, "A paddle that runs hot.");
        shop.UntitledItem1 = Item("Untitled Paddle 1", 150, "A paddle yet to be named.");
        shop.UntitledItem2 = Item("Untitled Paddle 2", 200, "Another paddle yet to be named.");
        shop.GarlicBall = Item("Garlic Ball", 20, "A ball of garlic bread.");
        shop.PixelBall = Item("Pixel Ball", 40, "A ball drawn in big pixels.");
        shop.StoneBall = Item("Stone Ball", 60, "A ball of solid stone.");
        shop.RubberBall = Item("Rubber Ball", 80, "A bouncy rubber ball.");
        shop.SteelBall = Item("Steel Ball", 100, "A heavy steel ball.");
        shop.UntitledItem3 = Item("Untitled Ball 1", 150, "A ball yet to be named.");
        shop.UntitledItem4 = Item("Untitled Ball 2", 200, "Another ball yet to be named.");
        shop.ColorOption = Item("Colour Change", 300, "Pick your own colour in the options.");
    }

    static GameObject Prefab(string name, float destroyAfter)
    {
        // Each prefab has a sprite named after it and a Rigidbody2D, and is handed to
        // PlayerLoop.Prefab. A positive destroyAfter adds DestroyOverTime with that delay, while 0
        // adds none.
        GameObject prefab = Make(name);
        prefab.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
        prefab.AddComponent<Rigidbody2D>();
        if (destroyAfter > 0f)
        {
            prefab.AddComponent<DestroyOverTime>().delay = destroyAfter;
        }
        PlayerLoop.Prefab(prefab);
        return prefab;
    }

    static GameObject Drop(string name, int money, int score, int itemType)
    {
        // Drops get no DestroyOverTime. isCurrency is true only when money is above 0, so
        // gpu_Power (money 0, itemType 1) is not currency.
        GameObject drop = Prefab(name, 0f);
        drop.AddComponent<Collider2D>().isTrigger = true;
        drop.AddComponent<Mover>().type = 1;
        Collectables collectable = drop.AddComponent<Collectables>();
        collectable.isCurrency = money > 0;
        collectable.moneyValue = money;
        collectable.scoreValue = score;
        collectable.itemType = itemType;
        return drop;
    }

    static void MainGame()
    {
        // LevelManager gets a copy, so nothing it does to its counts reaches CoinsPerFloor, which
        // the coin loop below still reads.
        Managers().countPerLevel = (int[])CoinsPerFloor.Clone();

        // The elevator carries the paddle, its return target and the lose collider up a floor at a time.
        GameObject elevator = Make("Elevator", 0f, 10f);
        elevator.AddComponent<LevelElevatorScript>();
        GameObject gears = Make("Gears", 0.5f, 5f);
        gears.AddComponent<Animator>();
        gears.AddComponent<GearsScript>();
        Make<ParticleSystem>("Sparks", 0.5f, 5f, gears);

        GameObject paddleObject = Make("paddle", 6.67f, 3f, elevator);
        paddleObject.AddComponent<SpriteRenderer>();
        paddleObject.AddComponent<ParticleSystem>();
        paddleObject.AddComponent<AudioSource>();
        paddleObject.AddComponent<Rigidbody2D>();
        paddleObject.AddComponent<Collider2D>();
        Animator paddleAnim = paddleObject.AddComponent<Animator>();
        // p_blowup sends DestroyPaddle after 1 second, p_rebuild sends BackInPlay after 1, and
        // p_won sends TriggerEndText after 1.5.
        paddleAnim.AddEvent("p_blowup", "DestroyPaddle", 1f);
        paddleAnim.AddEvent("p_rebuild", "BackInPlay", 1f);
        paddleAnim.AddEvent("p_won", "TriggerEndText", 1.5f);
        Paddle paddle = paddleObject.AddComponent<Paddle>();
        paddle.player = Numbered("paddle", 8);
        paddle.reflection = Make("reflection", 6.67f, 2.5f, paddleObject);
        Make<SpriteRenderer>("reflection sprite", 6.67f, 2.5f, paddle.reflection);
        paddle.wonPaddle = Make("wonPaddle", 6.67f, 3f, paddleObject);
        Make<SpriteRenderer>("wonPaddle sprite", 6.67f, 3f, paddle.wonPaddle);
        // The return target sits half a unit above the paddle and the lose collider two units
        // below it, all three under the elevator.
        GameObject returnTarget = Make("returntarget", 6.67f, 3.5f, elevator);
        Collider2D loseArea = Make<Collider2D>("Lose Collider", 6.67f, 1f, elevator);
        loseArea.isTrigger = true;
        loseArea.gameObject.AddComponent<LoseCollider>();

        // The ball is made at the return target's point but without a parent.
        GameObject ballObject = Make("ball", 6.67f, 3.5f);
        ballObject.AddComponent<SpriteRenderer>();
        ballObject.AddComponent<AudioSource>();
        ballObject.AddComponent<ParticleSystem>();
        ballObject.AddComponent<Rigidbody2D>();
        ballObject.AddComponent<CircleCollider2D>();
        Make<TrailRenderer>("trail", 6.67f, 3.5f, ballObject);
        Ball ball = ballObject.AddComponent<Ball>();
        ball.balls = Numbered("ball", 8);
        ball.returntarget = returnTarget;
        ball.time = 0.1f;
        ball.defaultTrail = new Texture("default trail");
        ball.tintableTrail = new Texture("tintable trail");

        // Dust lasts 1 second and each fragment 2; every coin shares these three prefabs and the
        // five drops.
        GameObject dust = Prefab("Dust", 1f);
        GameObject left = Prefab("left fragment", 2f);
        GameObject right = Prefab("right fragment", 2f);
        GameObject[] drops =
        {
            Drop("bronze_Coin", 1, 10, 0), Drop("silver_Coin", 5, 50, 0), Drop("gold_Coin", 10, 100, 0),
            Drop("blue_Coin", 25, 250, 0), Drop("gpu_Power", 0, 50, 1)
        };

        // The first coin made is the unbreakable one that LevelManager keeps.
        Coin unbreakable = MakeCoin("unbreakable coin", 6.67f, 15f, 1, dust, left, right, drops);
        // The unbreakable coin takes 1 hit and stands at (6.67, 15), and its Coin_Scale state
        // sends RemoveCoin after 1 second.
        unbreakable.isUnbreakable = true;
        unbreakable.GetComponent<Animator>().AddEvent("Coin_Scale", "RemoveCoin", 1f);
        for (int floor = 1; floor <= CoinsPerFloor.Length; floor++)
        {
            for (int i = 0; i < CoinsPerFloor[floor - 1]; i++)
            {
                // The first coin of each floor takes two hits, three from floor 5 up.
                int hits = i > 0 ? 1 : floor < 5 ? 2 : 3;
                // Coin i of floor k stands at x 2 + 2.3 i and y 10 k + 3. Coin 5-1, for example,
                // is at (2, 53) with 3 hits, and the widest floors reach x 11.2. That makes 28
                // coins in all, 29 with the unbreakable one.
                MakeCoin("coin " + floor + "-" + (i + 1), 2f + i * 2.3f, floor * 10f + 3f, hits, dust, left, right, drops);
            }
        }

        GameObject hud = Make("HUD", 6.67f, 9f);
        hud.AddComponent<Animator>();
        ScoreAnimator score = Make<ScoreAnimator>("ScoreAnimator");
        score.textParent = Make("textParent", 1f, 9f, hud);
        // ScoreAnimator's Text and Slider fields hang under textParent inside the HUD, from y 9.0
        // down in steps of 0.5.
        Fill(score, 1f, score.textParent);
        score.currencySign = Make<Image>("currencySign", 0.5f, 9f, hud).gameObject;
        score.eventAnim = Make<Animator>("eventText", 6.67f, 6f);
        score.headsUpDisplay = hud;
        score.moon = Make("moon", 11f, 9f);
        score.moon.AddComponent<SpriteRenderer>().sprite = new Sprite("moon");
        // The moon's Moon_Ending state sends TriggerPaddleAnimation after 2 seconds.
        score.moon.AddComponent<Animator>().AddEvent("Moon_Ending", "TriggerPaddleAnimation", 2f);
        score.moon.AddComponent<MoonScript>();

        // The barriers close the field at x 0.2 and 13.1 and at y 0.2 and 19.8; only the bottom
        // one has BarrierScript and a MeshRenderer.
        Make<Collider2D>("Left Barrier", 0.2f, 10f);
        Make<Collider2D>("Top Barrier", 6.67f, 19.8f);
        Make<Collider2D>("Right Barrier", 13.1f, 10f);
        GameObject bottom = Make("Bottom Barrier", 6.67f, 0.2f);
        bottom.AddComponent<Collider2D>();
        bottom.AddComponent<MeshRenderer>();
        bottom.AddComponent<BarrierScript>();
        Make<SpriteRenderer>("grid", 6.67f, 10f).sprite = new Sprite("grid");
        GameObject background = Make("Background", 6.67f, 10f);
        background.AddComponent<SpriteRenderer>().sprite = new Sprite("background");
        background.AddComponent<BackgroundOffset>().offsetAmount = 0.5f;
        GameObject decoration = Make("Decoration", 12f, 2f);
        decoration.AddComponent<SpriteRenderer>().sprite = new Sprite("decoration");
        decoration.AddComponent<Mover>().type = 2;
        // The ship and both of its end points stand at y 65, spanning x 1 to 12.
        GameObject ship = Make("Ship", 1f, 65f);
        ship.AddComponent<SpriteRenderer>().sprite = new Sprite("ship");
        ShipMover shipMover = ship.AddComponent<ShipMover>();
        shipMover.startPos = Make("ShipStart", 1f, 65f).transform;
        shipMover.endPos = Make("ShipEnd", 12f, 65f).transform;
        shipMover.travelTime = 1f;
        shipMover.speed = 0.25f;
        GameObject clouds = Make("Clouds", 6.67f, 10f);
        clouds.AddComponent<MeshRenderer>();
        Scroller scroller = clouds.AddComponent<Scroller>();
        scroller.isMeshRenderer = true;
        scroller.horizontal = true;
        scroller.horizontalSpeed = 0.05f;
        Collider2D cameraArea = Make<Collider2D>("Camera Area", 6.67f, 10f);
        cameraArea.isTrigger = true;
        cameraArea.gameObject.AddComponent<CheckCoinVisibility>();
    }

    static Coin MakeCoin(string name, float x, float y, int hits, GameObject dust, GameObject left, GameObject right, GameObject[] drops)
    {
        GameObject go = Make(name, x, y);
        go.AddComponent<CircleCollider2D>();
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<Animator>();
        FragManager frags = go.AddComponent<FragManager>();
        // The undamaged sprite first, then one for each hit short of breaking.
        frags.hitSprites = Numbered(name, hits);
        frags.leftFragment = left;
        frags.rightFragment = right;
        frags.breaking = new AudioClip("breaking", 0.5f);
        Coin coin = go.AddComponent<Coin>();
        // maxHits matches the number of hit sprites, and the score is 100 a hit, so a three-hit
        // coin is worth 300.
        coin.maxHits = hits;
        coin.scoreValue = hits * 100;
        coin.Dust = dust;
        // The drops are taken in the array's order: bronze, silver, gold, blue, then gpu_Power.
        coin.bronze_Coin = drops[0];
        coin.silver_Coin = drops[1];
        coin.gold_Coin = drops[2];
        coin.blue_Coin = drops[3];
        coin.gpu_Power = drops[4];
        coin.crack = new AudioClip("crack", 0.2f);
        coin.dullCrack = new AudioClip("dull crack", 0.2f);
        return coin;
    }

    static void Results()
    {
        // Builds both the Lose and the Win scene.
        Managers();
        Fill(Make<ResultsManager>("ResultsManager"), 4f);
    }

    static void Credits()
    {
        Managers();
        // The credits text starts at y -5 with speed 1, and its panel leads back to 01a Start with
        // fades of 5 and 4 seconds.
        Text credits = Make<Text>("credits", 6.67f, -5f);
        credits.text = "Thanks for playing!";
        CreditsManager manager = credits.gameObject.AddComponent<CreditsManager>();
        manager.credits = credits;
        manager.speed = 1f;
        Panel("01a Start", 5f, 4f);
    }
}
