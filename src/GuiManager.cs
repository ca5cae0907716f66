/*
 * Drives the menu scene. GuiButtons and carshowroom switch the Guipanels: 0 main, 1 level select,
 * 2 exit confirmation, 4 the step Play opens before level select. Start unlocks level buttons from
 * the saved "levels" value. lvl_selection stores the choice in static lvlNumber, which
 * GameManager, Timerer and the trigger scripts read once "Levels" loads. Sound state lives in
 * PlayerPrefs "Sound", where 2 means paused and 3 unpaused; both Update methods re-apply it every
 * frame.
 */
using UnityEngine;

public class GuiManager : MonoBehaviour {

	static GuiManager instance;
    /// <summary>
    /// Set by ShowRewardedvideo immediately after the request, whether or not the video plays.
    /// </summary>
    public static bool Rvideo;
    public GameObject[] Guipanels;

    /// <summary>
    /// Static, so it survives the load of the "Levels" scene; readers treat it as 1-based and index
    /// children with lvlNumber - 1.
    /// </summary>
    public static int lvlNumber;
    public GameObject Sound_On,Sound_Off;
    public GameObject Loading_Panel;
    
    public static int carno;
    public GameObject networkerror;
    public GameObject levelsPanel;

    public static GuiManager Instance
    {
        get
        {
            return instance;
        }
    }

    // Use this for initialization
    void Awake ()
    {

        instance = this;
        
    }
    // Use this for initialization
    void Start () {
        
        // Set by GameManager's Next button; cleared here so a later menu load opens on the main
        // panel again.
        if (GameManager.nextl)
        {
            Guipanels[0].SetActive(false);
            Guipanels[1].SetActive(true);
            GameManager.nextl = false;
        }
        if (PlayerPrefs.GetInt("Removeads") == 0)
        {
            AdsManager.Instance.ShowBannerAtTop();
            AdsManager.Instance.nativeaddLarge();
        }

        // Enables buttons 0 through the saved "levels" value inclusive, capped by the child count.
        // Example: saved 2 enables buttons 0, 1 and 2; nothing saved enables only button 0; saved
        // 20 with 10 children stops at 9. Each child needs a Button component.
        for (int i = 0; i <= PlayerPrefs.GetInt("levels") && i < levelsPanel.transform.childCount; i++)
        {
            levelsPanel.transform.GetChild(i).GetComponent<UnityEngine.UI.Button>().interactable = true;
        }

    }
    
    void Update()
    {
        // Same 2/3 rule as GameManager, plus the icon swap; with 3 both branches run and Sound_On
        // ends visible.
        if (PlayerPrefs.GetInt("Sound", 0) >= 2)
        {
            Sound_On.SetActive(false);
            Sound_Off.SetActive(true);
            AudioListener.pause = true;
        }
        if (PlayerPrefs.GetInt("Sound", 0) >= 3)
        {
            Sound_On.SetActive(true);
            Sound_Off.SetActive(false);
            AudioListener.pause = false;
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape on the main menu swaps it for the exit confirmation panel, and back again.
            if (Guipanels[0].activeSelf)
            {
                Guipanels[0].SetActive(false);
                Guipanels[2].SetActive(true);
            }
            else
            {
                if (Guipanels[2].activeSelf)
                {
                    if (Input.GetKeyDown(KeyCode.Escape))
                    {
                        Guipanels[0].SetActive(true);
                        Guipanels[2].SetActive(false);
                    }
                }
                
            }
        }
    }
    public void GuiButtons(string btn)
    {
        if (btn == "Play")
        {
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                AdsManager.Instance.Nativealargedestroy();
                AdsManager.Instance.ShowBannerAtTop();
            }
            Guipanels[0].SetActive(false);
            Guipanels[1].SetActive(false);
            Guipanels[2].SetActive(false);
            Guipanels[3].SetActive(false);
            // Play hides panels 0 to 3 and opens panel 4; carshowroom.onplay later moves from
            // there to level select.
            Guipanels[4].SetActive(true);
        }
        if (btn == "Exit")
        {
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                AdsManager.Instance.nativeaddLarge();
                AdsManager.Instance.ShowBannerAtTop();
                AdsManager.Instance.LevelQuittt();
            }
            Guipanels[0].SetActive(false);
            Guipanels[1].SetActive(false);
            // The exit confirmation panel leads to "Yes", which quits, or "No", which restores the
            // main panel.
            Guipanels[2].SetActive(true);
            Guipanels[3].SetActive(false);
        }
        if (btn == "Back")
        {
            Guipanels[0].SetActive(true);
            Guipanels[1].SetActive(false);
        }
        if (btn == "Yes")
        {
            Application.Quit();
        }
        if (btn == "backfromlevel")
        {
            if (PlayerPrefs.GetInt("Removeads") == 0)
            {
                AdsManager.Instance.Nativealargedestroy();
                AdsManager.Instance.ShowBannerAtTop();
            }

            Guipanels[1].SetActive(false);
            // Leaving level select returns to panel 4, not to the main panel.
            Guipanels[4].SetActive(true);
        }
        if (btn == "No")
        {
            if(PlayerPrefs.GetInt("Removeads") == 0)
            {
                AdsManager.Instance.HideBanner();
            }
            
            Guipanels[0].SetActive(true);
            Guipanels[1].SetActive(false);
            Guipanels[2].SetActive(false);
            Guipanels[3].SetActive(false);
        }
    }
    
    public void lvl_selection(int lvl_num)
    {
        if (PlayerPrefs.GetInt("Removeads") == 0)
        {
            
            AdsManager.Instance.nativeaddLarge();
            AdsManager.Instance.ShowBannerAtTop();
           
        }
        // Callers pass a 1-based level number; Timerer knows times for 1 to 10.
        lvlNumber = lvl_num;
        Loading_Panel.SetActive(true);
        Guipanels[1].SetActive(false);
        // The scene loads after 4 s of scaled time while the loading panel shows; Invoke uses the
        // method name string, so sceneload must keep its name.
        Invoke("sceneload", 4f);
    }
    public void sceneload()
    {
        Application.LoadLevel("Levels");
    }
    public void networkerrorbutton()
    {
        networkerror.SetActive(false);
        
    }

    /// <summary>
    /// Opens a store page chosen by btn; any other value does nothing.
    /// </summary>
    public void Openlinks(string btn)
    {
        if (btn == "Rate")
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gameone");
        }
        else if (btn == "Link1")
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gametwo");
        }
        else if (btn == "Link2")
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gamethree");
        }
        else if (btn == "Gif1")
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gamefour");
        }
        else if (btn == "Gif2")
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gamefive");
        }



    }
    /// <summary>
    /// Pauses audio and saves 2, the value both Update methods treat as muted.
    /// </summary>
    public void SoundOn()
    {
        Sound_On.SetActive(false);
        Sound_Off.SetActive(true);
        AudioListener.pause = true;
        PlayerPrefs.SetInt("Sound", 2);
    }
    /// <summary>
    /// Unpauses audio and saves 3, the value both Update methods treat as sound on.
    /// </summary>
    public void SoundOff()
    {
        Sound_On.SetActive(true);
        Sound_Off.SetActive(false);
        AudioListener.pause = false;
        PlayerPrefs.SetInt("Sound", 3);
    }
    public void ShowRewardedvideo()
    {

        AdsManager.Instance.Rewardedvideo();
        Rvideo = true;
    }
}
