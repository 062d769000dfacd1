/*
 * Builds the menu and the round as delegates that Register files under level indices 0 and 1 in
 * EngineHost.levels, to be run when a level load is taken up. Register also fills the resource
 * table with the ad prefab and four sprites, so it must run before any builder that loads them.
 * Each helper creates a GameObject, which joins the scene the moment it is constructed. Prefab
 * then pulls a finished object and all its children back out of the scene, so it only serves as an
 * original to clone. Children added after that call would stay in the scene, so each prefab is
 * finished before Prefab is called.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the menu (level 0) and a round (level 1) in code, as Unity loads them from its scene and
/// prefab files, with every field that the scripts read wired. Art and sound are named blanks.
/// </summary>
public static class Levels
{
    public static void Register()
    {
        EngineHost.levels[0] = Menu;
        EngineHost.levels[1] = Round;
        // The ad prefab is out of the scene, so AdsCotroller's Awake runs only when a copy is
        // instantiated.
        EngineHost.resources["GoogleAdd"] = Prefab(New("GoogleAdd")).AddComponent<AdsCotroller>().gameObject;
        foreach (string sprite in new[] { "on", "off", "play", "pause" })
            EngineHost.resources["sprites/" + sprite] = new Sprite(sprite);
    }

    static void Menu()
    {
        MainCamera();
        GameObject music = New("Music");
        music.AddComponent<AudioSource>();
        music.AddComponent<AudioManager>();
        HomeUI home = New("HomeUI").AddComponent<HomeUI>();
        GameObject google = Prefab(New("GoogleServices"));
        google.AddComponent<GoogleServiceCall>();
        // googleInstance is non-public, hence reflection; if the field name did not match,
        // GetField would give null and SetValue would throw a NullReferenceException.
        typeof(HomeUI).GetField("googleInstance", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(home, google);
        MakeButton("Play", home.loadingScene);
        MakeButton("Options", home.clickOnOption);
        MakeButton("Leaderboard", home.onShowLeaderBoardClick);
        MakeButton("Achievements", home.onShowAchivmentClick);
        MakeButton("Rate", home.rateUs);
        MakeButton("Share", home.shareApp);
        MakeButton("Exit", home.quiteApp);
        home.optionMenu = New("OptionMenu");
        home.btnMusic = MakeButton("Sound", home.MusicControll, home.optionMenu);
        MakeButton("ResetScore", home.resetScore, home.optionMenu);
        MakeButton("Back", home.gotoMenu, home.optionMenu);
        MakeButton("Quit", home._QuiteGame, home.optionMenu);
        // Hidden after its buttons are made; SceneObjects keeps only objects active in hierarchy,
        // so these four buttons cannot be found by name until the menu is shown.
        home.optionMenu.SetActive(false);
        home.Googlewait = Label("GoogleWait", "Please wait");
    }

    static void Round()
    {
        Camera cam = MainCamera();
        // Prefabs: from the top, from the bottom, the side groups and the death effects.
        GameObject ant1 = Down(Insect("Ant1", "Ant1"), 1.5f);
        GameObject withBee = New("AntWithBee"), withFly = New("AntWithFly");
        // Each group's ant and insect are made before the group becomes a prefab, so MakePrefab
        // takes them out of the scene with it.
        GameObject beeAnt = Insect("Ant2", "Ant2", withBee), flyAnt = Insect("Ant1", "Ant1", withFly);
        // ant points into the same hierarchy, so when a group is cloned the copy re-points the
        // field and each clone's bee refers to its own clone's ant. The bee sits 0.8 to the right
        // of the ant.
        Insect("Bee", "enemy", withBee, 0.8f).AddComponent<rotatinBee>().ant = beeAnt;
        Insect("Fly", "moscas", withFly, 0.8f).AddComponent<fastMoveAnt>().ant = flyAnt;
        // Without a body these two get no collider or Rigidbody2D, only a sprite and a tag.
        GameObject bee = Insect("Bee", "enemy", body: false), fly = Insect("Fly", "moscas", body: false);
        bee.AddComponent<antMoving>().speed = 2;
        fly.AddComponent<antMoving>().speed = 2.5f;
        // Eight entries for the spawner from the top; the three plain ants fall at 1.5, 1.8 and
        // 2.1.
        GameObject[] top = { ant1, Down(Insect("Ant2", "Ant2"), 1.8f), Down(Insect("Ant3", "Ant3"), 2.1f),
            Down(withBee, 1.5f), Down(withFly, 1.5f), ant1, Prefab(bee), Prefab(fly) };
        // Each bottom ant is tagged with its own name and rises at 1.5, 1.8 or 2.1.
        GameObject[] bottom = { Up("Ant1B", 1.5f), Up("Ant2B", 1.8f), Up("Ant3B", 2.1f) };
        // Left groups head for x -12 and right groups for x +12 relative to where they are placed;
        // the first group of each side carries two ants, the second one.
        GameObject[] leftGroups = { Group("LeftGroup1", -12, "Ant1Left", "Ant2Left"), Group("LeftGroup2", -12, "Ant3Left") };
        GameObject[] rightGroups = { Group("RightGroup1", 12, "Ant1Right", "Ant2Right"), Group("RightGroup2", 12, "Ant3Right") };

        GameObject score = Label("Score", "0"), life1 = Icon("Life1"), life2 = Icon("Life2"), life3 = Icon("Life3");
        GameObject pauseText = Label("PauseText", "Paused"), countDown = Label("CountDown", "");
        pauseText.SetActive(false);
        countDown.SetActive(false);
        GameObject bonusTime = Label("BonusTime", "Bonus time"), bonusOver = Label("BonusOver", "Bonus over");

        antSpawner fromTop = New("AntSpawner", 0, 6).AddComponent<antSpawner>();
        fromTop.cam = cam;
        fromTop.mf = ant1.GetComponent<antSpeed>();
        fromTop.bonusTimeText = bonusTime;
        fromTop.overBonusTimeText = bonusOver;
        fromTop.ant = top;
        AntSpawnBotton_up fromBottom = New("BottomToUp", 0, -4.2f).AddComponent<AntSpawnBotton_up>();
        fromBottom.mf = bottom[0].GetComponent<AntSpeedUp>();
        fromBottom.ant = bottom;
        // Spawners at x 4 get the groups that head left, and those at x -4 get the groups that
        // head right. Each pair shares one array.
        rightToLeft rightLeft = New("RightToLeft", 4).AddComponent<rightToLeft>();
        rightToLeft1 rightLeft1 = New("RightToLeft1", 4).AddComponent<rightToLeft1>();
        right_left_cross leftRight = New("LeftToRight", -4).AddComponent<right_left_cross>();
        right_left_cross1 leftRight1 = New("LeftToRight1", -4).AddComponent<right_left_cross1>();
        rightLeft.spwamobj = rightLeft1.spwamobj = leftGroups;
        leftRight.spwamobj = leftRight1.spwamobj = rightGroups;

        // The edge lies at y -5.2, below the bottom spawner at -4.2, and its box is 7 wide and 0.4
        // high.
        GameObject edge = New("BottomEdge", 0, -5.2f);
        edge.AddComponent<AudioSource>();
        edge.AddComponent<BoxCollider2D>().size = new Vector2(7, 0.4f);
        edge.AddComponent<lowerScreenCollder>().grndClip = new AudioClip("ground");

        UI ui = New("UI").AddComponent<UI>();
        ui.antspw = fromTop;
        ui.bottom_Up = fromBottom;
        ui.right_Left = rightLeft;
        ui.right_Left1 = rightLeft1;
        ui.right_Left1_cross = leftRight;
        ui.right_Left1_cross1 = leftRight1;
        ui.pauseText = pauseText;
        ui.btnPause = MakeButton("Pause", ui.pause);
        // This works only because Register has already filed "sprites/pause"; without it the
        // button would have no override sprite.
        ui.btnPause.image.overrideSprite = Resources.Load<Sprite>("sprites/pause");

        GameObject gameOver = New("GameOver");
        GameObject overScore = Label("GameOverScore", "0", gameOver), overBest = Label("GameOverHighScore", "0", gameOver);
        GameObject adLoading = Label("AdLoading", "Loading ad", gameOver);
        MakeButton("Replay", ui.replay, gameOver);
        MakeButton("Menu", ui.gotoMainmenu, gameOver);

        GameObject manager = New("GameManager");
        manager.AddComponent<AudioSource>();
        gameManager game = manager.AddComponent<gameManager>();
        // All three ant deaths, the bee's and the fly's are tagged "dieAnt" and have no body.
        game.dieAnt = new[] { Dead("DeadAnt1"), Dead("DeadAnt2"), Dead("DeadAnt3") };
        game.dieBee = Dead("DeadBee");
        game.dieMoscas = Dead("DeadFly");
        game.gameoverCanvas = gameOver;
        game.gameoverScore = overScore.GetComponent<Text>();
        game.gameoverHighScore = overBest.GetComponent<Text>();
        game.score = score.GetComponent<Text>();
        game.life1 = life1;
        game.life2 = life2;
        game.life3 = life3;
        // gameManager is given the spawners' GameObjects, while UI above holds the spawner
        // components themselves.
        game.antSpwan = fromTop.gameObject;
        game.bottomToUp = fromBottom.gameObject;
        game.right_Left = rightLeft.gameObject;
        game.right_Left1 = rightLeft1.gameObject;
        game.right_Left1_cross = leftRight.gameObject;
        game.right_Left1_cross1 = leftRight1.gameObject;
        game.pauseText = pauseText;
        game.adLoaidingText = adLoading;
        game.countDOwn = countDown;
        game.anim = new AudioClip("squash");
        game.getLife = new AudioClip("getLife");
        game.getScoreSound = new AudioClip("getScore");
        game.gameoverSound = new AudioClip("gameover");
    }

    /// <summary>
    /// x and y are set after parenting, so they are relative to the parent; a null parent leaves
    /// the object at the root.
    /// </summary>
    static GameObject New(string name, float x = 0, float y = 0, GameObject parent = null, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.SetParent(parent?.transform);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static GameObject Prefab(GameObject go)
    {
        EngineHost.MakePrefab(go);
        return go;
    }

    static Camera MainCamera()
    {
        // Tagged "MainCamera" so that Camera.main finds it; z -10 keeps the z 0 sprites in front
        // of it.
        GameObject go = New("Main Camera", tag: "MainCamera");
        go.transform.localPosition = new Vector3(0, 0, -10);
        return go.AddComponent<Camera>();
    }

    static GameObject Label(string name, string text, GameObject parent = null)
    {
        GameObject go = New(name, parent: parent);
        go.AddComponent<Text>().text = text;
        return go;
    }

    static GameObject Icon(string name)
    {
        GameObject go = New(name);
        go.AddComponent<Image>();
        return go;
    }

    /// <summary>
    /// The press command finds buttons by the GameObject name given here and invokes the listener
    /// added below.
    /// </summary>
    static Button MakeButton(string name, Action click, GameObject parent = null)
    {
        GameObject go = New(name, parent: parent);
        go.AddComponent<Image>();
        Button button = go.AddComponent<Button>();
        button.onClick.AddListener(click);
        return button;
    }

    // An insect: a sprite and, with a body, a 0.6 x 0.6 box and a Rigidbody2D.
    static GameObject Insect(string name, string tag, GameObject parent = null, float x = 0, bool body = true)
    {
        // The tag is also what Show prints for each insect on screen.
        GameObject go = New(name, x, 0, parent, tag);
        go.AddComponent<SpriteRenderer>();
        if (body)
        {
            go.AddComponent<BoxCollider2D>().size = new Vector2(0.6f, 0.6f);
            go.AddComponent<Rigidbody2D>();
        }
        return go;
    }

    /// <summary>
    /// The speed component must be added before Prefab so that every clone carries it.
    /// </summary>
    static GameObject Down(GameObject go, float speed)
    {
        go.AddComponent<antSpeed>().speed = speed;
        return Prefab(go);
    }

    static GameObject Up(string name, float speed)
    {
        GameObject go = Insect(name, name);
        go.AddComponent<AntSpeedUp>().speed = speed;
        return Prefab(go);
    }

    // A side group: it heads for its Target child, toX units away, and is removed once its ants are.
    static GameObject Group(string name, float toX, params string[] tags)
    {
        GameObject root = New(name);
        moveRight move = root.AddComponent<moveRight>();
        move.speed = 1.5f;
        // Target is a child, so its world position is the root's plus toX. For example, a group
        // placed at x 3 with toX -12 has its Target at x -9.
        move.target = New("Target", toX, 0, root).transform;
        root.AddComponent<removeAntSpwanerLeftRight>();
        // Ants are laid out 0.8 apart: the first at x 0 and the second at x 0.8.
        for (int i = 0; i < tags.Length; i++) Insect(tags[i], tags[i], root, 0.8f * i);
        return Prefab(root);
    }

    /// <summary>
    /// The name becomes the object's name only; every death prefab shares the tag "dieAnt".
    /// </summary>
    static GameObject Dead(string name) => Prefab(Insect(name, "dieAnt", body: false));
}
