/*
 * Runs the cannon game's round loop. At startup it loads saved progress and shows a timed title
 * screen. Each throw fires the current projectile with a force built from upgrade levels and aim
 * precision, and every frame the HUD shows its speed, height and distance. When the throw ends, it
 * pays gold, resets the projectile, picks a new random one, refills the terrain blocks and saves.
 * The throw and stop steps are coroutines, and the projectile's isBeingThrown, isThrown and
 * isBeingStop flags carry the state between them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class GameManagerScript : MonoBehaviour {

    [Header("World element")]
    public CameraBehavior cameraBehavior;

    public GameObject plateau;

    public Transform projectilePosition;

    public Transform hiddenProjectilePosition;

    public ShootingCursorBehavior shootingCursor;

    public DailyQuestModuleGUI DQMGUI;

    public SuperPowerScript superPowerScript;
    /// <summary>
    /// Terrain blocks, three ground and nine air, each asked to SpawnSomething after every stopped
    /// throw so the level is repopulated for the next round.
    /// </summary>
    public BlockPlateauTerrainBehavior block1;
    public BlockPlateauTerrainBehavior block2;
    public BlockPlateauTerrainBehavior block3;
    public BlockPlateauTerrainBehavior airBlock1;
    public BlockPlateauTerrainBehavior airBlock2;
    public BlockPlateauTerrainBehavior airBlock3;
    public BlockPlateauTerrainBehavior airBlock4;
    public BlockPlateauTerrainBehavior airBlock5;
    public BlockPlateauTerrainBehavior airBlock6;
    public BlockPlateauTerrainBehavior airBlock7;
    public BlockPlateauTerrainBehavior airBlock8;
    public BlockPlateauTerrainBehavior airBlock9;

    public FinDeTirMenu finDeTirMenu;

    [Header("Particles prefabs")]
    public ParticleSystem shootingExplosion;
    public ParticleSystem solImpact;
    public ParticleSystem antiGravityParticle;
    public ParticleSystem magnetParticle;
    public ParticleSystem explosionParticle;
    public ParticleSystem confettiParticle;





    public CanonBehavior canon;
    public ProjectileBehavior projectile;

    [Header("Cannons & Projectiles")]
    public List<GameObject> projectileList = new List<GameObject>();
    public int currentProjectileIndex=0;
    public List<GameObject> cannonList = new List<GameObject>();
    public int currentCanonIndex=0;
    public Couleur couleur;

    
    public SuperPower superPower;

    
  


    [Header("Cannon color materials")]
    public Material blueMat;
    public Material redMat;
    public Material greenMat;
    public Material purpleMat;

    [Header("Throwing properties levels")]
    public int throwingForce = 1;
    public float ThrowingForce { get { 
            return Mathf.Sqrt(100* throwingForce); 
        } }
    
    /// <summary>
    /// Critical-shot level; its property adds 0.1 per level onto 1.4, so level 1 multiplies a
    /// perfect shot by 1.5 and level 3 by 1.7.
    /// </summary>
    public int superShootMultiplicator = 1;
    public float SuperShootMultiplicator { get { 
            return 1.4f+0.1f*superShootMultiplicator; 
        } 
    }

    /// <summary>
    /// Speed cap in whole units, since the setter truncates any fraction. LoadGame raises values
    /// below 20 to 30, and StopProjectile adds 150 after a round in which the projectile went
    /// faster than it.
    /// </summary>
    public int speedLimit = 1;
    public float SpeedLimit { 
        get { return speedLimit; }
        set { speedLimit = (int)value; }
    } 

    [Header("Boucing properties levels")]
    public int bounceResistance = 1;

    public float BounceResistance { 
        get { return 0.045f*(bounceResistance/1.2f); }
    }
    
    [Header("Player stats")]
    public int maxDistanceReached = 0;
    public float maxSpeed = 0;
    public int maxKill = 0;

    [Header("Other properties to level up")]
    public int energyLevel = 1;
    public float energy = 0;
    private int energyMax = 100;

    /// <summary>
    /// Energy is set to this cost at each throw and round end, and the HUD bar shows energy divided
    /// by it, so the bar reads full at those points; level 1 gives a cost of 2.
    /// </summary>
    public float EnergyCostPerUse { 
        get { return 1+ energyLevel; }
}

    [Header("UI Elements")]
    public Text goldText;
    public Text gemText;
    public Text speedText;

    public Image speedProgressionBar;
    public Text distanceText;
    public Image distanceProgressionBar;
    public RectTransform newDistanceRecordText;
    public RectTransform newDistanceRecordTextTargetPosition;
    /// <summary>
    /// Set by the first record of a throw so the record banner animates once per throw and the
    /// leaderboard is sent at stop; cleared in StopProjectile.
    /// </summary>
    private bool aNewDistanceHasBeenReached = false;
    public Image energyProgressionBar;
    
    public GameObject distancePanel;
    public GameObject energyPanel;
    public GameObject speedPanel;
    public GameObject upgradeButton;
    public CannonParametreGUI canonParametreGUI;


    public GameObject HowFarIsTheGroundObject;
    public Text HowFarIsTheGroundText;

    
    public GameObject ecranTitre;

    
    public GameObject adWatchingMenu;
    public Text boostThanksToAdWatchedText;



    [Header("Currency")]
    public int gold = 0;
    public int gem = 0;

    [Header("Audio source")]
    public AudioSource explosionShootAudio;
    public bool sounds;
    public Image imageSoundsOn;
    public Image imageSoundsOff;



    [Header("Autre")]
    public bool firstTimePlaying;

    public List<GameObject> particleOnProjectileDisplayer = new List<GameObject>();

    public int combienDeShootAvantDeDemanderUnePub;
    public int compteurShootAvantDeDemanderUnePub = 0;
    public int boostedShootsThanksToAdWatechd = 0;

    public Image ecranTitreProgressBar;
    /// <summary>
    /// Set in Update whenever the projectile exceeds speedLimit; read and cleared in
    /// StopProjectile.
    /// </summary>
    bool speedLimitHasBeenReached = false;

    [Header("Autre")]
    public int monsterKilledThisRound=0;
    public int numberOfTimePlayerClaimedRewardForQuests=0;

    public bool hasReviveThisRound = false;




    private void Awake()
    {
        // Only the index is set here; the projectile field itself is swapped to a list entry at
        // the end of each throw.
        currentProjectileIndex = UnityEngine.Random.Range(0, projectileList.Count);
        InitializeGame();
        // Reset so the title bar starts empty before the EcranTitre coroutine fills it.
        ecranTitreProgressBar.fillAmount = 0;
     
    }

    private void Start()
    {
        StartCoroutine(EcranTitre());

    }

    /// <summary>
    /// Mutes all audio during the title screen and waits 0.3 s. It then fills the bar at 0.8 per
    /// second, about 1.25 s, and waits 0.1 s more. Finally it restores the saved sound choice and
    /// hides the screen.
    /// </summary>
    IEnumerator EcranTitre()
    {
        AudioListener.volume = 0;
        yield return new WaitForSeconds(0.3f);
        for (float i = 0; i < 1; i += Time.deltaTime*0.8f)
        {
            ecranTitreProgressBar.fillAmount = i;
            yield return null;
        }
        yield return new WaitForSeconds(0.1f);
        AudioListener.volume = sounds ? 1 : 0;
        ecranTitre.SetActive(false);
    }

   

    private void Update()
    {
        
        UpdateUI();

        // A speed above the cap in any frame marks the round, so StopProjectile raises the cap by
        // 150.
        if (projectile.Speed > speedLimit) 
            speedLimitHasBeenReached = true;
        if (projectile.Speed > maxSpeed)
            maxSpeed = projectile.Speed;

        // Above a height of 30 the indicator shows the height truncated to an integer, e.g. 47.9
        // shows 47.
        if (projectile.transform.position.y > 30)
        {
            HowFarIsTheGroundObject.SetActive(true);
            HowFarIsTheGroundText.text = ((int)projectile.transform.position.y).ToString();
        }
        else
        {
            HowFarIsTheGroundObject.SetActive(false);
        }







        // Recovery when the projectile has dropped below -5. It is put back at -4.15 with z set to
        // 0. Its velocity direction is mirrored about the up axis, so downward motion turns upward
        // at the same magnitude. MultiplySpeed then applies BounceResistance.
        if (projectile.transform.position.y < -5)
        {
            print("Projectile a clippé sous la map");
            projectile.transform.position = new Vector3(projectile.transform.position.x, -4.15f, 0);
            projectile.GetComponent<Rigidbody>().velocity = Vector3.Reflect(projectile.GetComponent<Rigidbody>().velocity.normalized, Vector3.up) * (projectile.GetComponent<Rigidbody>().velocity.magnitude);
            projectile.MultiplySpeed(BounceResistance);
        }

        // Pins z to 0 every frame so the projectile stays in the x-y plane.
        projectile.transform.position = new Vector3(projectile.transform.position.x, projectile.transform.position.y, 0);
    }



    /// <summary>
    /// Refreshes the HUD every frame from the live projectile and the stored fields.
    /// </summary>
    private void UpdateUI()
    {
        speedText.text = Mathf.RoundToInt(projectile.Speed).ToString();
        // The speed bar is fullest at rest and empties toward the cap: with a cap of 30, speed 0
        // gives 0.76 clamped to 0.75, speed 15 gives 0.38, and any speed at or above 30 gives 0.
        speedProgressionBar.fillAmount = Mathf.Clamp((1 - projectile.Speed / SpeedLimit) * 0.76f, 0, 0.75f);
        // Before launch the text shows the saved record; during flight it shows the current
        // rounded distance and raises the record as soon as it is passed.
        if (!projectile.isThrown)
        {
            distanceText.text = "Max : " + maxDistanceReached;
            distanceProgressionBar.fillAmount = 0;
        }
           else
            {
            distanceText.text = Mathf.RoundToInt(projectile.DistanceReached).ToString();
            if (projectile.DistanceReached > maxDistanceReached)
            {
                // The record is stored rounded, e.g. 120.6 becomes 121.
                maxDistanceReached = Mathf.RoundToInt(projectile.DistanceReached);

                if (!aNewDistanceHasBeenReached)
                {
                    aNewDistanceHasBeenReached = true;
                    StartCoroutine(NewDistanceRecord());
                }
            }
            // Parses the rounded text set above, so it always matches the displayed number. The
            // maximum is still zero while the first throw's distance rounds to zero, so it counts
            // as at least 1 here.
            distanceProgressionBar.fillAmount = (int.Parse(distanceText.text)) / (float)Mathf.Max(maxDistanceReached, 1);
        }
        
        energyProgressionBar.fillAmount = energy / EnergyCostPerUse;
        boostThanksToAdWatchedText.text = boostedShootsThanksToAdWatechd.ToString();
        goldText.text = gold.ToString();
    }

    /// <summary>
    /// Order matters: the GUIs read values LoadGame has just filled, and ShowEcranTitle then saves,
    /// writing back what was loaded with firstTimePlaying cleared.
    /// </summary>
    void InitializeGame()
    {
        LoadGame();
        canonParametreGUI.UpdateUI();
        DQMGUI.UpdateUI();
        ShowEcranTitle();
        

    }

    /// <summary>
    /// Writes each persistent value under a string key; a key must match the one LoadGame reads, or
    /// that value is not found on the next launch.
    /// </summary>
    public void SaveGame()
    {
        BayatGames.SaveGameFree.SaveGame.Save("bullet index", currentProjectileIndex);
        BayatGames.SaveGameFree.SaveGame.Save("superpower index", canonParametreGUI.superPowerindex);
        BayatGames.SaveGameFree.SaveGame.Save("throwing force level", throwingForce);
        BayatGames.SaveGameFree.SaveGame.Save("critical level", superShootMultiplicator);
        BayatGames.SaveGameFree.SaveGame.Save("energy level", energyLevel);
        BayatGames.SaveGameFree.SaveGame.Save("bounce level", bounceResistance);
        BayatGames.SaveGameFree.SaveGame.Save("distance max", maxDistanceReached);
        BayatGames.SaveGameFree.SaveGame.Save("speed max", maxSpeed);
        BayatGames.SaveGameFree.SaveGame.Save("kill max", maxKill);
        BayatGames.SaveGameFree.SaveGame.Save("speed limit", speedLimit);
        BayatGames.SaveGameFree.SaveGame.Save("quest1value", finDeTirMenu.quest1Value);
        BayatGames.SaveGameFree.SaveGame.Save("quest2value", finDeTirMenu.quest2Value);
        BayatGames.SaveGameFree.SaveGame.Save("quest3value", finDeTirMenu.quest3Value);
        BayatGames.SaveGameFree.SaveGame.Save("quest4value", finDeTirMenu.quest4Value);
        BayatGames.SaveGameFree.SaveGame.Save("audio pref", sounds);
        BayatGames.SaveGameFree.SaveGame.Save("first time", firstTimePlaying);
        BayatGames.SaveGameFree.SaveGame.Save("remaining boosted shoot", boostedShootsThanksToAdWatechd);
        BayatGames.SaveGameFree.SaveGame.Save("player level", numberOfTimePlayerClaimedRewardForQuests);
        BayatGames.SaveGameFree.SaveGame.Save("quest1ValueToReach", finDeTirMenu.quest1ValueToReach);
        BayatGames.SaveGameFree.SaveGame.Save("quest2ValueToReach", finDeTirMenu.quest2ValueToReach);
        BayatGames.SaveGameFree.SaveGame.Save("quest3ValueToReach", finDeTirMenu.quest3ValueToReach);
        BayatGames.SaveGameFree.SaveGame.Save("quest4ValueToReach", finDeTirMenu.quest4ValueToReach);
        BayatGames.SaveGameFree.SaveGame.Save("gold", gold);
        BayatGames.SaveGameFree.SaveGame.Save("gem", gem);



    }

    /// <summary>
    /// Reads saved values back. Upgrade levels read as 0 are treated as unset and start at 1, and a
    /// speed limit under 20 becomes 30. Booleans and quest targets are checked with Exists first,
    /// since a saved false or 0 could be real. Missing ones get defaults: sound on, first time
    /// true, and targets 100, 5, 2 and 1.
    /// </summary>
    public void LoadGame()
    {
      

        throwingForce = BayatGames.SaveGameFree.SaveGame.Load<int>("throwing force level");
        superShootMultiplicator = BayatGames.SaveGameFree.SaveGame.Load<int>("critical level");
        energyLevel = BayatGames.SaveGameFree.SaveGame.Load<int>("energy level");
        bounceResistance = BayatGames.SaveGameFree.SaveGame.Load<int>("bounce level");
        
        if (throwingForce == 0)
            throwingForce = 1;
        if (superShootMultiplicator == 0)
            superShootMultiplicator = 1;
        if (energyLevel == 0)
            energyLevel = 1;
        if (bounceResistance == 0)
            bounceResistance = 1;


        maxDistanceReached = BayatGames.SaveGameFree.SaveGame.Load<int>("distance max");
        maxSpeed = BayatGames.SaveGameFree.SaveGame.Load<float>("speed max");
        maxKill = BayatGames.SaveGameFree.SaveGame.Load<int>("kill max");
        canonParametreGUI.superPowerindex = BayatGames.SaveGameFree.SaveGame.Load<int>("superpower index");
        speedLimit = BayatGames.SaveGameFree.SaveGame.Load<int>("speed limit");
        if (speedLimit < 20)
            speedLimit = 30;

        finDeTirMenu.quest1Value = BayatGames.SaveGameFree.SaveGame.Load<int>("quest1value");
        finDeTirMenu.quest2Value = BayatGames.SaveGameFree.SaveGame.Load<int>("quest2value");
        finDeTirMenu.quest3Value = BayatGames.SaveGameFree.SaveGame.Load<int>("quest3value");
        finDeTirMenu.quest4Value = BayatGames.SaveGameFree.SaveGame.Load<int>("quest4value");

        if (BayatGames.SaveGameFree.SaveGame.Exists("audio pref"))
        {
            sounds = BayatGames.SaveGameFree.SaveGame.Load<bool>("audio pref");

        }
        else
            sounds = true;
        // Applies the sound choice to the icons and the global listener volume; EcranTitre
        // overrides the volume while the title screen shows and restores it afterwards.
        if (sounds)
        {
            
            imageSoundsOn.gameObject.SetActive(true);
            imageSoundsOff.gameObject.SetActive(false);

            AudioListener.volume = 1;
        }
        else
        {
           
            imageSoundsOn.gameObject.SetActive(false);
            imageSoundsOff.gameObject.SetActive(true);

            AudioListener.volume = 0;

        }

        if (BayatGames.SaveGameFree.SaveGame.Exists("first time"))
        {
            firstTimePlaying = BayatGames.SaveGameFree.SaveGame.Load<bool>("first time");
        }
        else firstTimePlaying = true;

        boostedShootsThanksToAdWatechd = BayatGames.SaveGameFree.SaveGame.Load<int>("remaining boosted shoot");

        numberOfTimePlayerClaimedRewardForQuests = BayatGames.SaveGameFree.SaveGame.Load<int>("player level");
        gold = BayatGames.SaveGameFree.SaveGame.Load<int>("gold");
        gem = BayatGames.SaveGameFree.SaveGame.Load<int>("gem");

        if (BayatGames.SaveGameFree.SaveGame.Exists("quest1ValueToReach"))
            finDeTirMenu.quest1ValueToReach = BayatGames.SaveGameFree.SaveGame.Load<int>("quest1ValueToReach");
        else
            finDeTirMenu.quest1ValueToReach = 100;

        if (BayatGames.SaveGameFree.SaveGame.Exists("quest2ValueToReach"))
            finDeTirMenu.quest2ValueToReach = BayatGames.SaveGameFree.SaveGame.Load<int>("quest2ValueToReach");
        else
            finDeTirMenu.quest2ValueToReach = 5;

        if (BayatGames.SaveGameFree.SaveGame.Exists("quest3ValueToReach"))
            finDeTirMenu.quest3ValueToReach = BayatGames.SaveGameFree.SaveGame.Load<int>("quest3ValueToReach");
        else
            finDeTirMenu.quest3ValueToReach = 2;

        if (BayatGames.SaveGameFree.SaveGame.Exists("quest4ValueToReach"))
            finDeTirMenu.quest4ValueToReach = BayatGames.SaveGameFree.SaveGame.Load<int>("quest4ValueToReach");
        else
            finDeTirMenu.quest4ValueToReach = 1;

    }





    /// <summary>
    /// Shows only the cannon at index i and records it; i must be a valid index of cannonList, or
    /// the List indexer throws after every cannon has already been hidden.
    /// </summary>
    void ChangeCannon(int i)
    {
        foreach (var item in cannonList)
        {
            item.SetActive(false);
        }
        cannonList[i].SetActive(true);
        currentCanonIndex = i;
    }

    /// <summary>
    /// Same pattern for projectiles: all are hidden first, so an invalid i leaves none visible when
    /// the indexer throws.
    /// </summary>
    void ChangeProjectile(int i)
    {
        foreach (var item in projectileList)
        {

            item.SetActive(false);
        }
        projectileList[i].SetActive(true);
        currentProjectileIndex = i;
    }

    /// <summary>
    /// Flips the sound preference, updates icons and listener volume, and saves at once so the
    /// choice survives a quit.
    /// </summary>
    public void ToggleSounds()
    {
        sounds = !sounds;


        if (sounds)
        {

            imageSoundsOn.gameObject.SetActive(true);
            imageSoundsOff.gameObject.SetActive(false);

            AudioListener.volume = 1;
        }
        else
        {

            imageSoundsOn.gameObject.SetActive(false);
            imageSoundsOff.gameObject.SetActive(true);

            AudioListener.volume = 0;

        }
        SaveGame();
    }



    /// <summary>
    /// Opens the title screen and clears the first-time flag, saving at once so later launches load
    /// it as false.
    /// </summary>
    public void ShowEcranTitle()
    {
        ecranTitre.SetActive(true);
        firstTimePlaying = false;
        SaveGame();
    }

    /// <summary>
    /// Saves before quitting, so nothing changed since the last save is lost.
    /// </summary>
    public void StopApplication()
    {
        SaveGame();
        Application.Quit();
    }

    /// <summary>
    /// First half of a round, run as a coroutine. It marks the projectile as being thrown, shows
    /// the flight panels, hides the upgrade button and clears the revive flag. It then counts the
    /// throw toward the first quest without passing its target.
    /// </summary>
    public IEnumerator ThrowProjectile()
    {



        projectile.isBeingThrown = true;
        distancePanel.SetActive(true);
        energyPanel.SetActive(true);
        speedPanel.SetActive(true);
        upgradeButton.SetActive(false);
        hasReviveThisRound = false;

        if (DQMGUI.quest1Value < DQMGUI.quest1ValueToReach)
            DQMGUI.quest1Value++;


        // A precision above 0.98 counts as a perfect shot: confetti at the muzzle here, and
        // further down a larger force and the super-shot flag for the end menu.
        if (shootingCursor.Precision > 0.98f)
        {
            confettiParticle.transform.position = canon.shootingPoint.position;
            confettiParticle.Play();
        }

        // Mouvement du projectile
        for (float i = 0; i < 1; i += 0.1f)
        {
            
            // Slides the projectile from its rest point toward the hidden point by 0.1 per frame,
            // about ten frames; i stays below 1 so the slide stops short, and the projectile is
            // then moved to the muzzle.
            projectile.transform.position = Vector3.Lerp(projectilePosition.position, hiddenProjectilePosition.position, i);
            yield return null;
        }


        canon.GetComponent<AudioSource>().Play();

        shootingExplosion.transform.position = canon.shootingPoint.position;
        shootingExplosion.Play();

        projectile.transform.position = canon.shootingPoint.position;

        float multiplicator = 1;
        print("Précision du tir : " + shootingCursor.Precision);
        if (shootingCursor.Precision > 0.98f)
        {
            multiplicator = SuperShootMultiplicator;

            if (DQMGUI.quest3Value < DQMGUI.quest3ValueToReach)
                DQMGUI.quest3Value++;

            finDeTirMenu.superShot = true;
        }
        else
        {
            finDeTirMenu.superShot = false;
        }



        float adMultiplicator = 1f;
        

        // Force is the level strength times precision times the shot multiplier times an ad factor
        // of 1. Example: throwing level 4 gives 20; a 0.9 shot gives 18, while a 0.99 shot at
        // critical level 1 gives 20 × 0.99 × 1.5 = 29.7.
        float force = ThrowingForce * shootingCursor.Precision * multiplicator* adMultiplicator;
        print("Force du tir : " + force);
        // Applied as one impulse along the barrel's local right axis, so the aim comes from how
        // partToRotate is rotated.
        projectile.GetComponent<Rigidbody>().AddForce(canon.partToRotate.transform.right * force, ForceMode.Impulse);
        projectile.isThrown = true;

        energy = EnergyCostPerUse;
    }

    /// <summary>
    /// Second half of a round. The isBeingStop check makes repeated calls during the one-second
    /// pause do nothing. It halts the projectile, plays its effects and notifies the super power.
    /// It submits the record to the leaderboard only if this throw set one.
    /// </summary>
    public IEnumerator StopProjectile()
    {
        if (!projectile.isBeingStop)
        {
            projectile.isBeingStop = true;
            projectile.GetComponent<Rigidbody>().velocity = Vector3.zero;
            projectile.GetComponent<ParticleSystem>().Stop();
            projectile.GetComponent<AudioSource>().Play();
            projectile.PlayParticleOnDeath();
            superPowerScript.ProjectileIsStopped();

            if (aNewDistanceHasBeenReached)
            {
                PlayGameScript.AddScoreToLeaderboard(GPGSIds.leaderboard_high_score, maxDistanceReached);
            }

            // The pause lets the stop effects play before the end menu opens.
            yield return new WaitForSeconds(1f);

            finDeTirMenu.Open();

            // Pays one gold per unit of rounded distance, e.g. 137.6 gives 138. This must run
            // before the projectile is swapped below, since the distance is read from the current
            // one.
            AddCurrency(Mathf.RoundToInt(projectile.DistanceReached), 0);
            // Clearing the flags returns UpdateUI to showing the saved record and lets the next
            // throw start.
            projectile.isBeingThrown = false;
            projectile.isThrown = false;
            projectile.isBeingStop = false;
            upgradeButton.SetActive(true);

            projectile.transform.position = projectilePosition.position;
            projectile.GetComponent<ParticleSystem>().Play();
            
            // Picks the next projectile at random, possibly the same one. It hides the old object,
            // activates the new one and points the camera and colour panel at it.
            currentProjectileIndex = UnityEngine.Random.Range(0, projectileList.Count);
            projectile.gameObject.SetActive(false);
            projectile = projectileList[currentProjectileIndex].GetComponent<ProjectileBehavior>();
            projectile.gameObject.SetActive(true);
            cameraBehavior.target = projectile.transform;
            canonParametreGUI.UpdateColorInformation();
            
            aNewDistanceHasBeenReached = false;
            // The cap rises by 150 only when this round went past it.
            if (speedLimitHasBeenReached)
            {
                speedLimit += 150;
            }
            speedLimitHasBeenReached = false;
            // Round state is reset for the next throw, and ProjectileIsStopped is called a second
            // time after the swap.
            energy = EnergyCostPerUse;
            monsterKilledThisRound = 0;
            superPowerScript.ProjectileIsStopped();

            block1.SpawnSomething();
            block2.SpawnSomething();
            block3.SpawnSomething();

            airBlock1.SpawnSomething();
            airBlock2.SpawnSomething();
            airBlock3.SpawnSomething();
            airBlock4.SpawnSomething();
            airBlock5.SpawnSomething();
            airBlock6.SpawnSomething();
            airBlock7.SpawnSomething();
            airBlock8.SpawnSomething();
            airBlock9.SpawnSomething();

            // Saves records, gold, quest progress and the new speed cap at the end of every round.
            SaveGame();
        }
    }

    /// <summary>
    /// Moves the record banner toward its target over about ten frames, holds it for one second,
    /// then moves it back. Each frame lerps from the banner's current position with a rising
    /// factor, so it eases in and ends close to the target.
    /// </summary>
    public IEnumerator NewDistanceRecord()
    {
        RectTransform rt = newDistanceRecordText.GetComponent<RectTransform>();
        Vector3 initialPos = rt.localPosition;
        for (float i = 0; i < 1; i += 0.1f)
        {

            rt.localPosition = Vector3.Lerp(rt.localPosition, newDistanceRecordTextTargetPosition.localPosition, i);
            yield return null;
        }

        yield return new WaitForSeconds(1f);

        for (float i = 0; i < 1; i += 0.1f)
        {

            rt.localPosition = Vector3.Lerp(rt.localPosition, initialPos, i);
            yield return null;
        }
    }

    /// <summary>
    /// Rewarded ads are handled by the daily quest GUI.
    /// </summary>
    public void AdWatching()
    {
        DQMGUI.ShowRewardedAd();
    }

    /// <summary>
    /// Adds c gold and g gems with no bounds check; UpdateUI writes only the gold text each frame.
    /// </summary>
    public void AddCurrency(int c, int g)
    {
        gold += c;
        gem += g;
    }

   

}
