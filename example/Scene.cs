// The host's part: the engine would load this scene from a scene file; here it is built in code,
// with every reference that the scripts read and the values that the scene holds. The example and
// the tests load it through Scene.Load.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the references the host reads after loading. Build fills each of these fields and lists
/// before the engine loads the scene.
/// </summary>
public class Scene
{
    /// <summary>
    /// The game manager built in Build. Host reads the projectile, cannon and effects through it.
    /// </summary>
    public GameManagerScript game;
    public DottedLine dottedLine;
    /// <summary>
    /// Host lists this pooler's children among the objects shown in the world.
    /// </summary>
    public ObjectPooler pooler;
    /// <summary>The panels whose being open the screen reports.</summary>
    public readonly List<GameObject> panels = new List<GameObject>();
    /// <summary>
    /// The three ground blocks in order, at x 15, 30 and 45.
    /// </summary>
    public readonly List<BlockPlateauTerrainBehavior> groundBlocks = new List<BlockPlateauTerrainBehavior>();
    /// <summary>
    /// The nine air blocks in index order, column by column.
    /// </summary>
    public readonly List<BlockPlateauTerrainBehavior> airBlocks = new List<BlockPlateauTerrainBehavior>();

    /// <summary>
    /// Projectile i takes bulletTypes[i / 4] and colours[i % 4], so index 13 is "Black hole blue".
    /// In that list a step of 4 keeps the colour and changes the type, and a step of 1 changes the
    /// colour.
    /// </summary>
    static readonly string[] bulletTypes = { "Grenade", "Proton", "Fireball", "Black hole", "Antimatter" };
    static readonly string[] colours = { "red", "blue", "green", "purple" };

    /// <summary>Forgets the engine's last scene, builds this one and loads it (Awake, then Start).</summary>
    public static Scene Load()
    {
        Engine.Reset();
        Scene scene = new Scene();
        scene.Build();
        // Runs only after Build has set every reference, so the scripts find them all when they
        // wake.
        Engine.Load();
        return scene;
    }

    /// <summary>
    /// The parent is set before the position, and Transform.position is in world space, so every
    /// coordinate passed here is absolute. A child given its parent's point, as Body is under
    /// Cannon, sits at zero local offset.
    /// </summary>
    static GameObject Make(string name, Transform parent, Vector3 position, params Type[] components)
    {
        GameObject o = new GameObject(name, components);
        o.transform.parent = parent;
        o.transform.position = position;
        return o;
    }

    /// <summary>
    /// Deactivates the object and returns it, so a Make call can be wrapped in place.
    /// </summary>
    static GameObject Hidden(GameObject o)
    {
        o.SetActive(false);
        return o;
    }

    /// <summary>A UI object, by default where its parent is, else at the screen's middle.</summary>
    static GameObject UI(string name, Transform parent, float? x = null, float? y = null) =>
        Make(name, parent, new Vector3(x ?? parent?.position.x ?? 640, y ?? parent?.position.y ?? 360, 0), typeof(RectTransform));

    /// <summary>
    /// The text defaults to empty. x and y pass through to UI, so a label goes to its parent's
    /// point unless it is placed.
    /// </summary>
    static Text Label(string name, Transform parent, string text = "", float? x = null, float? y = null)
    {
        Text label = UI(name, parent, x, y).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Image Picture(string name, Transform parent) => UI(name, parent).AddComponent<Image>();

    /// <summary>
    /// Host's click finds buttons by this name and takes the first active match, so a shown name
    /// must be unique for the right button to be hit.
    /// </summary>
    static Button Press(string name, Transform parent, Action onClick)
    {
        Button button = UI(name, parent).AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>
    /// Makes a root object at the origin. The active flag chooses whether it starts shown, and the
    /// pool prefabs start hidden.
    /// </summary>
    static ParticleSystem Particles(string name, bool active = true)
    {
        GameObject o = Make(name, null, Vector3.zero, typeof(ParticleSystem));
        o.SetActive(active);
        return o.GetComponent<ParticleSystem>();
    }

    /// <summary>
    /// Every panel is recorded, so the screen reports it as open and, when it is a closed root
    /// panel, lists its labels.
    /// </summary>
    GameObject Panel(string name, Transform parent, bool open = true)
    {
        GameObject panel = UI(name, parent);
        panel.SetActive(open);
        panels.Add(panel);
        return panel;
    }

    void Build()
    {
        // The GameController tag is set when the manager is created, before any script wakes.
        GameObject manager = new GameObject("Game Manager") { tag = "GameController" };
        GameManagerScript gms = game = manager.AddComponent<GameManagerScript>();
        gms.combienDeShootAvantDeDemanderUnePub = 3;
        gms.blueMat = new Material("Blue");
        gms.redMat = new Material("Red");
        gms.greenMat = new Material("Green");
        gms.purpleMat = new Material("Purple");
        // The manager's own AudioSource serves as the shot's sound.
        gms.explosionShootAudio = manager.AddComponent<AudioSource>();

        // The camera, the cannon and the projectile's resting and hidden points.
        GameObject cameraObject = Make("Main Camera", null, new Vector3(10, 2, -10), typeof(Camera), typeof(CameraBehavior));
        // Camera.main returns the camera tagged MainCamera, which is how Host reaches this one.
        cameraObject.tag = "MainCamera";
        gms.cameraBehavior = cameraObject.GetComponent<CameraBehavior>();
        // Each script built below gets the same back reference to the manager.
        gms.cameraBehavior.GMS = gms;

        // Cannon, body and barrel share the point (0, -3.5, 0).
        GameObject cannon = Make("Cannon", null, new Vector3(0, -3.5f, 0), typeof(AudioSource));
        CanonBehavior canon = gms.canon = cannon.AddComponent<CanonBehavior>();
        canon.GMS = gms;
        // The barrel's angles range from 0 to 90 degrees.
        canon.angleMin = 0;
        canon.angleMax = 90;
        canon.body = Make("Body", cannon.transform, new Vector3(0, -3.5f, 0), typeof(Renderer)).transform;
        canon.partToRotate = Make("Barrel", cannon.transform, new Vector3(0, -3.5f, 0), typeof(Renderer)).transform;
        // The muzzle is a child of the barrel, 1.5 units to its right, so it swings with the
        // barrel when the barrel rotates.
        canon.shootingPoint = Make("Shooting Point", canon.partToRotate, new Vector3(1.5f, -3.5f, 0)).transform;
        // The resting point sits 1.5 left of and 0.3 below the cannon's centre. The hidden point
        // is that centre itself.
        gms.projectilePosition = Make("Projectile Position", null, new Vector3(-1.5f, -3.8f, 0)).transform;
        gms.hiddenProjectilePosition = Make("Hidden Projectile Position", null, new Vector3(0, -3.5f, 0)).transform;
        // One displayer per colour, four in all, in colours order, so displayer i matches colour
        // i.
        for (int i = 0; i < colours.Length; i++)
            gms.particleOnProjectileDisplayer.Add(Make(colours[i] + " particles", cannon.transform, new Vector3(0, -3.5f, 0), typeof(ParticleSystem)));

        gms.shootingExplosion = Particles("Shooting Explosion");
        // Both power particles start inactive, and Host lists them only once they are active.
        gms.antiGravityParticle = Particles("Antigravity Particle", false);
        gms.magnetParticle = Particles("Magnet Particle", false);
        gms.confettiParticle = Particles("Confetti");

        // The projectiles: 5 types by 4 colours, only the first one shown.
        for (int i = 0; i < 20; i++)
        {
            string name = bulletTypes[i / 4] + " " + colours[i % 4];
            // Every projectile starts at the resting point.
            GameObject o = Make(name, null, gms.projectilePosition.position, typeof(Rigidbody), typeof(ParticleSystem), typeof(AudioSource));
            SphereCollider sphere = o.AddComponent<SphereCollider>();
            sphere.radius = 0.35f;
            sphere.material = new PhysicMaterial();
            ProjectileBehavior projectile = o.AddComponent<ProjectileBehavior>();
            projectile.GMS = gms;
            // Each projectile's death effect is its own hidden root object, named after the
            // projectile.
            projectile.particleOnDeath = Hidden(Make(name + " Death", null, Vector3.zero, typeof(ParticleSystem)));
            gms.projectileList.Add(o);
            // Only index 0 is active, the one assigned as the current projectile just below.
            o.SetActive(i == 0);
        }
        gms.projectile = gms.projectileList[0].GetComponent<ProjectileBehavior>();

        // The pools and their prefabs.
        pooler = new GameObject("Object Pooler").AddComponent<ObjectPooler>();
        pooler.pools = new List<ObjectPooler.Pool>();
        // Three pools of five copies each, and each pool has an inactive particle prefab named
        // after its tag.
        foreach (string tag in new[] { "SolImpact", "MonsterImpact", "SuperPowerExplosionParticle" })
        {
            ParticleSystem prefab = Particles(tag, false);
            pooler.pools.Add(new ObjectPooler.Pool { tag = tag, prefab = prefab.gameObject, size = 5 });
            // The same prefab objects are also handed to the manager. MonsterImpact is reachable
            // only through its pool.
            if (tag == "SolImpact")
                gms.solImpact = prefab;
            if (tag == "SuperPowerExplosionParticle")
                gms.explosionParticle = prefab;
        }

        BuildTerrain(gms);

        // The aiming guide.
        dottedLine = new GameObject("Dotted Line").AddComponent<DottedLine>();
        // The template dot stays hidden under the line. Host counts only active children, which
        // leaves it out.
        dottedLine.dot = Hidden(Make("Dot", dottedLine.transform, Vector3.zero, typeof(Renderer)));

        BuildHud(gms);
        BuildResults(gms);
        BuildSettings(gms);

        // The title panel starts open, with its bar as a child.
        GameObject title = Panel("Title Screen", null);
        gms.ecranTitre = title;
        gms.ecranTitreProgressBar = Picture("Title Bar", title.transform);

        // The ad menu also starts open.
        GameObject adMenu = gms.adWatchingMenu = Panel("Ad Menu", null);
        Press("Watch Ad", adMenu.transform, gms.AdWatching);
    }

    void BuildTerrain(GameManagerScript gms)
    {
        // The plateau holds the ground up to the ground blocks' first places.
        gms.plateau = Make("Plateau", null, new Vector3(-12.5f, -9.5f, 0));
        // Centred at x -12.5 with width 55, the plateau spans x -40 to 15. With height 10 about y
        // -9.5, its top is at -4.5.
        Solid(gms.plateau, new Vector3(55, 10, 4));

        TerrainManager ground = new GameObject("Terrain Manager").AddComponent<TerrainManager>();
        ground.GMS = gms;
        ground.xPositionOffset = 0;
        // The step of 15 equals the spacing of the blocks below.
        ground.plateauXStep = 15;
        TerrainManager.Block[] groundSlots = new TerrainManager.Block[3];
        for (int i = 0; i < 3; i++)
        {
            // Block i sits at x 15 (i + 1), that is 15, 30 and 45.
            BlockPlateauTerrainBehavior block = Block("Ground Block " + (i + 1), ground.transform, new Vector3(15 * (i + 1), 0, 0), false);
            // The ground is centred 7.5 past its block, so block 1's ground spans 15 to 30. The
            // three grounds tile x 15 to 60 just after the plateau, with the same top at -4.5.
            Solid(Make("Ground", block.transform, new Vector3(15 * (i + 1) + 7.5f, -9.5f, 0)), new Vector3(15, 10, 4));
            // Each ground block gets both monsters, with 5 and 15 hit points.
            Monster("Monster", block.spawnPoint.transform, 5);
            Monster("Big Monster", block.spawnPoint.transform, 15);
            // index and indexMin start equal, at 1 to 3.
            groundSlots[i] = new TerrainManager.Block { block = block, index = i + 1, indexMin = i + 1 };
            groundBlocks.Add(block);
        }
        ground.block1 = groundSlots[0];
        ground.block2 = groundSlots[1];
        ground.block3 = groundSlots[2];
        gms.block1 = groundSlots[0].block;
        gms.block2 = groundSlots[1].block;
        gms.block3 = groundSlots[2].block;

        // The air blocks: a 3 x 3 grid, columns of blocks 1-3, 4-6 and 7-9.
        AirTerrainManager air = new GameObject("Air Terrain Manager").AddComponent<AirTerrainManager>();
        air.GMS = gms;
        air.xPositionOffset = 0;
        air.plateauXStep = 15;
        air.yPositionOffset = -35;
        air.plateauYStep = 30;
        AirTerrainManager.Block[] airSlots = new AirTerrainManager.Block[9];
        for (int i = 0; i < 9; i++)
        {
            // For i = 5 this gives column 1 and row 2, so Air Block 6 sits at (30, 60) with indexX
            // 2 and indexY 2.
            int column = i / 3, row = i % 3;
            BlockPlateauTerrainBehavior block = Block("Air Block " + (i + 1), air.transform, new Vector3(15 * (column + 1), 30 * row, 0), true);
            GameObject bonus = Make("Speed Bonus", block.spawnPoint.transform, block.spawnPoint.transform.position, typeof(YMovementBetweenTwoPosition));
            bonus.tag = "Speed Bonus";
            BoxCollider trigger = bonus.AddComponent<BoxCollider>();
            // A 3-unit trigger cube reports contact but does not block bodies passing through it.
            trigger.size = new Vector3(3, 3, 3);
            trigger.isTrigger = true;
            // indexX runs 1 to 3 like the ground indices, while indexY runs 0 to 2.
            airSlots[i] = new AirTerrainManager.Block { block = block, indexX = column + 1, indexMinX = column + 1, indexY = row, indexMinY = row };
            airBlocks.Add(block);
        }
        air.block1 = airSlots[0];
        air.block2 = airSlots[1];
        air.block3 = airSlots[2];
        air.block4 = airSlots[3];
        air.block5 = airSlots[4];
        air.block6 = airSlots[5];
        air.block7 = airSlots[6];
        air.block8 = airSlots[7];
        air.block9 = airSlots[8];
        gms.airBlock1 = airSlots[0].block;
        gms.airBlock2 = airSlots[1].block;
        gms.airBlock3 = airSlots[2].block;
        gms.airBlock4 = airSlots[3].block;
        gms.airBlock5 = airSlots[4].block;
        gms.airBlock6 = airSlots[5].block;
        gms.airBlock7 = airSlots[6].block;
        gms.airBlock8 = airSlots[7].block;
        gms.airBlock9 = airSlots[8].block;
    }

    /// <summary>A block with two ground variants and a spawn point for its pickups.</summary>
    static BlockPlateauTerrainBehavior Block(string name, Transform parent, Vector3 position, bool airBlock)
    {
        BlockPlateauTerrainBehavior block = Make(name, parent, position).AddComponent<BlockPlateauTerrainBehavior>();
        block.airBlock = airBlock;
        // Two variant children, A and B, both at the block's point and tagged Terain_GroundBlock.
        foreach (string variant in new[] { " A", " B" })
            Make(name + variant, block.transform, position, typeof(Renderer)).tag = "Terain_GroundBlock";
        // Ground Block 1 at (15, 0) gets its spawn point at (22.5, -3.75), 0.75 above its ground's
        // top at -4.5. Air Block 1 gets (22.5, 2).
        block.spawnPoint = Make(name + " Spawn Point", block.transform, position + (airBlock ? new Vector3(7.5f, 2, 0) : new Vector3(7.5f, -3.75f, 0)));
        return block;
    }

    static void Solid(GameObject ground, Vector3 size)
    {
        // The Obstacle tag and a solid, non-trigger box mark this object as ground.
        ground.tag = "Obstacle";
        ground.AddComponent<BoxCollider>().size = size;
    }

    static void Monster(string name, Transform spawnPoint, float hp)
    {
        // The monster is a child of the spawn point, at its exact position.
        GameObject o = Make(name, spawnPoint, spawnPoint.position, typeof(Animator));
        o.tag = "Monster";
        BoxCollider trigger = o.AddComponent<BoxCollider>();
        trigger.size = new Vector3(1, 1.5f, 1);
        // A trigger 1 wide and 1.5 tall reports a projectile passing through without stopping it.
        trigger.isTrigger = true;
        MonsterBehavior monster = o.AddComponent<MonsterBehavior>();
        monster.hp = hp;
        monster.deathAnimationTime = 1;
    }

    void BuildHud(GameManagerScript gms)
    {
        // The HUD is a root panel that stays open, at the screen's middle (640, 360). Its children
        // take that point unless they are placed.
        Transform hud = Panel("HUD", null).transform;
        gms.goldText = Label("Gold", hud, "0");
        gms.gemText = Label("Gem", hud, "0");
        gms.distancePanel = UI("Distance Panel", hud);
        gms.distanceText = Label("Distance", gms.distancePanel.transform);
        // Names that end in Bar make Host print the image's fill amount instead of "shown".
        gms.distanceProgressionBar = Picture("Distance Bar", gms.distancePanel.transform);
        gms.speedPanel = UI("Speed Panel", hud);
        gms.speedText = Label("Speed", gms.speedPanel.transform);
        gms.speedProgressionBar = Picture("Speed Bar", gms.speedPanel.transform);
        gms.energyPanel = UI("Energy Panel", hud);
        gms.energyProgressionBar = Picture("Energy Bar", gms.energyPanel.transform);
        // Off the screen's top until a record brings it in.
        gms.newDistanceRecordText = (RectTransform)Label("New Record", hud, "New record !", 640, 800).transform;
        // The record text starts at y 800 and its target is at y 620, both at x 640.
        gms.newDistanceRecordTextTargetPosition = (RectTransform)UI("New Record Target", hud, 640, 620).transform;
        // The height panel starts closed. It sits under the HUD, so it is not listed among the
        // closed root panels.
        gms.HowFarIsTheGroundObject = Panel("Height", hud, false);
        gms.HowFarIsTheGroundText = Label("Height Text", gms.HowFarIsTheGroundObject.transform);
        gms.boostThanksToAdWatchedText = Label("Boosted Shots Left", hud);
        // A lambda, because the settings GUI is only assigned later in BuildSettings; the field is
        // read when the button is clicked.
        gms.upgradeButton = Press("Upgrade", hud, () => gms.canonParametreGUI.Open()).gameObject;
        // The two sound images are children of the Sound button.
        Transform sound = Press("Sound", hud, gms.ToggleSounds).transform;
        gms.imageSoundsOn = Picture("Sound On", sound);
        gms.imageSoundsOff = Picture("Sound Off", sound);
        Press("Quit", hud, gms.StopApplication);

        ShootingCursorBehavior shootingArea = UI("Shooting Area", hud).AddComponent<ShootingCursorBehavior>();
        shootingArea.GMS = gms;
        shootingArea.speed = 0.25f;
        // The power bar starts closed and holds the two progress images.
        shootingArea.powerBar = (RectTransform)Panel("Power Bar", shootingArea.transform, false).transform;
        shootingArea.progressBar1 = Picture("Power Rest Bar", shootingArea.powerBar);
        shootingArea.progressBar2 = Picture("Power Level Bar", shootingArea.powerBar);
        gms.shootingCursor = shootingArea;

        SuperPowerScript superPowerArea = gms.superPowerScript = UI("Super Power Area", hud).AddComponent<SuperPowerScript>();
        superPowerArea.GMS = gms;
    }

    /// <summary>A reward panel that waits below the screen and comes up into it to its target, with
    /// its two images and its text.</summary>
    static GameObject RewardPanel(string name, Transform parent, out RectTransform target, out Image image1, out Text text, out Image image2)
    {
        // Placed at (640, -200), below the screen, so Host's visibility test leaves out the panel
        // and its children until it moves.
        GameObject panel = UI(name, parent, 640, -200);
        // The target stays at the parent's point, which for the results and settings panels is
        // (640, 360).
        target = (RectTransform)UI(name + " Target", parent).transform;
        // The images and the text take the panel's position, so they too start off the screen.
        image1 = Picture(name + " Image 1", panel.transform);
        text = Label(name + " Text", panel.transform);
        image2 = Picture(name + " Image 2", panel.transform);
        return panel;
    }

    void BuildResults(GameManagerScript gms)
    {
        // Built open and closed only at the end, after all its children exist.
        GameObject results = Panel("Results", null);
        // The results menu sits on the panel object itself, so closing the panel deactivates the
        // menu's object too.
        FinDeTirMenu menu = gms.finDeTirMenu = results.AddComponent<FinDeTirMenu>();
        menu.GMS = gms;
        Transform t = results.transform;
        menu.quest1ValueText = Label("Distance Quest", t);
        menu.quest2ValueText = Label("Shots Quest", t);
        menu.quest3ValueText = Label("Kills Quest", t);
        menu.quest4ValueText = Label("Super Shot Quest", t);
        menu.quest1ProgressBar = Picture("Distance Quest Bar", t);
        menu.quest2ProgressBar = Picture("Shots Quest Bar", t);
        menu.quest3ProgressBar = Picture("Kills Quest Bar", t);
        menu.quest4ProgressBar = Picture("Super Shot Quest Bar", t);
        // The out arguments fill the menu's target, image and text fields directly.
        menu.questRewardPanel1 = RewardPanel("Reward 1", t, out menu.panelPosition1, out menu.ImageReward11, out menu.TextReward1, out menu.ImageReward12);
        menu.questRewardPanel2 = RewardPanel("Reward 2", t, out menu.panelPosition2, out menu.ImageReward21, out menu.TextReward2, out menu.ImageReward22);
        menu.questRewardPanel3 = RewardPanel("Reward 3", t, out menu.panelPosition3, out menu.ImageReward31, out menu.TextReward3, out menu.ImageReward32);
        menu.questRewardPanel4 = RewardPanel("Reward 4", t, out menu.panelPosition4, out menu.ImageReward41, out menu.TextReward4, out menu.ImageReward42);
        menu.quitButton = Press("Close Results", t, menu.Close).gameObject;
        // Once closed, the panel's labels still appear in Host's list of closed panels.
        results.SetActive(false);
    }

    void BuildSettings(GameManagerScript gms)
    {
        GameObject settings = Panel("Settings", null);
        Transform t = settings.transform;
        // The settings GUI and the daily quest GUI share this one panel object.
        CannonParametreGUI gui = gms.canonParametreGUI = settings.AddComponent<CannonParametreGUI>();
        gui.GMS = gms;
        gui.bulletText = Label("Bullet", t);
        gui.superPowerText = Label("Super Power", t);
        gui.colorImage = Picture("Colour", t);
        gui.forceText = Label("Force", t);
        gui.criticalText = Label("Critical", t);
        gui.energyImage = Picture("Energy Level Bar", t);
        gui.bounceImage = Picture("Bounce Level Bar", t);
        gui.maxDistanceText = Label("Best Distance", t);
        gui.maxSpeedText = Label("Best Speed", t);
        gui.maxKillText = Label("Best Kills", t);
        gui.remainingBoostedShootThanksToAdWatchedText = Label("Boosted Shots", t);
        // Plain RGB values, with purple at (0.5, 0, 0.5). None of them sums to 3, so an image
        // tinted with any of them shows its colour in the screen report.
        gui.red = new Color(1, 0, 0);
        gui.blue = new Color(0, 0, 1);
        gui.green = new Color(0, 1, 0);
        gui.purple = new Color(0.5f, 0, 0.5f);
        Press("Close Settings", t, gui.Close);
        // Bullet steps are 4 and colour steps are 1, matching the projectile list's layout of four
        // colours for each type.
        Press("Bullet +", t, () => gui.ChangeBulletIndex(4));
        Press("Bullet -", t, () => gui.ChangeBulletIndex(-4));
        Press("Colour +", t, () => gui.ChangeBulletIndex(1));
        Press("Colour -", t, () => gui.ChangeBulletIndex(-1));
        Press("Super Power +", t, () => gui.ChangeSuperPowerIndex(1));
        Press("Super Power -", t, () => gui.ChangeSuperPowerIndex(-1));

        DailyQuestModuleGUI daily = gms.DQMGUI = settings.AddComponent<DailyQuestModuleGUI>();
        daily.GMS = gms;
        // The three daily counters aim at 3 throws, 1 kill and 1 super shot.
        daily.quest1ValueToReach = 3;
        daily.quest2ValueToReach = 1;
        daily.quest3ValueToReach = 1;
        daily.quest1ProgressText = Label("Throws", t);
        daily.quest2ProgressText = Label("Kills", t);
        daily.quest3ProgressText = Label("Super Shots", t);
        daily.quest1ProgressBar = Picture("Throws Bar", t);
        daily.quest2ProgressBar = Picture("Kills Bar", t);
        daily.quest3ProgressBar = Picture("Super Shots Bar", t);
        // The fourth quest has a check box image in place of a counter.
        daily.quest4CheckBoxImage = Picture("Ad Watched", t);
        daily.numberOfDailyQuestRewardedText = Label("Daily Rewards", t);
        daily.claimButton = Press("Claim", t, daily.ClickOnClaimButton);
        Press("Daily Ad", t, daily.ClickOnAdButton);
        daily.annoncePanel = UI("Ad Announce", t);
        // One sprite per reward kind, each made by name.
        daily.forceSprite = new Sprite("Force");
        daily.criticalSprite = new Sprite("Critical");
        daily.energySprite = new Sprite("Energy");
        daily.bounceSprite = new Sprite("Bounce");
        daily.questPanel1 = UI("Daily Quest 1", t);
        daily.questPanel2 = UI("Daily Quest 2", t);
        daily.questPanel3 = UI("Daily Quest 3", t);
        daily.questRewardPanel1 = RewardPanel("Daily Reward 1", t, out daily.panelPosition1, out daily.ImageReward11, out daily.TextReward1, out daily.ImageReward12);
        daily.questRewardPanel2 = RewardPanel("Daily Reward 2", t, out daily.panelPosition2, out daily.ImageReward21, out daily.TextReward2, out daily.ImageReward22);
        daily.questRewardPanel3 = RewardPanel("Daily Reward 3", t, out daily.panelPosition3, out daily.ImageReward31, out daily.TextReward3, out daily.ImageReward32);
        // Closed after its children are built, like the results panel.
        settings.SetActive(false);
    }
}
