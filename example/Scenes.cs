// The host's part: builds the menu and main scenes in code from the game's scripts, as the
// engine's scene files would. Textures and clips are blank placeholders that have names.
using UnityEngine;

/// <summary>
/// Each level is a method that creates its objects and sets the scripts' fields in code; Start
/// hands both to the engine by name.
/// </summary>
public static class Scenes
{
    /// <summary>Registers both levels and loads the menu.</summary>
    public static void Start()
    {
        Engine.RegisterLevel("menu", Menu);
        Engine.RegisterLevel("mainScene", MainScene);
        // Both levels are registered before the menu loads, so a later Application.LoadLevel
        // request by either name can find its builder.
        Engine.LoadLevel("menu");
    }

    static Texture2D Texture(string name) { return new Texture2D { name = name }; }

    /// <summary>
    /// Length defaults to one second; an AudioSource counts as playing for that long after it
    /// starts, so the menu music's 120 keeps it playing for two minutes.
    /// </summary>
    static AudioClip Clip(string name, float length = 1) { return new AudioClip { name = name, length = length }; }

    static AudioSource Sound(GameObject go, string clip, float length = 1)
    {
        // A new AudioSource is added on every call, so one object can hold several, as the dwarf's
        // six voices do.
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = Clip(clip, length);
        return source;
    }

    static Animation Clips(GameObject go, params string[] names)
    {
        Animation animation = go.AddComponent<Animation>();
        // The first name becomes the clip that Animation.Play() with no argument starts.
        animation.clips.AddRange(names);
        return animation;
    }

    static GameObject Thing(string name, float x, float y, float z, string tag = "Untagged")
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    /// <summary>A shown box with a collider of the object's scale.</summary>
    static GameObject Box(string name, Vector3 position, Vector3 scale, string tag = "Untagged")
    {
        // Box adds a renderer and a collider but sets no collider size or centre, unlike Body.
        GameObject go = Thing(name, position.x, position.y, position.z, tag);
        go.transform.localScale = scale;
        go.AddComponent<Renderer>();
        go.AddComponent<Collider>();
        return go;
    }

    /// <summary>A moving body whose position is at its feet.</summary>
    static GameObject Body(string name, float x, float y, float z, float width, float height, bool gravity, string tag = "Untagged")
    {
        GameObject go = Thing(name, x, y, z, tag);
        go.AddComponent<Renderer>();
        Collider box = go.AddComponent<Collider>();
        // Width 2 and height 3 give a 2 by 3 by 2 box centred 1.5 up, spanning from the feet at
        // the position to 3 above.
        box.size = new Vector3(width, height, width);
        box.center = new Vector3(0, height / 2, 0);
        go.AddComponent<Rigidbody>().useGravity = gravity;
        return go;
    }

    static GUITexture Button(string name, float x, float y, string texture, GameObject parent = null, float size = 64)
    {
        GameObject go = Thing(name, x, y, 0);
        GUITexture element = go.AddComponent<GUITexture>();
        element.texture = Texture(texture);
        // The inset centres the square on the screen point: size 64 gives a rect from -32 to 32 in
        // both directions.
        element.pixelInset = new Rect(-size / 2, -size / 2, size, size);
        // A parent puts the button under that object in the hierarchy, so the parent's activity
        // decides whether Player's screen prints it.
        if (parent != null) go.transform.parent = parent.transform;
        return element;
    }

    static GUIText Text(string name, float x, float y, string text = "", string tag = "Untagged")
    {
        GameObject go = Thing(name, x, y, 0, tag);
        GUIText label = go.AddComponent<GUIText>();
        label.text = text;
        return label;
    }

    static GameObject Prefab(GameObject go)
    {
        Engine.MakePrefab(go);
        return go;
    }

    static void Menu()
    {
        GUITexture background = Button("Menu", 0.5f, 0.5f, "menuTexture");
        // The background fills an 800 by 480 area centred on the screen's middle.
        background.pixelInset = new Rect(-400, -240, 800, 480);

        GameObject music = Thing("Music", 0, 0, 0);
        Sound(music, "menuMusic", 120);

        GUITexture play = Button("PlayButton", 0.5f, 0.45f, "playTexture", null, 120);
        Sound(play.gameObject, "click");
        // The play button gets the music object's AudioSource, the one Sound just added.
        play.gameObject.AddComponent<playButton>().music = music.audio;

        GUITexture credits = Button("CreditsButton", 0.5f, 0.2f, "creditsButtonTexture", null, 120);
        creditButton creditScript = credits.gameObject.AddComponent<creditButton>();
        creditScript.menu = background;
        // The credit script gets the background element and both textures, the background's own
        // texture among them.
        creditScript.menuTexture = background.texture;
        creditScript.creditTexture = Texture("creditsTexture");
    }

    static void MainScene()
    {
        // Prefabs: made only to be copied.
        GameObject boom = Prefab(Thing("boom", 0, 0, 0));
        boom.AddComponent<Renderer>();
        // The explosion's removeAfterTime gets timeToDie 1, while blood keeps that script's
        // default.
        boom.AddComponent<removeAfterTime>().timeToDie = 1;

        GameObject blood = Prefab(Thing("blood", 0, 0, 0));
        blood.AddComponent<Renderer>();
        blood.AddComponent<removeAfterTime>();

        GameObject label = Prefab(Thing("hpLabel", 0, 0, 0));
        label.AddComponent<GUIText>();
        // The label prefab pairs a GUIText with ObjectLabel, which moves that text over a target
        // each frame; Monster passes it to each monster as prefabTexture.
        label.AddComponent<ObjectLabel>();

        GameObject golem = Prefab(Monster("Golem", 0, 0, 0, "golem", 300, label));
        // Golem and troll differ in speed and clip names; both take the same blood prefab for
        // swordHit.
        GridWalker(golem, 4, "run", "attack", "Die");
        golem.AddComponent<swordHit>().blood = blood;

        GameObject troll = Prefab(Monster("Troll", 0, 0, 0, "Troll", 200, label));
        GridWalker(troll, 5, "Run", "Attack_01", "death");
        troll.AddComponent<swordHit>().blood = blood;

        GameObject fireball = Prefab(Body("fireball", 0, 0, 0, 0.5f, 0.5f, false));
        // The centre goes back to zero so the projectile's box sits around its position instead of
        // standing on it as Body set it.
        fireball.GetComponent<Collider>().center = Vector3.zero;
        fireball fireballScript = fireball.AddComponent<fireball>();
        fireballScript.speed = 20;
        fireballScript.boom = boom;
        fireballScript.clip1 = Clip("fireballCast");
        fireballScript.clip2 = Clip("fireballHit");

        GameObject bolt = Prefab(Body("bolt", 0, 0, 0, 0.3f, 0.3f, false));
        bolt.GetComponent<Collider>().center = Vector3.zero;
        bolt.AddComponent<shotBolt>().speed = 60;

        GameObject rain = Prefab(Body("rain", 0, 0, 0, 2, 1, true));
        // Rain alone of the projectiles has gravity, plus a ConstantForce.
        rain.AddComponent<ConstantForce>();
        // The rain's explosion stays until the arrow removes both.
        GameObject rainBoom = Prefab(Thing("rainBoom", 0, 0, 0));
        rainBoom.AddComponent<Renderer>();
        rain.AddComponent<arrowRainFall>().boom = rainBoom;

        GameObject arrowShot = Prefab(Thing("arrowProjectile", 0, 0, 0, "arrow"));
        arrowShot.AddComponent<Renderer>();
        arrowShot.AddComponent<attackArrow>();
        GameObject magicShot = Prefab(Thing("magicProjectile", 0, 0, 0, "magicAttack"));
        magicShot.AddComponent<Renderer>();
        magicShot.AddComponent<attackMagic>();
        // All towers share fire rate 2 and range 40; the orc tower reuses the arrow projectile and
        // differs only in damage, 40 against 20 and 30.
        GameObject arrowTower = Prefab(Tower("arrowTower", arrowShot, 20));
        GameObject magicTower = Prefab(Tower("magicTower", magicShot, 30));
        GameObject orcTower = Prefab(Tower("orcTower", arrowShot, 40));

        // World.
        GameObject terrain = Box("Terrain", new Vector3(0, -0.5f, 0), new Vector3(400, 1, 400), "Terrain");
        terrain.AddComponent<Terrain>();
        Box("floor1", new Vector3(35, 0.05f, 35), new Vector3(10, 0.1f, 10));
        Box("floor2", new Vector3(-35, 0.05f, 35), new Vector3(10, 0.1f, 10));
        // The two pivots are opposite corners of a 100 by 100 square from (-50, -50) to (50, 50)
        // on the ground.
        Thing("PivotTopLeft", -50, 0, -50);
        Thing("PivotButtomRight", 50, 0, 50);
        // A wall across the grid at x = -15 (tiles i = 3, j = 2..7), removed once the grid is scanned.
        Box("wall", new Vector3(-15, 2, 0), new Vector3(8, 4, 56), "obst");
        // The castle wall carries IOClod, whose Initialize shows its renderer again, and the light
        // above it carries IOClight.
        GameObject castleWall = Box("castleWall", new Vector3(25, 2, 5), new Vector3(8, 4, 8), "ioc");
        castleWall.AddComponent<IOClod>();
        GameObject castleLight = Thing("castleLight", 25, 8, 5);
        castleLight.AddComponent<Light>();
        castleLight.AddComponent<IOClight>();
        GameObject[] tiles =
        {
            Box("tile1", new Vector3(15, 0.1f, -15), new Vector3(8, 0.2f, 8), "towerGrid"),
            Box("tile2", new Vector3(-5, 0.1f, -25), new Vector3(8, 0.2f, 8), "towerGrid"),
            Box("tile3", new Vector3(25, 0.1f, 25), new Vector3(8, 0.2f, 8), "towerGrid"),
        };
        // Every tile is tagged towerGrid and gets its own selectTower.
        foreach (GameObject tile in tiles) tile.AddComponent<selectTower>();
        Thing("Zone1", -40, 0, 80);
        Thing("Zone2", 0, 0, 80);
        Thing("Zone3", 40, 0, 80);
        Thing("Zone4", 80, 0, 40);
        Thing("Zone5", 80, 0, 0);
        Thing("Zone6", 80, 0, -40);
        // Three zones lie along z = 80 and three along x = 80; rainLocation is 15 units along z
        // from the player's start.
        Thing("rainLocation", -100, 0, -85);

        // The player.
        GameObject playerBody = Body("PlayerBody", -100, 0, -100, 1, 2, false);
        playerStatus status = playerBody.AddComponent<playerStatus>();
        // The player is 1 wide and 2 tall with no gravity; playerStatus is given a limit of two
        // monsters attacking.
        status.maxMonstersAttacking = 2;
        Thing("SpawnLocationCube", -100, 0, -110);
        GameObject camera = Thing("Main Camera", -100, 50, -100, "MainCamera");
        // The camera stands 50 above the player and Euler(90, 0, 0) turns it to look straight
        // down.
        camera.transform.rotation = Quaternion.Euler(90, 0, 0);
        camera.AddComponent<Camera>();
        camera.AddComponent<IOCcam>();
        camera.AddComponent<test>().topDownCamera = camera.GetComponent<Camera>();
        // aim is 10 units ahead of the player along z; the wand and bow both take it as their
        // target.
        GameObject aim = Thing("aim", -100, 0, -90);

        GameObject sword = Body("sword2", -100, 0.75f, -97.5f, 1, 0.5f, false);
        // The sword's collider is then stretched to 3 along z while keeping the 0.25 centre Body
        // gave its 0.5 height.
        sword.GetComponent<Collider>().size = new Vector3(1, 0.5f, 3);
        Clips(sword, "sword2", "sword3", "sword4");
        GameObject wand = Thing("wand", -99.5f, 1.5f, -99.5f);
        wand.AddComponent<Renderer>();
        Clips(wand, "cast");
        GameObject wandEffect = Thing("wandEffect", -99.5f, 2.5f, -99.5f);
        wandEffect.AddComponent<Renderer>();
        GameObject bow = Thing("Bow", -100.5f, 1.5f, -99.5f);
        bow.AddComponent<Renderer>();
        Clips(bow, "shoot");
        GameObject arrow = Thing("arrow", -100.5f, 1.5f, -99.3f);
        // Sword, wand, wandEffect, Bow and arrow all appear in Player's carried list, so its at
        // command moves them with PlayerBody.
        arrow.AddComponent<Renderer>();
        shotFireball cast = wand.AddComponent<shotFireball>();
        cast.fireball = fireball;
        cast.target = aim;
        cast.self = wand;
        // A fireball is given a mana cost of 100, against 1500 starting mana on the HUD below.
        cast.manaCost = 100;
        bowAttack shoot = bow.AddComponent<bowAttack>();
        shoot.bolt = bolt;
        shoot.target = aim;
        shoot.self = bow;
        shoot.arrow = arrow;

        GameObject dummy = Thing("playerDummy", -100, 0, -100);
        healthAndManaGui hud = dummy.AddComponent<healthAndManaGui>();
        hud.HpBarTexture = Texture("hpBar");
        hud.ManaBarTexture = Texture("manaBar");
        hud.gameOverTexture = Texture("gameOver");
        hud.nexusMaxLife = 1000;
        hud.nexusCurrentLife = 1000;
        // The HUD script holds the game's numbers: life for the player and castle, mana, gold,
        // weapon damage and speed, and the three prices for each tower upgrade level.
        hud.curHP = 2000;
        hud.curMana = 1500;
        hud.gold = 100;
        hud.clockTime = 15;
        hud.swordDamage = 50;
        hud.swordSpeed = 1;
        hud.fireballDamage = 80;
        hud.bowDamage = 40;
        hud.bowSpeed = 1;
        hud.deathPenelty = 100;
        hud.RestTime = 20;
        hud.playerDeathSound = Clip("playerDeath");
        hud.towerDamagePrice1 = 50;
        hud.towerDamagePrice2 = 100;
        hud.towerDamagePrice3 = 150;
        hud.towerRangePrice1 = 40;
        hud.towerRangePrice2 = 80;
        hud.towerRangePrice3 = 120;
        hud.towerSpeedPrice1 = 60;
        hud.towerSpeedPrice2 = 120;
        hud.towerSpeedPrice3 = 180;

        // The HUD and the player's buttons.
        Text("HealthNumber", 0.05f, 0.2f);
        Text("ManaNumber", 0.15f, 0.2f);
        // Gold's text alone has a colour, so Player's screen prints it with the colour in
        // brackets.
        Text("goldNumber", 0.9f, 0.95f).color = new Color(1, 0.84f, 0);
        Text("CastleLifeText", 0.5f, 0.95f);
        Text("monstersLeftText", 0.1f, 0.95f);
        Text("waveText", 0.3f, 0.95f);
        Text("clockText", 0.7f, 0.95f);
        GameObject playerButtons = Thing("player Buttons", 0, 0, 0);
        GUITexture attack = Button("attackButton", 0.9f, 0.15f, "attackTexture", playerButtons);
        attackButtonScript attackScript = attack.gameObject.AddComponent<attackButtonScript>();
        attackScript.button = Texture("attackTexture");
        attackScript.sword = sword;
        attackScript.sfx1 = Sound(attack.gameObject, "swordSwing1");
        attackScript.sfx2 = Sound(attack.gameObject, "swordSwing2");
        // Each swing sound is a separate AudioSource on the attack button, so the script holds
        // three.
        attackScript.sfx3 = Sound(attack.gameObject, "swordSwing3");
        switchWeapon switcher = Button("weaponButton", 0.75f, 0.15f, "weaponTexture", playerButtons).gameObject.AddComponent<switchWeapon>();
        switcher.sword = sword;
        switcher.wand = wand;
        switcher.bow = bow;
        switcher.wandEffect = wandEffect;
        switcher.arrow = arrow;
        megaButton mega = Button("Mega Button", 0.9f, 0.4f, "megaTexture", playerButtons).gameObject.AddComponent<megaButton>();
        mega.manaCost = 300;
        mega.rain = rain;
        mega.playerBody = playerBody;
        mega.sfx = Thing("megaSound", 0, 0, 0);
        // mega.sfx and mega.boom are empty objects that exist only to carry the two sounds.
        Sound(mega.sfx, "arrowRain", 2);
        mega.boom = Thing("megaBoom", 0, 0, 0);
        Sound(mega.boom, "rainImpact");
        Button("healthPotionButton", 0.05f, 0.1f, "healthPotion", playerButtons).gameObject.AddComponent<useHealthPotion>();
        Button("manaPotionButton", 0.15f, 0.1f, "manaPotion", playerButtons).gameObject.AddComponent<useManaPotion>();
        Button("skipButton", 0.7f, 0.85f, "skipTexture", playerButtons).gameObject.AddComponent<skipTime>();
        Button("globe", 0.1f, 0.6f, "globeTexture", playerButtons).gameObject.AddComponent<moveGlobe>();
        // The tactics button is not put under the player buttons' parent, so that parent's
        // activity does not hide it.
        SwitchToTactics tacticsButton = Button("tactic Button", 0.95f, 0.65f, "tacticsTexture").gameObject.AddComponent<SwitchToTactics>();
        tacticsButton.button = Texture("tacticsTexture");
        tacticsButton.mainCamera = camera;

        // The castle.
        GameObject nexus = Box("Nexus", new Vector3(5, 0, 5), new Vector3(8, 5, 8), "Nexus");
        nexus.GetComponent<Collider>().center = new Vector3(0, 0.5f, 0);
        castleGraph graph = nexus.AddComponent<castleGraph>();
        graph.sizeOfGrid = 10;
        graph.boom = boom;
        // The nexus carries castleGraph, MegaEpicAlgo, WaveManager and castleFix; castleFix gets
        // the player and camera, and WaveManager both monster prefabs with five waves.
        nexus.AddComponent<MegaEpicAlgo>();
        WaveManager waves = nexus.AddComponent<WaveManager>();
        waves.Golem = golem;
        waves.Troll = troll;
        waves.MaxWave = 5;
        castleFix fix = nexus.AddComponent<castleFix>();
        fix.playerBody = playerBody;
        fix.mainCamera = camera;

        // The tactics view.
        GameObject tacticCamera = Thing("Tactic camera", 0, 100, 0);
        tacticCamera.transform.rotation = Quaternion.Euler(90, 0, 0);
        Camera topDown = tacticCamera.AddComponent<Camera>();
        topDown.orthographicSize = 60;
        // The tactics camera starts disabled, so Player's taps on world objects go through the
        // main camera until it is switched on.
        topDown.enabled = false;
        // The same camera goes to the tactics button, which also holds the main camera object.
        tacticsButton.topDownCamera = topDown;
        tacticsView view = tacticCamera.AddComponent<tacticsView>();
        view.arrowTower = arrowTower;
        view.magicTower = magicTower;
        view.orcTower = orcTower;
        view.favOnTexture = Texture("starOn");
        view.favOffTexture = Texture("starOff");
        tacticCamera.AddComponent<zoomPan>();
        // The four tower-placement buttons are tagged tactic2 through their scripts.
        Button("arrowTowerButton", 0.3f, 0.1f, "arrowTowerTexture").gameObject.AddComponent<arrowButtonTowerClick>().tag = "tactic2";
        Button("magicTowerButton", 0.45f, 0.1f, "magicTowerTexture").gameObject.AddComponent<magicButtonTowerClick>().tag = "tactic2";
        Button("orcTowerButton", 0.6f, 0.1f, "orcTowerTexture").gameObject.AddComponent<orcButtonTowerClick>().tag = "tactic2";
        Button("cancelTowerButton", 0.75f, 0.1f, "cancelTexture").gameObject.AddComponent<cancelClick>().tag = "tactic2";
        Text("arrowPrice", 0.3f, 0.2f, "100");
        Text("magicPrice", 0.45f, 0.2f, "200");
        Text("orcPrice", 0.6f, 0.2f, "150");
        string[] stats = { "Damage", "Range", "Speed" };
        for (int row = 0; row < 3; row++)
        {
            for (int level = 1; level <= 3; level++)
            {
                // Stars are named by stat and level, such as starRange2 for row 1 and level 2,
                // which sits at x 0.22 + 0.08 * 2 = 0.38 and y 0.4 - 0.1 * 1 = 0.3; the three
                // levels fall at x 0.30, 0.38 and 0.46.
                GUITexture star = Button("star" + stats[row] + level, 0.22f + 0.08f * level, 0.4f - 0.1f * row, "starOff", null, 48);
                star.gameObject.AddComponent<StarClick>().favOnTexture = view.favOnTexture;
                star.tag = "upgradeTower";
            }
            // Each row's text is named from the lower-cased stat, as damageText, and sits at x 0.6
            // on the stars' row.
            Text(stats[row].ToLowerInvariant() + "Text", 0.6f, 0.4f - 0.1f * row, "", "upgradeText");
        }
        // The cancel button shares the stars' upgradeTower tag and sits level with the range row.
        Button("cancelUpgrade", 0.75f, 0.3f, "cancelTexture").gameObject.AddComponent<cancelClick>().tag = "upgradeTower";

        // Puzzles, rewards and voices.
        GameObject winSound = Thing("winBookSound", 0, 0, 0);
        Sound(winSound, "win", 2);
        GameObject ding = Thing("Ding", 0, 0, 0);
        Sound(ding, "ding", 0.5f);
        Chest chest = Box("Chest", new Vector3(-80, 0.5f, -120), Vector3.one, "Untagged").AddComponent<Chest>();
        chest.boom = boom;
        chest.goldBonus = 250;
        chest.hpBonus = 1;
        // The chest is a unit box tagged Untagged; it holds boom and bonuses of 250 gold, hp 1 and
        // mana 2.
        chest.manaBonus = 2;

        GUITexture book = Button("magicBook", 0.5f, 0.5f, "magicBookTexture", null, 300);
        // The book, hit counter and point start disabled, so Player's screen does not print them
        // until a script enables them.
        book.enabled = false;
        GUIText hits = Text("hitNumber", 0.5f, 0.85f, "0");
        hits.enabled = false;
        GUITexture point = Button("point1", 0.5f, 0.5f, "bookPoint", null, 40);
        point.enabled = false;
        bookRiddle riddle = point.gameObject.AddComponent<bookRiddle>();
        riddle.hitNumber = hits.gameObject;
        riddle.maxHit = 10;
        // The riddle gets a hit limit of 10, a goal of 5 and an HP cost of 300, with the win and
        // ding sounds.
        riddle.goalHit = 5;
        riddle.hpCost = 300;
        riddle.sfx = winSound;
        riddle.sfx2 = ding;
        showBook bookStand = Thing("bookStand", -120, 1, -80).AddComponent<showBook>();
        bookStand.gameObject.AddComponent<Renderer>();
        bookStand.magicBook = book.gameObject;
        bookStand.point1 = point.gameObject;
        bookStand.hitNumber = hits.gameObject;
        // The book stand holds the same three hidden elements as the riddle, plus the player's
        // body.
        bookStand.playerBody = playerBody;

        for (int i = 1; i <= 3; i++)
        {
            // Stones 1 to 3 stand at x -60, -55 and -50 along z -130; each gets its own note clip,
            // and only the first also gets the five-second song.
            GameObject stone = Box("Runestone" + i, new Vector3(-65 + 5 * i, 1, -130), new Vector3(1, 2, 1));
            stone.AddComponent<RuneHit>().NoteSound = Clip("note" + i);
            if (i == 1) stone.AddComponent<runeSong>().NoteSong = Clip("runeSong", 5);
        }
        // The eternal light stands 5 up over Runestone2's x and z.
        GameObject eternal = Thing("Eternal Light1", -55, 5, -130);
        eternal.AddComponent<Light>();

        GameObject dwarf = Thing("Dwarf", -140, 0, -100);
        dwarf.AddComponent<Renderer>();
        // The dwarf gets six two-second voice clips, each on its own AudioSource, before dwarfShop
        // is added; the mage below gets five.
        for (int i = 1; i <= 6; i++) Sound(dwarf, "dwarf" + i, 2);
        dwarf.AddComponent<dwarfShop>();
        // CATHead is a separate object at the dwarf's place, raised 2, carrying only a talk clip.
        Clips(Thing("CATHead", -140, 2, -100), "talk");
        GameObject mage = Thing("Mage", -100, 0, -140);
        mage.AddComponent<Renderer>();
        for (int i = 1; i <= 5; i++) Sound(mage, "mage" + i, 2);
        mage.AddComponent<mageShop>();

        // The monsters that stand in the scene from the start.
        GameObject boss = Monster("Boss", -45, 0, -45, "Boss1", 500, label);
        GridWalker(boss, 0.5f, "Run", "Attack", "Die");
        for (int i = 1; i <= 4; i++) Sound(boss, "boss" + i, 2);
        // The boss walks the grid at speed 0.5, has 500 HP and four voice clips.
        boss.AddComponent<gayScript>();
        boss.AddComponent<swordHit>().blood = blood;

        GameObject orc = Monster("Orc", 100, 0, -140, "orc", 200, label);
        // Monster gives every monster gravity; the orc has it turned off and walks waypoints with
        // moveToPoint instead of moveMonster.
        orc.GetComponent<Rigidbody>().useGravity = false;
        moveToPoint orcWalk = orc.AddComponent<moveToPoint>();
        orcWalk.speed = 5;
        orcWalk.runAnim = "run";
        orcWalk.attackAnim = "punch";
        orcWalk.dieAnim = "death";
        Clips(orc, "run", "punch", "death");
        orc.AddComponent<swordHit>().blood = blood;
        float[,] loop = { { 100, -120 }, { 120, -120 }, { 140, -120 }, { 160, -120 }, { 160, -100 }, { 160, -80 }, { 140, -80 },
            { 120, -80 }, { 100, -80 }, { 80, -80 }, { 80, -100 }, { 80, -120 }, { 100, -125 } };
        // Thirteen waypoints, waypoint1 to waypoint13, trace the rectangle x 80 to 160, z -120 to
        // -80, then end at (100, -125) near the start.
        for (int i = 0; i < 13; i++) Thing("waypoint" + (i + 1), loop[i, 0], 0, loop[i, 1]);

        // The small scripts.
        btnPlacement map = Thing("mapButton", 0, 0, 0).AddComponent<btnPlacement>();
        map.x = 0.8f;
        map.y = 0.02f;
        map.w = 0.15f;
        map.h = 0.1f;
        map.btnTexture = Texture("mapTexture");
        Thing("mapInsert", 0, 0, 0).AddComponent<InsertButton>();
        Thing("manager", 0, 0, 0).AddComponent<manager>();
        Box("oldTowerSpot", new Vector3(-90, 0.5f, -105), Vector3.one).AddComponent<selectTower_old>();
        Thing("transparentGlass", 0, 0, 0).AddComponent<makeTransparent>();
    }

    static GameObject Monster(string name, float x, float y, float z, string type, int hp, GameObject label)
    {
        // Monsters are 2 wide, 3 tall, fall under gravity and are tagged enemy; current and max HP
        // start equal.
        GameObject monster = Body(name, x, y, z, 2, 3, true, "enemy");
        monsterStatus status = monster.AddComponent<monsterStatus>();
        status.monsterType = type;
        status.currentHP = hp;
        status.maxHp = hp;
        status.prefabTexture = label;
        return monster;
    }

    /// <summary>A monster that walks the grid, with its three clips.</summary>
    static void GridWalker(GameObject monster, float speed, string run, string attack, string die)
    {
        moveMonster walk = monster.AddComponent<moveMonster>();
        walk.speed = speed;
        walk.runAnim = run;
        walk.attackAnim = attack;
        walk.dieAnim = die;
        // The clip list repeats the three names given to moveMonster, so the first, the run clip,
        // is the default.
        Clips(monster, run, attack, die);
    }

    static GameObject Tower(string name, GameObject projectile, int damage)
    {
        GameObject tower = Thing(name, 0, 0, 0);
        tower.AddComponent<Renderer>();
        towerAttack attack = tower.AddComponent<towerAttack>();
        attack.fireRate = 2;
        attack.attackRange = 40;
        attack.projectile = projectile;
        attack.damage = damage;
        return tower;
    }
}
