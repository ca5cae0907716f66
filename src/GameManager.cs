/*
 * Runs one gameplay level picked on the menu. Awake uses GuiManager.lvlNumber and
 * carshowroom.carindex to activate the level object and car, then publishes itself as Instance.
 * Start shows that level's instruction panel and moves the Player-tagged object to that level's
 * spawn transform. Update polls the static fail flags raised by animaltest and Timerer and
 * schedules levelfailed. It also copies the saved "Sound" value into AudioListener.pause.
 * levelfailed, levelcomplete and GameManagerButtons switch GameplayPanels: 0 is hidden on fail,
 * complete and pause, 1 shown on complete, 2 on fail, 3 on pause.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
    /// <summary>
    /// Set in Awake; Instance returns null to any caller that runs before this object's Awake.
    /// </summary>
    static GameManager instance;
    public bool issteering, isaccelometer;
    public GameObject dramasceneact;
    public GameObject minimapdeact;
    public GameObject[] Cars;
    public GameObject[] GameplayPanels;
    public static bool nextl;
    public GameObject Playernow;
    public GameObject levelpos;
    /// <summary>
    /// Gates the one-time ad calls: the first levelfailed or levelcomplete call that reaches the
    /// block clears it, so later calls only switch panels.
    /// </summary>
    public static bool isgameover = true;
    public GameObject levels;
    public GameObject Enemyspawner;
    
    public GameObject minmap;
    public GameObject rcccam;
    public GameObject Instructionpanels;
    public GameObject timebox;

    public static GameManager Instance
    {
        get
        {
            return instance;
        }
    }
    void Awake()
    {
        if (PlayerPrefs.GetInt("Removeads") == 0)
        {
            AdsManager.Instance.Nativealargedestroy();
            AdsManager.Instance.HideBanner();
        }

            // lvlNumber is 1-based, so level 1 uses child 0; it must lie between 1 and the child
            // count or GetChild throws.
            levels.transform.GetChild(GuiManager.lvlNumber - 1).gameObject.SetActive(true);
        
        instance = this;
        // Every branch activates the same Cars[carshowroom.carindex]; the purchase keys only
        // decide whether any car is activated. With "carpurchased" unset (default 0) the first
        // branch always runs.
        if (PlayerPrefs.GetInt("carpurchased", 0) == 0)
            Cars[carshowroom.carindex].SetActive(true);
        else if (PlayerPrefs.GetInt("car1purchased", 0) == 1)
            Cars[carshowroom.carindex].SetActive(true);
        else if (PlayerPrefs.GetInt("car2purchased", 0) == 1)
            Cars[carshowroom.carindex].SetActive(true);
        else if (PlayerPrefs.GetInt("car3purchased", 0) == 1)
            Cars[carshowroom.carindex].SetActive(true);
    }
    void Start () {
        Instructionpanels.transform.GetChild(GuiManager.lvlNumber - 1).gameObject.SetActive(true);
        if (PlayerPrefs.GetInt("Removeads") == 0)
        {
            AdsManager.Instance.HideBanner();
            AdsManager.Instance.Nativealargedestroy();
        }
        // Start runs after every Awake, so the level and car enabled there are already active when
        // the scene is searched by tag.
        Playernow = GameObject.FindGameObjectWithTag("Player");
        Playernow.transform.position = levelpos.transform.GetChild(GuiManager.lvlNumber - 1).transform.position;
        Playernow.transform.rotation = levelpos.transform.GetChild(GuiManager.lvlNumber - 1).transform.rotation;
    }
    // Update is called once per frame
    void Update () {
        // Each flag is cleared right after scheduling, so one collision or timeout schedules
        // levelfailed once. An animal hit waits 4 s, a timeout 0 s.
        if (animaltest.lvlfail)
        {
            Invoke("levelfailed", 4f);
            
            animaltest.lvlfail = false;
        }
        if (Timerer.ontimefail)
        {
            Invoke("levelfailed", 0f);
            Timerer.ontimefail = false;
            }
        // A stored 2 pauses audio and 3 unpauses it. Because 3 also passes the first test, 3 sets
        // pause true then false in the same frame and ends unpaused; the default 0 leaves pause
        // untouched.
        if (PlayerPrefs.GetInt("Sound", 0) >= 2)
        {
            AudioListener.pause = true;
        }
        if (PlayerPrefs.GetInt("Sound", 0) >= 3)
        {
            AudioListener.pause = false;
        }
    }
    public void levelfailed()
    {
        if (isgameover)
        {
            AdsManager.Instance.LevelFailleddd();
        
            AdsManager.Instance.nativeaddLarge();
            AdsManager.Instance.ShowBannerAtTop ();
            isgameover = false;

        }
        GameplayPanels[0].SetActive(false);
        GameplayPanels[2].SetActive(true);
        GameObject.FindGameObjectWithTag("Player").SetActive(false);
        // Game time then advances 0.0001 s per real second; Home, Resume, Next and Restart put it
        // back to 1.
        Time.timeScale = 0.0001f;
    }
    public void levelcomplete()
    {
        if (PlayerPrefs.GetInt("Removeads") == 0)
        {
            if (isgameover)
            {
                AdsManager.Instance.LevelCompleteee();
                AdsManager.Instance.nativeaddLarge();
                AdsManager.Instance.ShowBannerAtTop();
                isgameover = false;
            }
        }
        // "levels" keeps the highest level number completed. Example: finishing level 3 with 2
        // saved stores 3, and GuiManager.Start then enables level buttons 0 to 3.
        if(GuiManager.lvlNumber > PlayerPrefs.GetInt("levels"))
        {
            PlayerPrefs.SetInt("levels", GuiManager.lvlNumber);
        }
        GameplayPanels[1].SetActive(true);
        GameplayPanels[0].SetActive(false);
        GameObject.FindGameObjectWithTag("Player").SetActive(false);
        Time.timeScale = 0.0001f;
    }
    /// <summary>
    /// btn is matched against exact strings; an unmatched value does nothing.
    /// </summary>
    public void GameManagerButtons(string btn)
    {
        if (btn == "Home")
        {
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                AdsManager.Instance.HideBanner();
            }
            // timeScale is global and outlives scene loads, so it is reset before leaving the
            // frozen level.
            Time.timeScale = 1;
            Application.LoadLevel(0);
        }
        if (btn == "Pause")
        {
            
         if (PlayerPrefs.GetInt("Removeads") == 0)
         {
                AdsManager.Instance.LevelPauseddd();

                AdsManager.Instance.nativeaddLarge();
                AdsManager.Instance.ShowBannerAtTop ();
            }
            GameplayPanels[0].SetActive(false);
            GameplayPanels[3].SetActive(true);
            Time.timeScale = 0.0001f;
        }
        if (btn == "Resume")
        {
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                AdsManager.Instance.Nativealargedestroy();
                AdsManager.Instance.HideBanner();
            }
            
            Time.timeScale = 1;
            GameplayPanels[3].SetActive(false);
            GameplayPanels[0].SetActive(true);
        }
        if (btn == "Next")
        {
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                AdsManager.Instance.HideBanner();
            }
            GameplayPanels[0].SetActive(false);
            Time.timeScale = 1;
            Application.LoadLevel("MainMenu");
            // GuiManager.Start reads this flag in the menu scene to open panel 1 instead of the
            // main panel, then clears it.
            nextl = true;
        }
        if (btn == "Restart")
        {
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                AdsManager.Instance.HideBanner();
                AdsManager.Instance.Nativealargedestroy();
            }
            Time.timeScale = 1;
            // Reloads the current scene by build index, so the level restarts with the same
            // lvlNumber.
            Application.LoadLevel(Application.loadedLevel);
            GameplayPanels[2].SetActive(false);
        }
    }
    /// <summary>
    /// Closes the instruction panel and starts play by showing the HUD, minimap and timer; levels
    /// above 6 (7 onward) also enable the enemy spawner.
    /// </summary>
    public void InsPnl()
    {
        GameplayPanels[0].SetActive(true);
        minmap.SetActive(true);
        timebox.SetActive(true);
        Instructionpanels.transform.GetChild(GuiManager.lvlNumber - 1).gameObject.SetActive(false);
        if (GuiManager.lvlNumber > 6)
        {
            Enemyspawner.SetActive(true);
        }
    }
}
