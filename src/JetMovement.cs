/*
 * Flies a jet by tilt and touch each frame, drains fuel, fires bullets and missiles from screen
 * buttons, and redraws health and fuel bars sized from the screen. The static gamestat selects
 * what runs: 0 is flight, 1 the pause menu, 2 a failed mission, 3 a completed mission, 4 the store
 * and 5 the coin purchase panel. GameControllerMethod, missionFail and missionComplete switch
 * between these states on touch 0. Coins, ranks and refill counts load from PlayerPrefs in Start
 * and are written back every frame. MoneyC and RankC total them on the result screens from
 * snapshots taken at load.
 */
using UnityEngine;


/// <summary>
/// Needs a Radar component on the same object, since Start, the pause menu and every result screen
/// toggle it through GetComponent.
/// </summary>
public class JetMovement : MonoBehaviour
{
    //INITIALIZATION
    public float SpeedJ, SpeedA, LR, SpeedR;    

    /// <summary>
    /// tilt scales the visual pitch and roll that Update sets on jet, which is the object actually
    /// moved.
    /// </summary>
    public GameObject jet; public float tilt; 
    /// <summary>
    /// ty and tx are this frame's scaled forward and sideways tilt. extra accumulates yaw in
    /// degrees across frames and is applied as the jet's y rotation.
    /// </summary>
    public float ty, tx, extra;
    public int HEALTH; 
    /// <summary>
    /// One-shot flags. a lets the background loop start once per return to flight. bc lets the
    /// first completed frame set ab to 1. ab lets missionComplete unlock a level once and lets
    /// NextLevel advance MenuController.i once.
    /// </summary>
    public int a, ab, bc;
    public GUITexture InstructionsScreen;
    /// <summary>
    /// Instruction step counter, static so it survives scene loads. Start shows the instruction
    /// screen only when it is 1 and otherwise parks it at 100. Every left-half tap in Speedl adds
    /// one, and Update restores the HUD while it is between 5 and 10.
    /// </summary>
    public static int instruc;


    public GUITexture FBGI, FFGI;
    /// <summary>
    /// Ffgih and fbL are the fuel bar's filled and full heights in pixels, and fuelBarheight is its
    /// width. Fueltime is the amount of fuel drained per second of scaled time.
    /// </summary>
    public float Ffgih, Fueltime, fuelBarheight, fbL;    
    [SerializeField]
    public static float curFuel;
    public float maxFuel = 100f; 
    
    
    public GUITexture BGHealth;    
    public GUITexture FGHealth;
    
    /// <summary>
    /// Width in pixels of the filled health bar, recomputed each frame by Health().
    /// </summary>
    public float fgih;
   
   
    public GameObject bulletpartical;    
    public float healthBarLength, HBH;
    
    

    public Transform centerObject;
    public float mapScale;
   
    
    public GameObject Bullet;    
    public GameObject spawningPoint; 
    public float firefreq;
    /// <summary>
    /// Time of the last bullet; a new one fires only once Time.time passes lastshot + firefreq.
    /// </summary>
    private float lastshot;
    public float mfirefreq;
    /// <summary>
    /// Shared cooldown timestamp. Missile launches and both refill buttons set it and check it
    /// against mfirefreq, so using one delays the others.
    /// </summary>
    private float mlastshot;

    public GameObject Missile;
    /// <summary>
    /// Missiles launched since load. Accepted presses one to four each fire from M1 to M4 in turn
    /// and hide that launcher.
    /// </summary>
    public int MCount;
    public GameObject M1, M2, M3, M4,M5,M6;

    private Transform mytranform;
        
    public float X;
    public float Y;
    /// <summary>
    /// BButton and MButton are hit-tested for bullet and missile fire, and restoreHB and refuelB
    /// spend a stored refill. ExitStore leaves the store or the purchase panel.
    /// </summary>
    public GUITexture BButton, MButton, restoreHB, refuelB ,pauseButton ,ExitStore, pausedScrn;    

    public GUITexture main_menu_Button; public Texture main_menuUp, main_menuDown;
    public GUITexture resume_Button; public Texture resumeUp, resumeDown;
    public GUITexture NextLevelButton; public Texture NextLevelUp, NextLevelDown;

    public Vector2 mapCenter;
    public GUITexture gameovrscrn, MainScreen,MissionCompScr, StoreScreen;

    public GUIText MoneyEarned; public int MoneyE;
    /// <summary>
    /// tMoney is the running coin total that is shown and saved. TMS is the total taken at load or
    /// after a store change, and MoneyC adds this level's earnings to it.
    /// </summary>
    public GUIText TotalMoney; public static int tMoney; public static int TMS;

    public GUIText RanksEarned; public int RanksE;
    /// <summary>
    /// TRanks is the running rank total; TRS is its value at load, which RankC adds this level's
    /// ranks to.
    /// </summary>
    public GUIText TotalRanks; public static int TRanks; public int TRS;
        
    /// <summary>
    /// Allows one interstitial per result screen. The failed and completed branches of Update
    /// request an ad only while this is true and then clear it.
    /// </summary>
    public bool ads;
    public GUITexture statusBar;
    public GUITexture replay_button; public Texture replayUp, replayDown;
    public GUITexture playAgain_button; public Texture playAgainUp, playAgainDown;
    public GUITexture store_button; public Texture storeUp, storeDown;
    public GUITexture HealthP_button; public Texture HealthPUp, HealthPDown;
    public GUIText HealthCountText; public int HealthCounter;
    public GUITexture FuelP_button; public Texture FuelPUp, FuelPDown;
    public GUIText FuelCountText; public int FuelCounter;
    /// <summary>
    /// Seconds since the mission ended, used to wait 0.8 s before the result screen. It stops
    /// growing once time is frozen but stays above 0.8, so the result branch keeps running every
    /// frame.
    /// </summary>
    public float timcount;
    
    public GUIText EnemyLeft, totalEnemy,Slash;
    public int RemainingEnemy;    
    public string tagFilter = "Enemy";
    public float maxDist = 200;
    /// <summary>
    /// Static so other classes can read or set it; Start resets it to 0 on every load.
    /// </summary>
    public static int gamestat;
    public int Enemykilled; public GUIText EnemyKResult;
    /// <summary>
    /// Kill target for the level; the mission completes as soon as Enemykilled equals it.
    /// </summary>
    public int totalenmey;

    //sound

    public AudioSource Source;
    /// <summary>
    /// clips[0] is played for bullets and clips[1] for missiles, so both entries must exist before
    /// the first shot.
    /// </summary>
    public AudioClip[] clips;

    //JoyStick

    public GameObject ThursterLeft;
    public GameObject ThursterRight;    
    /// <summary>
    /// These Touch values replace SpeedJ, SpeedA and SpeedR while a boost touch on the left half is
    /// active.
    /// </summary>
    public float jetAccelSpeedTouch;
    public float JetSpeedTouch;
    public float JetRotationTouch;

     public GUIText FUELCountPaused; public GUIText HealthCountPaused;
    /// <summary>
    /// Shared health. It is reset to 100 in Start, refilled to 100 by the restore button, clamped
    /// to 0–maxHealth in Health() and truncated into HEALTH for scoring.
    /// </summary>
    public static float curHealth = 100f;
    public float maxHealth = 100f;
    
    //Mobile Controls

    public Vector3 AxisZ;
    
    /// <summary>
    /// Calibrate is 1 until the first Update stores 65% of the current forward tilt in AdjY, so the
    /// pose held at level start reads near zero.
    /// </summary>
    public int Calibrate;
    public float AdjY;

    public GUITexture purchaseScren;
    public GUITexture buyButton_1; public Texture buyButton_1upstate; public Texture buyButton_1Downstate;
    public GUITexture buyButton_2; public Texture buyButton_2upstate; public Texture buyButton_2Downstate;
    public GUITexture buyButton_3; public Texture buyButton_3upstate; public Texture buyButton_3Downstate;
    public string InAppKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY"; //obtained from the Services tab of Unity editor
    
    public GUITexture taptoBoost;
    public GUITexture healthFuelButonmsg;
    /// <summary>
    /// Whether the boost and refill hints show. Start and every Update re-enable the hints while it
    /// is true, and the first left-half tap clears it.
    /// </summary>
    public static bool levelinstruction;

    public AudioClip ButtonSound;

    //admob
    public GameObject Ads, instruction;

    public static bool inAppDone;

    //---------------------------------------    

    // Use this for initialization
    void Awake()
    {
        // The engine allows no Screen calls in field initializers, so the sizes are set here.
        X = Screen.width / 13.8f;
        Y = Screen.height / 7.8f;
        // Screen.height / 3 is integer division done before the Vector2 is built. At 1920×1080,
        // mapCenter is (384, 360) and X and Y come to about 139.1 and 138.5.
        mapCenter = new Vector2((Screen.width / 5f), (Screen.height / 3));
    }

    public float roll_calibrate;
    public float roll;

    public void Start()
    {
        roll_calibrate = roll;
        // Ads start only once the user's consent choice has been recorded, and InterstitialAd
        // still checks availability before showing one.
        if(Advertisements.Instance.UserConsentWasSet())
            Advertisements.Instance.Initialize();

        ads = true;

        // Calibrate 1 makes the first Update take the tilt baseline, and a 1 starts the background
        // loop on the first flying frame. bc 1 arms the one-time unlock on the complete screen.
        Calibrate = 1; AdjY = 0; a = 1; bc = 1;

        timcount = 0;
        curHealth = 100;
        Enemykilled = 0;
        MCount = 0;
        curFuel = 100;
        // Stores this scene's build index under the Main_Menu key.
        PlayerPrefs.SetInt("Main_Menu", Application.loadedLevel);

        // Every HUD element is sized as a fraction of the screen so the layout scales with
        // resolution. Each inset keeps its origin at 0,0, and only width and height change.
        BButton.pixelInset = new Rect(0, 0, Screen.width / 5.333f, Screen.height / 4.571f);
        MButton.pixelInset = new Rect(0, 0, Screen.width / 5.333f, Screen.height / 4.571f);
        restoreHB.pixelInset = new Rect(0, 0, Screen.width / 16f, Screen.height / 10.666667f);
        refuelB.pixelInset = new Rect(0, 0, Screen.width / 19.2f, Screen.height / 12.8f);
        pauseButton.pixelInset = new Rect(0, 0, Screen.width / 16f, Screen.height / 10.666667f);
        ExitStore.pixelInset = new Rect(0, 0, Screen.width / 13.714285f, Screen.height / 9.14285f);

        pausedScrn.pixelInset = new Rect(0, 0, Screen.width / 1.0666667f, Screen.height / 10f);
        statusBar.pixelInset = new Rect(0, 0, Screen.width / 1.0666667f, Screen.height / 10f);

        MainScreen.pixelInset = new Rect(0, 0, Screen.width / 1f, Screen.height / 1f);
        MissionCompScr.pixelInset = new Rect(0, 0, Screen.width / 1.0666667f, Screen.height / 1.88235f);
        gameovrscrn.pixelInset = new Rect(0, 0, Screen.width / 1.0666667f, Screen.height / 1.88235f);

        main_menu_Button.pixelInset = new Rect(0, 0, Screen.width / 4.8f, Screen.height / 5.51724f);
        resume_Button.pixelInset = new Rect(0, 0, Screen.width / 4.8f, Screen.height / 5.51724f);
        replay_button.pixelInset = new Rect(0, 0, Screen.width / 4.8f, Screen.height / 5.51724f);
        NextLevelButton.pixelInset = new Rect(0, 0, Screen.width / 4.8f, Screen.height / 5.51724f);
        playAgain_button.pixelInset = new Rect(0, 0, Screen.width / 4.8f, Screen.height / 5.51724f);
        store_button.pixelInset = new Rect(0, 0, Screen.width / 4.8f, Screen.height / 5.51724f);
        
        HealthP_button.pixelInset = new Rect(0, 0, Screen.width / 6f, Screen.height / 7.111111f);
        FuelP_button.pixelInset = new Rect(0, 0, Screen.width / 6f, Screen.height / 7.111111f);
        StoreScreen.pixelInset = new Rect(0, 0, Screen.width / 1f, Screen.height / 1f);
        
        // Screen.width / 24 is integer division, so RoundToInt receives an already truncated
        // value. A 1920-wide screen gives 80 here, 32 for the /60 sizes and 53 for the /36 sizes
        // below.
        totalEnemy.fontSize = Mathf.RoundToInt(Screen.width / 24);
        EnemyLeft.fontSize = Mathf.RoundToInt(Screen.width / 24);
        Slash.fontSize = Mathf.RoundToInt(Screen.width / 24);

        FuelCountText.fontSize = Mathf.RoundToInt(Screen.width / 60);
        HealthCountText.fontSize = Mathf.RoundToInt(Screen.width / 60);

        TotalMoney.fontSize = Mathf.RoundToInt(Screen.width / 36);
        TotalRanks.fontSize = Mathf.RoundToInt(Screen.width / 36);
        EnemyKResult.fontSize = Mathf.RoundToInt(Screen.width / 36);
        MoneyEarned.fontSize = Mathf.RoundToInt(Screen.width / 36);
        RanksEarned.fontSize = Mathf.RoundToInt(Screen.width / 36);
        FUELCountPaused.fontSize = Mathf.RoundToInt(Screen.width / 36);
        HealthCountPaused.fontSize = Mathf.RoundToInt(Screen.width / 36);
        purchaseScren.pixelInset = new Rect(0, 0, Screen.width / 1f, Screen.height / 1f);
        buyButton_1.pixelInset = new Rect(0, 0, Screen.width / 4.444f, Screen.height / 2.962f);
        buyButton_2.pixelInset = new Rect(0, 0, Screen.width / 4.444f, Screen.height / 2.962f);
        buyButton_3.pixelInset = new Rect(0, 0, Screen.width / 4.444f, Screen.height / 2.962f);

        healthFuelButonmsg.pixelInset = new Rect(0, 0, Screen.width / 2.5f, Screen.height / 1.6666f);
        taptoBoost.pixelInset = new Rect(0, 0, Screen.width / 2.5f, Screen.height / 1.666f);
        InstructionsScreen.pixelInset = new Rect(0, 0, Screen.width / 1f, Screen.height / 1f);

        // Adds an AudioSource for weapon sounds that does not play on awake. The
        // GetComponent<AudioSource>() calls elsewhere get whichever AudioSource the engine returns
        // first on this object, for the background loop and button clicks.
        Source = gameObject.AddComponent<AudioSource>();
        Source.playOnAwake = false;
        // Time.timeScale is global and keeps its value across scene loads, and pause and the
        // result screens leave it at 0, so each load resets it here.
        Time.timeScale = 1;


        // With instruc at 1 the level starts frozen behind the instruction screen, with the HUD
        // and Radar hidden. Update still runs at timescale 0, so taps in Speedl can advance
        // instruc until it reaches 5. Any other value is set to 100, far outside the 5–10 window
        // that Update checks.
        if (instruc == 1)
        {            
            InstructionsScreen.gameObject.SetActive(true);
            Time.timeScale = 0;
            BButton.gameObject.SetActive(false);
            MButton.gameObject.SetActive(false);
            FFGI.gameObject.SetActive(false);
            FBGI.gameObject.SetActive(false);
            FGHealth.gameObject.SetActive(false);
            BGHealth.gameObject.SetActive(false);
            pauseButton.gameObject.SetActive(false);
            refuelB.gameObject.SetActive(false);
            restoreHB.gameObject.SetActive(false);
            gameObject.GetComponent<Radar>().enabled = false;
            totalEnemy.gameObject.SetActive(false);
            EnemyLeft.gameObject.SetActive(false);
            Slash.gameObject.SetActive(false);
            FuelCountText.gameObject.SetActive(false);
            HealthCountText.gameObject.SetActive(false);           
        }
        else
            instruc = 100;

        // The hints stay up across loads while the static flag is set; the first boost tap clears
        // it.
        if (levelinstruction == true)
        {
            healthFuelButonmsg.gameObject.SetActive(true);
            taptoBoost.gameObject.SetActive(true);
        }


        // Reads the highest unlocked value so missionComplete can compare it with
        // MenuController.i.
        MenuController.keyy = PlayerPrefs.GetInt("Keyy", 0);
        PlayerPrefs.Save();

        gamestat = 0;
        // Refill counts, coins and ranks default to 0 on first run. TRS and TMS keep the totals at
        // load, so MoneyC and RankC can add earnings without compounding.
        FuelCounter = PlayerPrefs.GetInt("Fuel", 0);
        HealthCounter = PlayerPrefs.GetInt("Health", 0);
        tMoney = PlayerPrefs.GetInt("Money", 0);
        TRanks = PlayerPrefs.GetInt("Ranks", 0);
        TRS = TRanks; TMS = tMoney;

    }
    
    // Update is called once per frame
    void Update()
    {
        // While instruc is 5–10 and the game is in play, this runs every frame and forces
        // levelinstruction back to true. The boost hints cannot be cleared until the tap that takes
        // instruc from 10 to 11.
        if (instruc >= 5 && instruc <= 10 && gamestat == 0)
        {            
            // Example: starting from 1, four left-half taps bring instruc to 5. That frame hides
            // the instruction screen, unfreezes time and restores the HUD, and the same steps
            // repeat each frame until instruc passes 10.
            InstructionsScreen.gameObject.SetActive(false);
            Time.timeScale = 1;
            levelinstruction = true;            
                BButton.gameObject.SetActive(true);
                MButton.gameObject.SetActive(true);
                FFGI.gameObject.SetActive(true);
                FBGI.gameObject.SetActive(true);
                FGHealth.gameObject.SetActive(true);
                BGHealth.gameObject.SetActive(true);
                pauseButton.gameObject.SetActive(true);
                refuelB.gameObject.SetActive(true);
                restoreHB.gameObject.SetActive(true);
                gameObject.GetComponent<Radar>().enabled = true;
                totalEnemy.gameObject.SetActive(true);
                EnemyLeft.gameObject.SetActive(true);
                Slash.gameObject.SetActive(true);
                FuelCountText.gameObject.SetActive(true);
                HealthCountText.gameObject.SetActive(true);            
        }
        // The hints are re-enabled every frame while the flag holds, so Speedl has to clear the
        // flag, not only hide the hints.
        if (levelinstruction == true)
        {
            healthFuelButonmsg.gameObject.SetActive(true);
            taptoBoost.gameObject.SetActive(true);
        }

            // Starts the background loop once when flight begins or resumes. Any other state stops
            // it and rearms a, so resuming restarts the loop from its beginning.
            if (gamestat == 0 && a == 1)
        {
            gameObject.GetComponent<AudioSource>().Play();
            a = 2;
        }
        if (gamestat != 0)
        {
            gameObject.GetComponent<AudioSource>().Stop();
            a = 1;
        }

        // The labels follow the live totals, which MoneyC and RankC change on the result screens.
        TotalRanks.text = TRanks.ToString();
        TotalMoney.text = tMoney.ToString();

        // AxisZ is read before the calibration below, so on the very first frame y is uncorrected.
        AxisZ.x = Input.acceleration.x;
        AxisZ.y = (Input.acceleration.y - AdjY);
        AxisZ.z = Input.acceleration.z;

        if (Calibrate == 1)
        {
            // Example: held with acceleration.y at -0.6, AdjY becomes -0.39, so that pose later
            // reads -0.21 rather than -0.6; only 65% of the starting tilt is removed.
            AdjY = Input.acceleration.y * 0.65f;
            Calibrate = 2;
        }



        // Counters are set in PlayerPrefs every frame, and explicit saves happen in Start, the
        // store and missionComplete. Because MoneyC and RankC run each frame on the result
        // screens, this is how their new totals get stored.
        PlayerPrefs.SetInt("Fuel", FuelCounter);
        PlayerPrefs.SetInt("Health", HealthCounter);
        PlayerPrefs.SetInt("Money", tMoney);
        PlayerPrefs.SetInt("Ranks", TRanks);
        // HEALTH is the truncated whole-number health used by MoneyC and RankC.
        HEALTH = (int)curHealth;
        // The kill labels are set before Enemykilled is refreshed from Enemygun.killedEnemy, so
        // they show last frame's count. EnemyLeft shows kills, not RemainingEnemy.
        EnemyKResult.text = Enemykilled.ToString();
        totalEnemy.text = totalenmey.ToString();
        EnemyLeft.text = Enemykilled.ToString();
        Enemykilled = Enemygun.killedEnemy;
        RemainingEnemy = totalenmey - Enemykilled;

        // Fuel drains by Fueltime units per second of scaled time: with Fueltime 2, a full 100
        // lasts 50 s. Nothing drains while timeScale is 0, and Fuel() clamps the value at 0 later
        // this frame.
        curFuel -= Fueltime * Time.deltaTime;

        // Once the failure state has lasted 0.8 s, the failure screen is shown and scored.
        // timeScale 0 then keeps timcount above 0.8, so missionFail, MoneyC and RankC run on every
        // later frame and also handle that screen's buttons.
        if (gamestat == 2)
        {
            timcount += Time.deltaTime;
            if (timcount > 0.8)
            {
               
                missionFail();

                // Clearing ads stops a second interstitial from being requested on the following
                // frames, since this branch repeats.
                if (ads == true)
                {
                    InterstitialAd();
                    ads = false;
                }
                MoneyC();
                RankC();
                Time.timeScale = 0;
            }
        }

        // Equal counts switch to state 3 from any state, including both counts being 0, and this
        // replaces a failure state for later frames.
        if (Enemykilled == totalenmey)
        {
            gamestat = 3;
        }

        if (gamestat == 3)
        {            
            timcount += Time.deltaTime;
            if (timcount > 0.8)
            {
                // bc lets this run once per load. It arms ab so missionComplete unlocks a level
                // only once, even though it runs every frame.
                if (bc == 1)
                {
                    ab = 1; bc = 2;
                }
                missionComplete();

                if (ads == true)
                {
                    InterstitialAd();
                    ads = false;
                }
                MoneyC();
                RankC();
                Time.timeScale = 0;
            }
        }

        // Flight runs every frame, including pause and result states. With timeScale 0, deltaTime
        // is 0, so movement stops while the bars, buttons and menus keep working.
        if (jet.gameObject != null)
        {

            // The yaw step scales with sideways tilt: x 0.5 with SpeedR 90 and a 0.02 s frame adds
            // 0.9° to extra.
            LR = (AxisZ.x) * Time.deltaTime * SpeedR;
            extra += LR;
            ty = 0.9f * (AxisZ.y);
            tx = 1.1f * (AxisZ.x);

            // Pitch moves halfway each frame toward ty × tilt × 11, because the two minus signs
            // cancel, and roll moves toward -tx × tilt × 13. With tilt 1 and y 0.5, ty is 0.45 and
            // the pitch target is about 4.95°. Yaw is set outright from extra, and LerpAngle
            // blends correctly across the 0/360 wrap.
            jet.transform.rotation = Quaternion.Euler(Mathf.LerpAngle(jet.transform.rotation.eulerAngles.x, -ty * -tilt * 11f, 0.5f), extra, Mathf.LerpAngle(jet.transform.rotation.eulerAngles.z, tx * -tilt * 13f, 0.5f));
            // Speedl has to run first so this frame's boost or normal speeds apply to the moves
            // below.
            Speedl();
            jet.transform.Translate(0, 0, SpeedJ * Time.deltaTime);
            // Climbing is blocked at height 100 and above: a negative ty means a negative y, and
            // that moves the jet up. The height tested is this component's own transform, while
            // the move is applied to jet.
            if (!((transform.position.y >= 100) && (ty < 0)))
            {
                jet.transform.Translate(0f, -(AxisZ.y) * SpeedA * Time.deltaTime, 0);
            }

            Health();
            Fuel();
            HealthRefill();
            FuelRefill();
            GameControllerMethod();



            // The missile button reads only touch 0 and fires while held, at most one missile per
            // mfirefreq; MCount picks the launcher.
            if (Input.touchCount > 0)
            {
                if (gamestat == 0)
                {
                    if (MButton.HitTest(Input.GetTouch(0).position))
                    {

                        if (Time.time > mlastshot + mfirefreq)
                        {
                            // MCount rises on every accepted press. Past 4 no branch matches, so
                            // nothing launches and mlastshot is not updated, and the count keeps
                            // rising each frame the button is held.
                            MCount++;
                            if (MCount == 1)
                            {
                                Instantiate(Missile, M1.transform.position, M1.transform.rotation);
                                mlastshot = Time.time;
                                M1.gameObject.SetActive(false);
                                Source.clip = clips[1];
                                Source.volume = 0.8f;
                                Source.Play();

                            }
                            if (MCount == 2)
                            {
                                Instantiate(Missile, M2.transform.position, M2.transform.rotation);
                                mlastshot = Time.time;
                                M2.gameObject.SetActive(false);
                                Source.clip = clips[1];
                                Source.volume = 0.8f;
                                Source.Play();
                            }
                            if (MCount == 3)
                            {
                                Instantiate(Missile, M3.transform.position, M3.transform.rotation);
                                mlastshot = Time.time;
                                M3.gameObject.SetActive(false);
                                Source.clip = clips[1];
                                Source.volume = 0.8f;
                                Source.Play();
                            }
                            if (MCount == 4)
                            {
                                Instantiate(Missile, M4.transform.position, M4.transform.rotation);
                                mlastshot = Time.time;
                                M4.gameObject.SetActive(false);
                                Source.clip = clips[1];
                                Source.volume = 0.8f;
                                Source.Play();
                            }
                        }
                    }
                }
            }

            // Bullets accept either of the first two touches, so one finger can boost on the left
            // while another holds the fire button. Both checks share lastshot, so two touches
            // still fire once per firefreq.
            if (Input.touchCount > 0)
            {
                if (gamestat == 0)
                {
                    if (BButton.HitTest(Input.GetTouch(0).position))
                    {

                        if (Time.time > lastshot + firefreq)
                        {
                           firebullet();
                        }
                    }

                }
            }
            if (Input.touchCount > 1)
            {
                if (gamestat == 0)
                {
                    if (BButton.HitTest(Input.GetTouch(1).position))
                    {

                        if (Time.time > lastshot + firefreq)
                        {
                           firebullet();
                        }
                    }

                }
            }
        }

    }

    /// <summary>
    /// Switches between boost and normal flight from touches on the left half of the screen, for
    /// each of the first two touches. A touch that begins there sets the Touch speeds and strong
    /// thruster particles. One that ends there restores 550, 550 and 90 and weak particles.
    /// </summary>
    void Speedl()
    {

        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).position.x < Screen.width / 2)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    // instruc counts every boost tap, which is how the instruction screen is
                    // stepped through.
                    instruc++;
                    SpeedJ = JetSpeedTouch;
                    SpeedA = jetAccelSpeedTouch;
                    SpeedR = JetRotationTouch;
                    // Clearing the static flag is what keeps the hints hidden, since Start and
                    // Update show them while it is true.
                    if (levelinstruction == true)
                    {
                        healthFuelButonmsg.gameObject.SetActive(false);
                        taptoBoost.gameObject.SetActive(false);
                        levelinstruction = false;
                    }

                    GetComponent<AudioSource>().pitch = 1f; //inAir
                    ThursterLeft.GetComponent<ParticleSystem>().emissionRate = 80;
                    ThursterRight.GetComponent<ParticleSystem>().emissionRate = 80;

                }

                // A touch that slides to the right half before lifting fails the position test
                // above, so the boost speeds stay until a later release on the left half.
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    SpeedJ = 550;
                    SpeedA = 550;
                    SpeedR = 90;

                    ThursterLeft.GetComponent<ParticleSystem>().emissionRate = 20;
                    ThursterRight.GetComponent<ParticleSystem>().emissionRate = 20;

                }
            }


        }
        // Same handling for a second finger, so boost works while touch 0 rests on a fire button.
        if (Input.touchCount > 1)
        {
            if (Input.GetTouch(1).position.x < Screen.width / 2)
            {
                if (Input.GetTouch(1).phase == TouchPhase.Began)
                {
                    instruc++;
                    SpeedJ = JetSpeedTouch;
                    SpeedA = jetAccelSpeedTouch;
                    SpeedR = JetRotationTouch;
                    if (levelinstruction == true)
                    {
                        healthFuelButonmsg.gameObject.SetActive(false);
                        taptoBoost.gameObject.SetActive(false);
                        levelinstruction = false;
                    }
                    GetComponent<AudioSource>().pitch = 1f;
                    ThursterLeft.GetComponent<ParticleSystem>().emissionRate = 80;
                    ThursterRight.GetComponent<ParticleSystem>().emissionRate = 80;

                }
                if (Input.GetTouch(1).phase == TouchPhase.Ended)
                {
                    SpeedJ = 550;
                    SpeedA = 550;
                    SpeedR = 90;

                    ThursterLeft.GetComponent<ParticleSystem>().emissionRate = 20;
                    ThursterRight.GetComponent<ParticleSystem>().emissionRate = 20;

                }
                }

        }


    }
    /// <summary>
    /// Stamps lastshot first so the cooldown counts from this shot. Then it spawns Bullet at
    /// spawningPoint's position and rotation and plays clips[0] on the weapon AudioSource.
    /// </summary>
    void firebullet() //bullet fire method
    {
        lastshot = Time.time;
        Instantiate(Bullet, spawningPoint.transform.position, spawningPoint.transform.rotation);
        Source.clip = clips[0];
        Source.Play();
        Source.volume = 100;
    }

    /// <summary>
    /// Draws health as two insets: the background at full width and the foreground scaled by
    /// curHealth / maxHealth. At 1920×1080 the bar is 480 by 98 pixels, with integer division, and
    /// 60 health fills 288.
    /// </summary>
    void Health() //controller for Health bar. texture is used as bar.
    {
        HBH = Screen.height / 11;
        healthBarLength = Screen.width / 4;
         fgih = (curHealth / maxHealth) * healthBarLength;
        BGHealth.pixelInset = new Rect(0, 0, healthBarLength, HBH);
        FGHealth.pixelInset = new Rect(0, 0, fgih, HBH);
       

        // The clamp runs after drawing, so a value outside 0–maxHealth shows for one frame before
        // it is corrected.
        if (curHealth > maxHealth) curHealth = maxHealth;
        if (curHealth < 0)
        {
            curHealth = 0;
        }
    }
    /// <summary>
    /// Vertical fuel bar. At 1920×1080 it is 87 wide and 432 tall, and 50 fuel fills 216. Both
    /// rects start at y = -fbL, so they share a bottom edge and the filled part grows upward.
    /// </summary>
    void Fuel()
    {
        fbL = Screen.height / 2.5f;
        fuelBarheight = Screen.width / 22;
        
         Ffgih = (curFuel / maxFuel) * fbL;
        
        FBGI.pixelInset = new Rect(5, -fbL, fuelBarheight, fbL);
        FFGI.pixelInset = new Rect(5, -fbL, fuelBarheight, Ffgih);

        if (curFuel > maxFuel) curFuel = maxFuel;
        if (curFuel < 0)
        {
            curFuel = 0;
        }
    }


    //GameController
    void GameControllerMethod()
    {
        if (Input.touchCount > 0)
        {
            if (gamestat == 0)
            {
                // The pause button reacts to any phase of touch 0, not only a release. It requests
                // an interstitial, freezes time and swaps the HUD for the pause menu with the
                // stored refill counts and coins.
                if (pauseButton.HitTest(Input.GetTouch(0).position))
                {
                    GetComponent<AudioSource>().PlayOneShot(ButtonSound);
                    InterstitialAd();
                    gamestat = 1;
                    Time.timeScale = 0;

                    BButton.gameObject.SetActive(false);
                    MButton.gameObject.SetActive(false);
                    FFGI.gameObject.SetActive(false);
                    FBGI.gameObject.SetActive(false);
                    FGHealth.gameObject.SetActive(false);
                    BGHealth.gameObject.SetActive(false);

                    MainScreen.gameObject.SetActive(true);
                    pausedScrn.gameObject.SetActive(true);
                    main_menu_Button.gameObject.SetActive(true);
                    resume_Button.gameObject.SetActive(true);
                    pauseButton.gameObject.SetActive(false);
                    refuelB.gameObject.SetActive(false);
                    restoreHB.gameObject.SetActive(false);
                    gameObject.GetComponent<Radar>().enabled = false;
                    store_button.gameObject.SetActive(true);

                    totalEnemy.gameObject.SetActive(false);
                    EnemyLeft.gameObject.SetActive(false);
                    Slash.gameObject.SetActive(false);
                    FuelCountText.gameObject.SetActive(false);
                    HealthCountText.gameObject.SetActive(false);
                    FUELCountPaused.gameObject.SetActive(true);
                    HealthCountPaused.gameObject.SetActive(true);
                    TotalMoney.gameObject.SetActive(true);

                }
                // A health refill needs at least one stored refill, health under 50 and the shared
                // missile cooldown. Example: health 40 with 2 refills becomes 100 with 1 left.
                if (HealthCounter > 0)
                {
                    if (curHealth < 50)
                    {
                        if (restoreHB.HitTest(Input.GetTouch(0).position))
                        {

                            if (Time.time > mlastshot + mfirefreq)
                            {
                                HealthCounter--;
                                curHealth = 100;
                                mlastshot = Time.time;
                                
                                if (HealthCounter < 0)
                                {
                                    HealthCounter = 0;
                                }
                            }
                        }
                    }
                }
                // Fuel follows the same rules: at least one refill, fuel under 50 and the shared
                // cooldown, after which fuel returns to 100.
                if (FuelCounter > 0)
                {
                    if (curFuel < 50)
                    {
                        if (refuelB.HitTest(Input.GetTouch(0).position))
                        {

                            if (Time.time > mlastshot + mfirefreq)
                            {
                                FuelCounter--;
                                curFuel = 100;
                                mlastshot = Time.time;
                                if (FuelCounter < 0)
                                {
                                    FuelCounter = 0;
                                }
                            }
                        }
                    }
                }
            }

        }
        if (Input.touchCount > 0)
        {
            if (gamestat == 1)
            {
                // Buttons follow one pattern. A touch beginning over the button shows the down
                // texture, and a touch ending over it acts. Any touch ending anywhere restores the
                // up texture, so a finger dragged off does not leave it pressed.
                if (main_menu_Button.HitTest(Input.GetTouch(0).position))
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        main_menu_Button.texture = main_menuDown;
                    }
                }
                
                if (main_menu_Button.HitTest(Input.GetTouch(0).position))
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        main_menu_Button.texture = main_menuUp;
                        GetComponent<AudioSource>().PlayOneShot(ButtonSound);
                        // Loads the menu scene by name while timeScale is still 0.
                        Application.LoadLevel("Main_Menu");

                    }
                }


                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    main_menu_Button.texture = main_menuUp;
                }
            }
        }
            if (Input.touchCount > 0)
        {
            if (gamestat == 1)
            {
                if (store_button.HitTest(Input.GetTouch(0).position))
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        store_button.texture = storeDown;
                    }
                }
                
                if (store_button.HitTest(Input.GetTouch(0).position))
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        store_button.texture = storeUp;
                        GetComponent<AudioSource>().PlayOneShot(ButtonSound);
                        // Opening the store hides the pause menu and switches from state 1 to 4,
                        // and the store block further down sees the new state during this same
                        // call.
                        StoreScreen.gameObject.SetActive(true);
                        FuelP_button.gameObject.SetActive(true);
                        HealthP_button.gameObject.SetActive(true);
                        main_menu_Button.gameObject.SetActive(false);
                        resume_Button.gameObject.SetActive(false);
                        store_button.gameObject.SetActive(false);
                        ExitStore.gameObject.SetActive(true);
                        pausedScrn.gameObject.SetActive(false);

                        gamestat = 4;
                    }
                }


                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    store_button.texture = storeUp;
                }
            }
        }
        if (Input.touchCount > 0)
        {
            if (gamestat == 4)
            {
                if (HealthP_button.HitTest(Input.GetTouch(0).position))
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        HealthP_button.texture = HealthPDown;
                    }
                }
                
                    if (HealthP_button.HitTest(Input.GetTouch(0).position))
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        HealthP_button.texture = HealthPUp;
                        GetComponent<AudioSource>().PlayOneShot(ButtonSound);
                        // Each refill costs 100000 coins; with fewer, the touch switches to state
                        // 5 and opens the coin purchase panel instead. TMS follows the spent
                        // balance so later result totals start from it, and all three values are
                        // saved together.
                        if (tMoney >= 100000)
                        {
                            HealthCounter = HealthCounter + 1;
                            tMoney = tMoney - 100000;
                            TMS = tMoney;
                        }
                        else
                        {
                            gamestat = 5;
                        }
                        PlayerPrefs.SetInt("Fuel", FuelCounter);
                        PlayerPrefs.SetInt("Health", HealthCounter);
                        PlayerPrefs.SetInt("Money", tMoney);
                        PlayerPrefs.Save();
                    }
                }


                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    HealthP_button.texture = HealthPUp;
                }

                if (FuelP_button.HitTest(Input.GetTouch(0).position))
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        FuelP_button.texture = FuelPDown;
                    }
                }
                
                    if (FuelP_button.HitTest(Input.GetTouch(0).position))
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        FuelP_button.texture = FuelPUp;
                        GetComponent<AudioSource>().PlayOneShot(ButtonSound);
                        // Same price and same fallback to the purchase panel as the health refill.
                        if (tMoney >= 100000)
                        {
                            FuelCounter++;
                            tMoney = tMoney - 100000;
                            TMS = tMoney;
                        }
                        else
                        {
                            gamestat = 5;
                        }
                        PlayerPrefs.SetInt("Fuel", FuelCounter);
                        PlayerPrefs.SetInt("Health", HealthCounter);
                        PlayerPrefs.SetInt("Money", tMoney);
                        PlayerPrefs.Save();
                    }
                }


                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    FuelP_button.texture = FuelPUp;
                }

                // Only a touch that begins over ExitStore leaves the store, so the touch that
                // returned here from the purchase panel does not leave it too.
                if (ExitStore.HitTest(Input.GetTouch(0).position) && Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    StoreScreen.gameObject.SetActive(false);
                    FuelP_button.gameObject.SetActive(false);
                    HealthP_button.gameObject.SetActive(false);
                    main_menu_Button.gameObject.SetActive(true);
                    resume_Button.gameObject.SetActive(true);
                    store_button.gameObject.SetActive(true);
                    ExitStore.gameObject.SetActive(false);
                    pausedScrn.gameObject.SetActive(true);
                    gamestat = 1;
                }
            }
        }

        if (Input.touchCount > 0)
        {
            if (gamestat == 5)
            {
                // The panel is re-shown on every frame with a touch while in state 5, and the
                // store art behind it is hidden. Its first frame is the one whose touch ended on a
                // refill button, since this block follows the store block.
                purchaseScren.gameObject.SetActive(true);
                buyButton_1.gameObject.SetActive(true);
                buyButton_2.gameObject.SetActive(true);
                buyButton_3.gameObject.SetActive(true);
                ExitStore.gameObject.SetActive(true);
                StoreScreen.gameObject.SetActive(false);
                FuelP_button.gameObject.SetActive(false);
                HealthP_button.gameObject.SetActive(false);

                //InAppPurchase

                if (buyButton_1.HitTest(Input.GetTouch(0).position))
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        buyButton_1.texture = buyButton_1Downstate;
                    }
                }

                if (buyButton_1.HitTest(Input.GetTouch(0).position))
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        buyButton_1.texture = buyButton_1upstate;
                        // Each release over a buy button starts one purchase request through
                        // IAPManager.
                        IAPManager.Instance.BuyConsumableGOLD1();
                        GetComponent<AudioSource>().PlayOneShot(ButtonSound);

                    }
                }


                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    buyButton_1.texture = buyButton_1upstate;
                }

                if (buyButton_2.HitTest(Input.GetTouch(0).position))
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        buyButton_2.texture = buyButton_2Downstate;
                    }
                }

                if (buyButton_2.HitTest(Input.GetTouch(0).position))
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        buyButton_2.texture = buyButton_2upstate;
                        IAPManager.Instance.BuyConsumableGOLD2();
                        GetComponent<AudioSource>().PlayOneShot(ButtonSound);

                    }
                }


                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    buyButton_2.texture = buyButton_2upstate;
                }


                if (buyButton_3.HitTest(Input.GetTouch(0).position))
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        buyButton_3.texture = buyButton_3Downstate;
                    }
                }

                if (buyButton_3.HitTest(Input.GetTouch(0).position))
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        buyButton_3.texture = buyButton_3upstate;
                        IAPManager.Instance.BuyConsumableGOLD3();
                        GetComponent<AudioSource>().PlayOneShot(ButtonSound);

                    }
                }

                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    buyButton_3.texture = buyButton_3upstate;
                }


                // Unlike the store's exit, any touch phase over ExitStore returns here to the
                // store in state 4. ExitStore stays visible because the store uses it too.
                if (ExitStore.HitTest(Input.GetTouch(0).position))
                {
                    purchaseScren.gameObject.SetActive(false);
                    buyButton_1.gameObject.SetActive(false);
                    buyButton_2.gameObject.SetActive(false);
                    buyButton_3.gameObject.SetActive(false);
                    ExitStore.gameObject.SetActive(true);
                    StoreScreen.gameObject.SetActive(true);
                    FuelP_button.gameObject.SetActive(true);
                    HealthP_button.gameObject.SetActive(true);
                    gamestat = 4;
                }
            }
        }

        if (Input.touchCount > 0)
        {
            if (gamestat == 1)
            {
                // Resume restores the HUD, hides the pause menu, store button and paused counts,
                // and unfreezes time in state 0. The background loop restarts on the next Update
                // because a was rearmed while paused.
                if (resume_Button.HitTest(Input.GetTouch(0).position))
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        resume_Button.texture = resumeDown;
                    }
                }
                
                    if (resume_Button.HitTest(Input.GetTouch(0).position))
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        resume_Button.texture = resumeUp;
                        GetComponent<AudioSource>().PlayOneShot(ButtonSound);
                        BButton.gameObject.SetActive(true);
                        MButton.gameObject.SetActive(true);
                        FFGI.gameObject.SetActive(true);
                        FBGI.gameObject.SetActive(true);
                        FGHealth.gameObject.SetActive(true);
                        BGHealth.gameObject.SetActive(true);

                        MainScreen.gameObject.SetActive(false);
                        pausedScrn.gameObject.SetActive(false);
                        main_menu_Button.gameObject.SetActive(false);
                        resume_Button.gameObject.SetActive(false);
                        pauseButton.gameObject.SetActive(true);
                        refuelB.gameObject.SetActive(true);
                        restoreHB.gameObject.SetActive(true);
                        gameObject.GetComponent<Radar>().enabled = true;
                        store_button.gameObject.SetActive(false);

                        totalEnemy.gameObject.SetActive(true);
                        EnemyLeft.gameObject.SetActive(true);
                        Slash.gameObject.SetActive(true);
                        FuelCountText.gameObject.SetActive(true);
                        HealthCountText.gameObject.SetActive(true);
                        FUELCountPaused.gameObject.SetActive(false);
                        HealthCountPaused.gameObject.SetActive(false);
                        TotalMoney.gameObject.SetActive(false);
                        gamestat = 0;
                        Time.timeScale = 1;

                    }
                }


                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    resume_Button.texture = resumeUp;
                }
            }
        }
        
    }

    /// <summary>
    /// Credits coins to the shared balance and its PlayerPrefs key, with no save call. TMS moves
    /// with it, so MoneyC on a result screen keeps the credit instead of falling back to the older
    /// snapshot.
    /// </summary>
    public static void AddCoins(int amount)
    {
        
        tMoney=tMoney + amount;
        TMS = tMoney; PlayerPrefs.SetInt("Money", tMoney);                
    }

    /// <summary>
    /// Shows the failure screen and hides the flight HUD. Because Update calls it every frame after
    /// the delay, it also polls touch 0 for the replay and main menu buttons.
    /// </summary>
    void missionFail()
    {
        gameovrscrn.gameObject.SetActive(true);
        MainScreen.gameObject.SetActive(true);
        replay_button.gameObject.SetActive(true);
        main_menu_Button.gameObject.SetActive(true);
        BButton.gameObject.SetActive(false);
        MButton.gameObject.SetActive(false);
        FFGI.gameObject.SetActive(false);
        FBGI.gameObject.SetActive(false);
        FGHealth.gameObject.SetActive(false);
        BGHealth.gameObject.SetActive(false);
        pauseButton.gameObject.SetActive(false);
        refuelB.gameObject.SetActive(false);
        restoreHB.gameObject.SetActive(false);
        gameObject.GetComponent<Radar>().enabled = false;
        totalEnemy.gameObject.SetActive(false);
        EnemyLeft.gameObject.SetActive(false);
        Slash.gameObject.SetActive(false);
        MoneyEarned.gameObject.SetActive(true);
        RanksEarned.gameObject.SetActive(true);

        statusBar.gameObject.SetActive(true);
        FUELCountPaused.gameObject.SetActive(true);
        HealthCountPaused.gameObject.SetActive(true);
        TotalMoney.gameObject.SetActive(true);
        TotalRanks.gameObject.SetActive(true);
        EnemyKResult.gameObject.SetActive(true);
        FuelCountText.gameObject.SetActive(false);
        HealthCountText.gameObject.SetActive(false);


        if (Input.touchCount > 0)
        {
            if (replay_button.HitTest(Input.GetTouch(0).position))
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    replay_button.texture = replayDown;
                }
            }
            // Replay reloads the current scene by name. Start in the reloaded scene resets
            // timeScale to 1 and restores health, fuel and the state.
            if (replay_button.HitTest(Input.GetTouch(0).position))
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    replay_button.texture = replayUp;
                    GetComponent<AudioSource>().PlayOneShot(ButtonSound);
                    gameovrscrn.gameObject.SetActive(false);
                    replay_button.gameObject.SetActive(false);
                    MainScreen.gameObject.SetActive(false);
                    main_menu_Button.gameObject.SetActive(false);
                    BButton.gameObject.SetActive(true);
                    MButton.gameObject.SetActive(true);
                    FFGI.gameObject.SetActive(true);
                    FBGI.gameObject.SetActive(true);
                    FGHealth.gameObject.SetActive(true);
                    BGHealth.gameObject.SetActive(true);
                    pauseButton.gameObject.SetActive(true);
                    refuelB.gameObject.SetActive(true);
                    restoreHB.gameObject.SetActive(true);
                    gameObject.GetComponent<Radar>().enabled = true;
                    totalEnemy.gameObject.SetActive(true);
                    EnemyLeft.gameObject.SetActive(true);
                    Slash.gameObject.SetActive(true);
                    MoneyEarned.gameObject.SetActive(false);
                    RanksEarned.gameObject.SetActive(false);

                    statusBar.gameObject.SetActive(false);
                    FUELCountPaused.gameObject.SetActive(false);
                    HealthCountPaused.gameObject.SetActive(false);
                    TotalMoney.gameObject.SetActive(false);
                    TotalRanks.gameObject.SetActive(false);
                    EnemyKResult.gameObject.SetActive(false);
                    Application.LoadLevel(Application.loadedLevelName);
                    Enemykilled = 0;
                    gamestat = 0;


                }
            }

            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                replay_button.texture = replayUp;
            }

        }

        if (Input.touchCount > 0)
        {
            if (main_menu_Button.HitTest(Input.GetTouch(0).position))
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    main_menu_Button.texture = main_menuDown;
                }
            }

            if (main_menu_Button.HitTest(Input.GetTouch(0).position))
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    main_menu_Button.texture = main_menuUp;
                    GetComponent<AudioSource>().PlayOneShot(ButtonSound);
                    Application.LoadLevel("Main_Menu");

                }
            }

            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                main_menu_Button.texture = main_menuUp;
            }

        }
    }

    /// <summary>
    /// Shows the completion screen and hides the flight HUD on every frame after the delay. It
    /// unlocks a level once per load, then polls touch 0 for the next level, play again and main
    /// menu buttons.
    /// </summary>
    void missionComplete()
    {
        NextLevelButton.gameObject.SetActive(true);
        MissionCompScr.gameObject.SetActive(true);
        MainScreen.gameObject.SetActive(true);        
        playAgain_button.gameObject.SetActive(true);        
        main_menu_Button.gameObject.SetActive(true);
        BButton.gameObject.SetActive(false);
        MButton.gameObject.SetActive(false);
        FFGI.gameObject.SetActive(false);
        FBGI.gameObject.SetActive(false);
        FGHealth.gameObject.SetActive(false);
        BGHealth.gameObject.SetActive(false);
        pauseButton.gameObject.SetActive(false);
        refuelB.gameObject.SetActive(false);
        restoreHB.gameObject.SetActive(false);
        gameObject.GetComponent<Radar>().enabled = false;
        totalEnemy.gameObject.SetActive(false);
        EnemyLeft.gameObject.SetActive(false);
        Slash.gameObject.SetActive(false);
        MoneyEarned.gameObject.SetActive(true);
        RanksEarned.gameObject.SetActive(true);

        statusBar.gameObject.SetActive(true);
        FUELCountPaused.gameObject.SetActive(true);
        HealthCountPaused.gameObject.SetActive(true);
        TotalMoney.gameObject.SetActive(true);
        TotalRanks.gameObject.SetActive(true);
        EnemyKResult.gameObject.SetActive(true);
        FuelCountText.gameObject.SetActive(false);
        HealthCountText.gameObject.SetActive(false);

        // ab is 1 only on the first complete frame of this load. The unlock applies only when keyy
        // equals MenuController.i. Example: both at 3 saves keyy 4, while keyy 3 with i at 1
        // leaves it unchanged.
        if (ab == 1)
        {
            ab = 2;
            if (MenuController.keyy == MenuController.i)
            {
                     MenuController.keyy++;
                     PlayerPrefs.SetInt("Keyy", MenuController.keyy);
                     MenuController.keyy = PlayerPrefs.GetInt("Keyy", 0);
                     PlayerPrefs.Save();
          }
        }

        if (Input.touchCount > 0)
        {
            if (NextLevelButton.HitTest(Input.GetTouch(0).position))
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    NextLevelButton.texture = NextLevelDown;
                }
            }
            if (NextLevelButton.HitTest(Input.GetTouch(0).position))
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    NextLevelButton.texture = NextLevelUp;
                    GetComponent<AudioSource>().PlayOneShot(ButtonSound);
                    NextLevelButton.gameObject.SetActive(false);
                    MissionCompScr.gameObject.SetActive(false);
                    playAgain_button.gameObject.SetActive(false);
                    MainScreen.gameObject.SetActive(false);
                    main_menu_Button.gameObject.SetActive(false);
                    BButton.gameObject.SetActive(true);
                    MButton.gameObject.SetActive(true);
                    FFGI.gameObject.SetActive(true);
                    FBGI.gameObject.SetActive(true);
                    FGHealth.gameObject.SetActive(true);
                    BGHealth.gameObject.SetActive(true);
                    pauseButton.gameObject.SetActive(true);
                    refuelB.gameObject.SetActive(true);
                    restoreHB.gameObject.SetActive(true);
                    gameObject.GetComponent<Radar>().enabled = true;
                    totalEnemy.gameObject.SetActive(true);
                    EnemyLeft.gameObject.SetActive(true);
                    Slash.gameObject.SetActive(true);
                    MoneyEarned.gameObject.SetActive(false);
                    RanksEarned.gameObject.SetActive(false);

                    statusBar.gameObject.SetActive(false);
                    FUELCountPaused.gameObject.SetActive(false);
                    HealthCountPaused.gameObject.SetActive(false);
                    TotalMoney.gameObject.SetActive(false);
                    TotalRanks.gameObject.SetActive(false);
                    EnemyKResult.gameObject.SetActive(false);
                    // MenuController.i advances once, matching the unlock guard, before the next
                    // build index loads. The levels must sit in build order for loadedLevel + 1 to
                    // be the following level.
                    if (ab == 2)
                    {
                        ab = 1;
                        MenuController.i++;
                    }
                    Application.LoadLevel(Application.loadedLevel + 1);

                    Enemykilled = 0;
                    gamestat = 0;

                }
            }

            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                NextLevelButton.texture = NextLevelUp;
            }

        }



        if (Input.touchCount > 0)
        {
            if (playAgain_button.HitTest(Input.GetTouch(0).position))
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    playAgain_button.texture = playAgainDown;
                }
            }
            if (playAgain_button.HitTest(Input.GetTouch(0).position))
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    // Play again reloads this scene by name and does not advance MenuController.i.
                    playAgain_button.texture = playAgainUp;
                    GetComponent<AudioSource>().PlayOneShot(ButtonSound);                    
                    MissionCompScr.gameObject.SetActive(false);
                    playAgain_button.gameObject.SetActive(false);
                    MainScreen.gameObject.SetActive(false);
                    main_menu_Button.gameObject.SetActive(false);
                    BButton.gameObject.SetActive(true);
                    MButton.gameObject.SetActive(true);
                    FFGI.gameObject.SetActive(true);
                    FBGI.gameObject.SetActive(true);
                    FGHealth.gameObject.SetActive(true);
                    BGHealth.gameObject.SetActive(true);
                    pauseButton.gameObject.SetActive(true);
                    refuelB.gameObject.SetActive(true);
                    restoreHB.gameObject.SetActive(true);
                    gameObject.GetComponent<Radar>().enabled = true;
                    totalEnemy.gameObject.SetActive(true);
                    EnemyLeft.gameObject.SetActive(true);
                    Slash.gameObject.SetActive(true);
                    Application.LoadLevel(Application.loadedLevelName);
                    Enemykilled = 0;
                    gamestat = 0;


                }
            }

            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                playAgain_button.texture = playAgainUp;
            }

        }

        if (Input.touchCount > 0)
        {
            if (main_menu_Button.HitTest(Input.GetTouch(0).position))
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    main_menu_Button.texture = main_menuDown;
                }
            }

            if (main_menu_Button.HitTest(Input.GetTouch(0).position))
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    main_menu_Button.texture = main_menuUp;
                    GetComponent<AudioSource>().PlayOneShot(ButtonSound);
                    Application.LoadLevel("Main_Menu");

                }
            }

            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                main_menu_Button.texture = main_menuUp;
            }

        }
    }

    /// <summary>
    /// Refreshes both the flight label and the pause-screen label for the stored health refills
    /// each frame; FuelRefill does the same for fuel.
    /// </summary>
    void HealthRefill()
    {
        HealthCountText.text = HealthCounter.ToString();
        HealthCountPaused.text = HealthCounter.ToString();
    }
    void FuelRefill()
    {
        FuelCountText.text = FuelCounter.ToString();
        FUELCountPaused.text = FuelCounter.ToString();
    }
    void MoneyC()
    {
        // Rebuilt from scratch on every call, so calling it each frame on the result screen does
        // not add up. Example: 5 kills with HEALTH 60 gives 5 * 250 + 60 * 10 = 1850 coins.
        MoneyE = (Enemykilled * 250) + (HEALTH * 10);
        // The result adds to TMS, the balance at load or at the last store change. Update's
        // per-frame SetInt then stores it.
        tMoney = TMS + MoneyE;
        MoneyEarned.text = MoneyE.ToString();
        TotalMoney.text = tMoney.ToString();
    }
    void RankC()
    {
        // Integer division: HEALTH 0–49 adds 0, 50–99 adds 1 and 100 adds 2. Example: 5 kills with
        // HEALTH 60 gives 10 + 1 = 11 ranks.
        RanksE = (Enemykilled * 2 ) + (HEALTH / 50);
        // TRS is the rank total at load, so repeated calls give the same total. Update writes it
        // to the Ranks key.
        TRanks = TRS + RanksE;
        RanksEarned.text = RanksE.ToString();
        TotalRanks.text = TRanks.ToString();
    }

    /// <summary>
    /// Requested on every pause and once per result screen. It shows only when the ads service
    /// reports an interstitial ready, with InterstitialClosed as the close callback.
    /// </summary>
    public void InterstitialAd()
    {
        if (Advertisements.Instance.IsInterstitialAvailable())        
              Advertisements.Instance.ShowInterstitial(InterstitialClosed);          
    }

    /// <summary>
    /// Close callback. It logs only when the ads service's debug flag is on and does not change
    /// timeScale or gamestat.
    /// </summary>
    void InterstitialClosed()
    {
        if (Advertisements.Instance.debug)
        {
            Debug.Log("Interstitial closed -> Resume Game ");
            GleyMobileAds.ScreenWriter.Write("Interstitial closed -> Resume Game ");
        }
    }
  }
