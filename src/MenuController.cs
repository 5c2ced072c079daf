/*
 * Runs a touch-driven main menu. At Start it sizes every GUITexture button to the screen, and each
 * frame it reads the first touch and, depending on menuState, handles either the three main
 * buttons or the mission grid. Progress is the saved "Keyy" count, which controls which of the
 * twenty levels load and which ML overlays stay visible. The chosen level index reaches the next
 * scene through the static i. Start also decides whether to show the consent box, starts ad
 * initialization and requests an interstitial, while the public ad, rating and link methods are
 * left for other callers such as UI events.
 */
using UnityEngine;

/// <summary>
/// Holds two screens on one object: menuState 0 is the main screen and 1 is the mission list. Every
/// touch block in Update checks this value first, so changing it changes which block handles the
/// next touch.
/// </summary>
public class MenuController : MonoBehaviour
{
    /// <summary>
    /// Full-screen background plus the three main-screen buttons; their textures swap between the
    /// _up and _down pairs below while a touch is held on them.
    /// </summary>
    public GUITexture mainScr;
    public GUITexture selectM;
    public GUITexture rank;
    public GUITexture moreG;

    /// <summary>
    /// Mission buttons; Mn loads scene "Level_n" when touched and keyy is at least n-1, so M1 is
    /// open from the start.
    /// </summary>
    public GUITexture M1;
    public GUITexture M2;
    public GUITexture M3;
    public GUITexture M4;
    public GUITexture M5;
    public GUITexture M6;
    public GUITexture M7;
    public GUITexture M8;
    public GUITexture M9;
    public GUITexture M10;
    public GUITexture M11;
    public GUITexture M12;
    public GUITexture M13;
    public GUITexture M14;
    public GUITexture M15;
    public GUITexture M16;
    public GUITexture M17;
    public GUITexture M18;
    public GUITexture M19;
    public GUITexture M20;

    /// <summary>
    /// Overlays drawn over locked missions. MLn is hidden once keyy reaches n-1, which is the same
    /// threshold that lets Mn load, and there is no ML1 because M1 is never locked.
    /// </summary>
    public GUITexture ML2;
    public GUITexture ML3;
    public GUITexture ML4;
    public GUITexture ML5;
    public GUITexture ML6;
    public GUITexture ML7;
    public GUITexture ML8;
    public GUITexture ML9;
    public GUITexture ML10;
    public GUITexture ML11;
    public GUITexture ML12;
    public GUITexture ML13;
    public GUITexture ML14;
    public GUITexture ML15;
    public GUITexture ML16;
    public GUITexture ML17;
    public GUITexture ML18;
    public GUITexture ML19;
    public GUITexture ML20;
    /// <summary>
    /// Full-screen backdrop of the mission list, shown and hidden together with the M and ML
    /// buttons.
    /// </summary>
    public GUITexture MissionList;

    /// <summary>
    /// Closes the mission list and returns to menuState 0; it reacts to any touch phase, not only a
    /// release.
    /// </summary>
    public GUITexture exit;

    public Texture rank_up;
    public Texture rank_down;
    public Texture moreG_up;
    public Texture moreG_down;
    public Texture selectM_up;
    public Texture selectM_down;

    /// <summary>
    /// 0 while the main buttons are shown, 1 while the mission list is open; no other value is set
    /// in this class.
    /// </summary>
    public int menuState;
    /// <summary>
    /// Count of unlocked levels beyond the first, loaded from PlayerPrefs "Keyy" in Start and
    /// written back every frame in Update. Being static, other scripts can raise it, and the change
    /// is saved on the next frame this menu runs.
    /// </summary>
    public static int keyy;
    /// <summary>
    /// Copy of keyy refreshed every frame, so the static value can be watched on the component.
    /// </summary>
    public int keyyValue;
    /// <summary>
    /// Zero-based index of the last level picked here: loading "Level_n" sets it to n-1, and as a
    /// static it keeps its value after the scene changes.
    /// </summary>
    public static int i;

    public AudioClip ButtonClip;

    /// <summary>
    /// Read from PlayerPrefs "GDP"; 0 means the consent box has never been shown, and Start stores
    /// 1 as soon as it shows the box.
    /// </summary>
    public int GDPState;
    /// <summary>
    /// Consent dialog object, activated in Start when needed; IAgree and Disagree record the
    /// player's answer.
    /// </summary>
    public GameObject GDPBox;

    /// <summary>
    /// Runs once when the menu scene loads: restores saved state, decides on the consent box,
    /// resets the menu to its main screen, sizes every button from the current resolution and
    /// finally requests an interstitial.
    /// </summary>
    void Start()
    {
        //ad
        if (Advertisements.Instance.UserConsentWasSet()) //if user consent was set, it means that publisher requested user consent
                                                         //if it wasn't set, it means that device is not from EEA countries and all ads will be served normally
        {
            // Initialization happens here only when a consent answer already exists; otherwise it
            // waits for IAgree or Disagree.
            Advertisements.Instance.Initialize();
        }

        GDPState = PlayerPrefs.GetInt("GDP", 0);
        // The box reappears on every launch until a consent answer is stored. For example, if the
        // player leaves without choosing, GDP is 1 on the next launch but UserConsentWasSet is
        // still false, so the OR keeps the box active.
        if (GDPState == 0 || !Advertisements.Instance.UserConsentWasSet())
        {
            GDPBox.gameObject.SetActive(true);
            // Stored at once, before any answer is given, so this flag records only that the box
            // was shown, not that consent was answered.
            GDPState = 1;
            PlayerPrefs.SetInt("GDP", GDPState);
        }
        else
        {
            GDPBox.gameObject.SetActive(false);
        }

        // Restores the saved "Ranks" total into JetMovement's static field and clears instruc, so
        // a value left from an earlier scene does not carry into this menu.
        JetMovement.TRanks = PlayerPrefs.GetInt("Ranks", 0);
        JetMovement.instruc = 0;

        // Defaults to 0 when nothing is saved, which unlocks only the first level.
        keyy = PlayerPrefs.GetInt("Keyy", 0);


        // Always opens on the main screen, whichever screen was active when the scene was left.
        menuState = 0;

        // Sizes are fractions of the current screen so the layout scales with resolution;
        // Screen.width / 1 is integer division and simply yields the full width.
        mainScr.pixelInset = new Rect(0, 0, Screen.width / 1, Screen.height / 1);
        // Each main button takes a fixed share of the screen; on 1920x1080 that is 1920/4.8 = 400
        // by 1080/5.51724 ≈ 195.75 pixels.
        selectM.pixelInset = new Rect(0, 0, Screen.width / 4.8f, Screen.height / 5.51724f);
        rank.pixelInset = new Rect(0, 0, Screen.width / 4.8f, Screen.height / 5.51724f);
        moreG.pixelInset = new Rect(0, 0, Screen.width / 4.8f, Screen.height / 5.51724f);

        MissionList.pixelInset = new Rect(0, 0, Screen.width / 1, Screen.height / 1);
        // Mission buttons and their lock overlays share one size so each overlay covers its button
        // exactly: 1920/9.6 = 200 by 1080/6.4 = 168.75 pixels on 1920x1080.
        M1.pixelInset = new Rect(0, 0, Screen.width / 9.6f, Screen.height / 6.4f);
        M2.pixelInset = new Rect(0, 0, Screen.width / 9.6f, Screen.height / 6.4f);
        M3.pixelInset = new Rect(0, 0, Screen.width / 9.6f, Screen.height / 6.4f);
        M4.pixelInset = new Rect(0, 0, Screen.width / 9.6f, Screen.height / 6.4f);
        M5.pixelInset = new Rect(0, 0, Screen.width / 9.6f, Screen.height / 6.4f);
        M6.pixelInset = new Rect(0, 0, Screen.width / 9.6f, Screen.height / 6.4f);
        M7.pixelInset = new Rect(0, 0, Screen.width / 9.6f, Screen.height / 6.4f);
        M8.pixelInset = new Rect(0, 0, Screen.width / 9.6f, Screen.height / 6.4f);
        M9.pixelInset = new Rect(0, 0, Screen.width / 9.6f, Screen.height / 6.4f);
        M10.pixelInset = new Rect(0, 0, Screen.width / 9.6f, Screen.height / 6.4f);
        M11.pixelInset = new Rect(0, 0, Screen.width / 9.6f, Screen.height / 6.4f);
        M12.pixelInset = new Rect(0, 0, Screen.width / 9.6f, Screen.height / 6.4f);
        M13.pixelInset = new Rect(0, 0, Screen.width / 9.6f, Screen.height / 6.4f);
        M14.pixelInset = new Rect(0, 0, Screen.width / 9.6f, Screen.height / 6.4f);
        M15.pixelInset = new Rect(0, 0, Screen.width / 9.6f, Screen.height / 6.4f);
        M16.pixelInset = new Rect(0, 0, Screen.width / 9.6f, Screen.height / 6.4f);
        M17.pixelInset = new Rect(0, 0, Screen.width / 9.6f, Screen.height / 6.4f);
        M18.pixelInset = new Rect(0, 0, Screen.width / 9.6f, Screen.height / 6.4f);
        M19.pixelInset = new Rect(0, 0, Screen.width / 9.6f, Screen.height / 6.4f);
        M20.pixelInset = new Rect(0, 0, Screen.width / 9.6f, Screen.height / 6.4f);

        ML2.pixelInset = new Rect(0, 0, Screen.width / 9.6f, Screen.height / 6.4f);
        ML3.pixelInset = new Rect(0, 0, Screen.width / 9.6f, Screen.height / 6.4f);
        ML4.pixelInset = new Rect(0, 0, Screen.width / 9.6f, Screen.height / 6.4f);
        ML5.pixelInset = new Rect(0, 0, Screen.width / 9.6f, Screen.height / 6.4f);
        ML6.pixelInset = new Rect(0, 0, Screen.width / 9.6f, Screen.height / 6.4f);
        ML7.pixelInset = new Rect(0, 0, Screen.width / 9.6f, Screen.height / 6.4f);
        ML8.pixelInset = new Rect(0, 0, Screen.width / 9.6f, Screen.height / 6.4f);
        ML9.pixelInset = new Rect(0, 0, Screen.width / 9.6f, Screen.height / 6.4f);
        ML10.pixelInset = new Rect(0, 0, Screen.width / 9.6f, Screen.height / 6.4f);
        ML11.pixelInset = new Rect(0, 0, Screen.width / 9.6f, Screen.height / 6.4f);
        ML12.pixelInset = new Rect(0, 0, Screen.width / 9.6f, Screen.height / 6.4f);
        ML13.pixelInset = new Rect(0, 0, Screen.width / 9.6f, Screen.height / 6.4f);
        ML14.pixelInset = new Rect(0, 0, Screen.width / 9.6f, Screen.height / 6.4f);
        ML15.pixelInset = new Rect(0, 0, Screen.width / 9.6f, Screen.height / 6.4f);
        ML16.pixelInset = new Rect(0, 0, Screen.width / 9.6f, Screen.height / 6.4f);
        ML17.pixelInset = new Rect(0, 0, Screen.width / 9.6f, Screen.height / 6.4f);
        ML18.pixelInset = new Rect(0, 0, Screen.width / 9.6f, Screen.height / 6.4f);
        ML19.pixelInset = new Rect(0, 0, Screen.width / 9.6f, Screen.height / 6.4f);
        ML20.pixelInset = new Rect(0, 0, Screen.width / 9.6f, Screen.height / 6.4f);

        // The close button is smaller, about 1920/13.714285 = 140 by 1080/9.14285 ≈ 118 pixels on
        // 1920x1080.
        exit.pixelInset = new Rect(0, 0, Screen.width / 13.714285f, Screen.height / 9.14285f);

        // Called last so every button is sized before an interstitial may cover the screen; if
        // none is ready, nothing is shown.
        InterstitialAd();
    }

    /// <summary>
    /// Each frame saves progress, handles the back key, then runs four independent touch blocks in
    /// a fixed order (select missions, mission list, more games, rank), all looking only at touch
    /// 0. Because a block can change menuState, a later block in the same frame sees the new state:
    /// the release that opens the mission list is also tested against the mission buttons right
    /// away.
    /// </summary>
    void Update()
    {
        // Writes and flushes keyy every frame, so a value changed by any other script is persisted
        // without a separate save call.
        PlayerPrefs.SetInt("Keyy", keyy);
        PlayerPrefs.Save();

        keyyValue = keyy;
        // The Escape key, which is the back button on Android, exits the application from either
        // menu screen.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Application.Quit();
        }
      
        //Menu select
        if (Input.touchCount > 0)
        {
            // Button feedback follows one pattern. Began over the button shows the down texture,
            // and Ended over it restores the up texture and performs the action. Ended anywhere
            // else restores the up texture, so a finger dragged off the button does not leave it
            // pressed.
            if (menuState == 0)
            {
                if (selectM.HitTest(Input.GetTouch(0).position))
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        selectM.texture = selectM_down;
                    }
                }
                if (selectM.HitTest(Input.GetTouch(0).position))
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        selectM.texture = selectM_up;
                        GetComponent<AudioSource>().PlayOneShot(ButtonClip);
                        // Switching state to 1 before the list is shown makes the mission-list
                        // block below take over in this same frame.
                        menuState = 1;
                        MissionList.gameObject.SetActive(true);
                        M1.gameObject.SetActive(true);
                        M2.gameObject.SetActive(true);
                        M3.gameObject.SetActive(true);
                        M4.gameObject.SetActive(true);
                        M5.gameObject.SetActive(true);
                        M6.gameObject.SetActive(true);
                        M7.gameObject.SetActive(true);
                        M8.gameObject.SetActive(true);
                        M9.gameObject.SetActive(true);
                        M10.gameObject.SetActive(true);
                        M11.gameObject.SetActive(true);
                        M12.gameObject.SetActive(true);
                        M13.gameObject.SetActive(true);
                        M14.gameObject.SetActive(true);
                        M15.gameObject.SetActive(true);
                        M16.gameObject.SetActive(true);
                        M17.gameObject.SetActive(true);
                        M18.gameObject.SetActive(true);
                        M19.gameObject.SetActive(true);
                        M20.gameObject.SetActive(true);
                        exit.gameObject.SetActive(true);
                        // The main buttons are hidden so their hit tests cannot fire under the
                        // mission grid; the exit branch reverses this.
                        selectM.gameObject.SetActive(false);
                        rank.gameObject.SetActive(false);
                        moreG.gameObject.SetActive(false);
                        // All nineteen lock overlays are turned on here; the mission-list block
                        // then hides the unlocked ones, so the overlays match keyy by the end of
                        // the frame.
                        ML2.gameObject.SetActive(true);
                        ML3.gameObject.SetActive(true);
                        ML4.gameObject.SetActive(true);
                        ML5.gameObject.SetActive(true);
                        ML6.gameObject.SetActive(true);
                        ML7.gameObject.SetActive(true);
                        ML8.gameObject.SetActive(true);
                        ML9.gameObject.SetActive(true);
                        ML10.gameObject.SetActive(true);
                        ML11.gameObject.SetActive(true);
                        ML12.gameObject.SetActive(true);
                        ML13.gameObject.SetActive(true);
                        ML14.gameObject.SetActive(true);
                        ML15.gameObject.SetActive(true);
                        ML16.gameObject.SetActive(true);
                        ML17.gameObject.SetActive(true);
                        ML18.gameObject.SetActive(true);
                        ML19.gameObject.SetActive(true);
                        ML20.gameObject.SetActive(true);
                    }
                }
                else if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    // Releasing the finger away from the button cancels the press and performs no
                    // action.
                    selectM.texture = selectM_up;
                }
            }
        }

        //mission menu
        if (Input.touchCount > 0)
        {
            if (menuState == 1)
            {
                // Tested on any phase of touch 0, so a first contact on exit closes the list at
                // once. It also sets menuState back to 0, which lets the more-games and rank
                // blocks handle this same touch later in the frame.
                if (exit.HitTest(Input.GetTouch(0).position))
                {
                    MissionList.gameObject.SetActive(false);
                    M1.gameObject.SetActive(false);
                    M2.gameObject.SetActive(false);
                    M3.gameObject.SetActive(false);
                    M4.gameObject.SetActive(false);
                    M5.gameObject.SetActive(false);
                    M6.gameObject.SetActive(false);
                    M7.gameObject.SetActive(false);
                    M8.gameObject.SetActive(false);
                    M9.gameObject.SetActive(false);
                    M10.gameObject.SetActive(false);
                    M11.gameObject.SetActive(false);
                    M12.gameObject.SetActive(false);
                    M13.gameObject.SetActive(false);
                    M14.gameObject.SetActive(false);
                    M15.gameObject.SetActive(false);
                    M16.gameObject.SetActive(false);
                    M17.gameObject.SetActive(false);
                    M18.gameObject.SetActive(false);
                    M19.gameObject.SetActive(false);
                    M20.gameObject.SetActive(false);
                    exit.gameObject.SetActive(false);
                    selectM.gameObject.SetActive(true);
                    rank.gameObject.SetActive(true);
                    moreG.gameObject.SetActive(true);
                    menuState = 0;
                    ML2.gameObject.SetActive(false);
                    ML3.gameObject.SetActive(false);
                    ML4.gameObject.SetActive(false);
                    ML5.gameObject.SetActive(false);
                    ML6.gameObject.SetActive(false);
                    ML7.gameObject.SetActive(false);
                    ML8.gameObject.SetActive(false);
                    ML9.gameObject.SetActive(false);
                    ML10.gameObject.SetActive(false);
                    ML11.gameObject.SetActive(false);
                    ML12.gameObject.SetActive(false);
                    ML13.gameObject.SetActive(false);
                    ML14.gameObject.SetActive(false);
                    ML15.gameObject.SetActive(false);
                    ML16.gameObject.SetActive(false);
                    ML17.gameObject.SetActive(false);
                    ML18.gameObject.SetActive(false);
                    ML19.gameObject.SetActive(false);
                    ML20.gameObject.SetActive(false);
                }
                //Level1
                if (M1.HitTest(Input.GetTouch(0).position) && keyy >= 0)
                {
                    // i is set to 0 for the first level and instruc to 1; as statics, both stay
                    // readable after the scene changes.
                    Application.LoadLevel("Level_1");
                    i = 0;
                    JetMovement.instruc = 1;
                }
                else
                {
                    // Any touch in the mission list that is not on M1 sets instruc to 100, so
                    // instruc stays 1 only when the last handled touch was on M1.
                    JetMovement.instruc = 100;
                }
                //Level2
                if (M2.HitTest(Input.GetTouch(0).position))
                {
                    // Level n needs keyy >= n-1; with keyy = 3, for example, M1 to M4 load and M5
                    // onward ignore touches.
                    if (keyy >= 1)
                    {
                        Application.LoadLevel("Level_2");
                        i = 1;
                    }
                }
                //Level3
                if (M3.HitTest(Input.GetTouch(0).position))
                {
                    if (keyy >= 2)
                    {
                        Application.LoadLevel("Level_3");
                        i = 2;
                    }
                }
                //Level4
                if (M4.HitTest(Input.GetTouch(0).position))
                {
                    if (keyy >= 3)
                    {
                        Application.LoadLevel("Level_4");
                        i = 3;
                    }
                }
                //Level5
                if (M5.HitTest(Input.GetTouch(0).position))
                {
                    if (keyy >= 4)
                    {
                        Application.LoadLevel("Level_5");
                        i = 4;
                    }
                }
                //Level6
                if (M6.HitTest(Input.GetTouch(0).position))
                {
                    if (keyy >= 5)
                    {
                        Application.LoadLevel("Level_6");
                        i = 5;
                    }
                }
                //Level7
                if (M7.HitTest(Input.GetTouch(0).position))
                {
                    if (keyy >= 6)
                    {
                        Application.LoadLevel("Level_7");
                        i = 6;
                    }
                }
                //Level8
                if (M8.HitTest(Input.GetTouch(0).position))
                {
                    if (keyy >= 7)
                    {
                        Application.LoadLevel("Level_8");
                        i = 7;
                    }
                }
                //Level9
                if (M9.HitTest(Input.GetTouch(0).position))
                {
                    if (keyy >= 8)
                    {
                        Application.LoadLevel("Level_9");
                        i = 8;
                    }
                }
                //Level10
                if (M10.HitTest(Input.GetTouch(0).position))
                {
                    if (keyy >= 9)
                    {
                        Application.LoadLevel("Level_10");
                        i = 9;
                    }
                }
                //Level11
                if (M11.HitTest(Input.GetTouch(0).position))
                {
                    if (keyy >= 10)
                    {
                        Application.LoadLevel("Level_11");
                        i = 10;
                    }
                }
                //Level12
                if (M12.HitTest(Input.GetTouch(0).position))
                {
                    if (keyy >= 11)
                    {
                        Application.LoadLevel("Level_12");
                        i = 11;
                    }
                }
                //Level13
                if (M13.HitTest(Input.GetTouch(0).position))
                {
                    if (keyy >= 12)
                    {
                        Application.LoadLevel("Level_13");
                        i = 12;
                    }
                }
                //Level14
                if (M14.HitTest(Input.GetTouch(0).position))
                {
                    if (keyy >= 13)
                    {
                        Application.LoadLevel("Level_14");
                        i = 13;
                    }
                }
                //Level15
                if (M15.HitTest(Input.GetTouch(0).position))
                {
                    if (keyy >= 14)
                    {
                        Application.LoadLevel("Level_15");
                        i = 14;
                    }
                }
                //Level16
                if (M16.HitTest(Input.GetTouch(0).position))
                {
                    if (keyy >= 15)
                    {
                        Application.LoadLevel("Level_16");
                        i = 15;
                    }
                }
                //Level17
                if (M17.HitTest(Input.GetTouch(0).position))
                {
                    if (keyy >= 16)
                    {
                        Application.LoadLevel("Level_17");
                        i = 16;
                    }
                }
                //Level18
                if (M18.HitTest(Input.GetTouch(0).position))
                {
                    if (keyy >= 17)
                    {
                        Application.LoadLevel("Level_18");
                        i = 17;
                    }
                }
                //Level19
                if (M19.HitTest(Input.GetTouch(0).position))
                {
                    if (keyy >= 18)
                    {
                        Application.LoadLevel("Level_19");
                        i = 18;
                    }
                }
                //Level20
                if (M20.HitTest(Input.GetTouch(0).position))
                {
                    if (keyy >= 19)
                    {
                        Application.LoadLevel("Level_20");
                        i = 19;
                    }
                }

                // Runs on every touch frame while the list is open, so newly unlocked levels lose
                // their overlay: with keyy = 3, ML2 to ML4 are hidden and ML5 to ML20 stay
                // visible. Overlays are turned back on only when the list is opened again.
                if (keyy >= 1)
                {
                    ML2.gameObject.SetActive(false);
                }
                if (keyy >= 2)
                {
                    ML3.gameObject.SetActive(false);
                }
                if (keyy >= 3)
                {
                    ML4.gameObject.SetActive(false);
                }
                if (keyy >= 4)
                {
                    ML5.gameObject.SetActive(false);
                }
                if (keyy >= 5)
                {
                    ML6.gameObject.SetActive(false);
                }
                if (keyy >= 6)
                {
                    ML7.gameObject.SetActive(false);
                }
                if (keyy >= 7)
                {
                    ML8.gameObject.SetActive(false);
                }
                if (keyy >= 8)
                {
                    ML9.gameObject.SetActive(false);
                }
                if (keyy >= 9)
                {
                    ML10.gameObject.SetActive(false);
                }
                if (keyy >= 10)
                {
                    ML11.gameObject.SetActive(false);
                }
                if (keyy >= 11)
                {
                    ML12.gameObject.SetActive(false);
                }
                if (keyy >= 12)
                {
                    ML13.gameObject.SetActive(false);
                }
                if (keyy >= 13)
                {
                    ML14.gameObject.SetActive(false);
                }
                if (keyy >= 14)
                {
                    ML15.gameObject.SetActive(false);
                }
                if (keyy >= 15)
                {
                    ML16.gameObject.SetActive(false);
                }
                if (keyy >= 16)
                {
                    ML17.gameObject.SetActive(false);
                }
                if (keyy >= 17)
                {
                    ML18.gameObject.SetActive(false);
                }
                if (keyy >= 18)
                {
                    ML19.gameObject.SetActive(false);
                }
                if (keyy >= 19)
                {
                    ML20.gameObject.SetActive(false);
                }


            }
        }

        //more games
        if (Input.touchCount > 0)
        {
            if (menuState == 0)
            {
                // Same press-and-release pattern as the select button, but the action opens an
                // external page instead of changing screens.
                if (moreG.HitTest(Input.GetTouch(0).position))
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        moreG.texture = moreG_down;
                    }
                }
                if (moreG.HitTest(Input.GetTouch(0).position))
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        moreG.texture = moreG_up;
                        // Opens the developer's store listing in an external app or browser, then
                        // plays the click sound; the menu stays in state 0.
                        Application.OpenURL("https://play.google.com/store/apps/developer?id=Game+Valley+Studios");
                        GetComponent<AudioSource>().PlayOneShot(ButtonClip);
                    }
                }
                else if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    moreG.texture = moreG_up;
                }
            }
        }

        //rank button
        if (Input.touchCount > 0)
        {
            if (menuState == 0)
            {
                if (rank.HitTest(Input.GetTouch(0).position))
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {

                        rank.texture = rank_down;
                    }
                }
                // The rank button only gives visual and sound feedback on release; no screen or
                // scene change is tied to it here.
                if (rank.HitTest(Input.GetTouch(0).position))
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        rank.texture = rank_up;
                        GetComponent<AudioSource>().PlayOneShot(ButtonClip);
                    }
                }
                else if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {

                    rank.texture = rank_up;
                }
            }
        }

       

    }

    //Ad Methods
    public void InterstitialAd()
    {
        // Shows an interstitial only when the ad plugin reports one ready; otherwise the call does
        // nothing and is not retried.
        if (Advertisements.Instance.IsInterstitialAvailable())
        {
            // InterstitialClosed is passed as the callback run after the ad is dismissed.
            Advertisements.Instance.ShowInterstitial(InterstitialClosed);
        }

    }

    /// <summary>
    /// Closing callback that only logs, and only when the plugin's debug flag is on, both to the
    /// console and to the plugin's on-screen writer.
    /// </summary>
    void InterstitialClosed()
    {
        if (Advertisements.Instance.debug)
        {
            Debug.Log("Interstitial closed -> Resume Game ");
            GleyMobileAds.ScreenWriter.Write("Interstitial closed -> Resume Game ");
        }

    }

    /// <summary>
    /// Shows a smart banner at the bottom when one is available; nothing in this class calls it.
    /// </summary>
    public void BannerAd()
    {
        if (Advertisements.Instance.IsBannerAvailable())
        {
            Advertisements.Instance.ShowBanner(BannerPosition.BOTTOM, BannerType.SmartBanner);
        }
    }

    /// <summary>
    /// Plays a rewarded video if one is ready and reports the result through CompleteMethod;
    /// nothing in this class calls it.
    /// </summary>
    public void RewardedAd()
    {
        if (Advertisements.Instance.IsRewardVideoAvailable())
        {
            Advertisements.Instance.ShowRewardedVideo(CompleteMethod);

        }

    }

    /// <summary>
    /// Receives whether the rewarded video was watched to the end; the flag is only logged, so no
    /// reward is granted here.
    /// </summary>
    void CompleteMethod(bool completed)
    {
        Debug.Log("Completed " + completed);
    }

    /// <summary>
    /// Stores consent and starts the ad plugin, but only if no answer was stored before, so the
    /// first answer from IAgree or Disagree is the one kept.
    /// </summary>
    public void IAgree()
    {
        if (!Advertisements.Instance.UserConsentWasSet()) //if user consent was not set
        {
            Advertisements.Instance.SetUserConsent(true); //set user choice
            Advertisements.Instance.Initialize(); //initialise ads based on user consent

        }
    }

    /// <summary>
    /// Mirror of IAgree with consent refused; once any answer is stored, further calls do nothing.
    /// </summary>
    public void Disagree()
    {
        if (!Advertisements.Instance.UserConsentWasSet()) //if user consent was not set
        {
            Advertisements.Instance.SetUserConsent(false); //set user choice
            Advertisements.Instance.Initialize(); //initialise ads based on user consent

        }
    }

    //Rate Us
    public void RateUs()
    {
        // Opens this game's store page for rating.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.EvdeVo.StormyJetBattlefield");
    }

    //more games
    public void MoreGames()
    {
        // Opens the same page as the more-games button in Update, exposed as a public method for
        // callers outside this class.
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Game+Valley+Studios");
    }

    //Privacy
    public void PrivacyPolicy()
    {
        // Opens the privacy policy page in the system browser.
        Application.OpenURL("https://studio.example/2018/02/privacy-policy.html");
    }
}
