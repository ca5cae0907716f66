/*
 * Runs the car selection screen. showNext and showPrevious move the static carindex with
 * wraparound and show only that entry of Cars. Carinfo then sets the price label and Play versus
 * lock/buy buttons from the saved purchase flags. carindex is read by carselectorscript to buy a
 * car and by GameManager.Awake to spawn it. onplay and onbackfromcarselections move between
 * GuiManager panels 4, 1 and 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class carshowroom : MonoBehaviour {
    public GameObject[] Cars;
    /// <summary>
    /// Static so the choice survives into the gameplay scene, where GameManager.Awake uses it as an
    /// index into its own Cars array.
    /// </summary>
    public static int carindex;
    [SerializeField]
    private Text price;
    [SerializeField]
    int[] carprice;
    public GameObject lockbtn;
    public GameObject Playbtn;
    public GameObject buybtn;
    public Text score;
    private float temp;
    static carshowroom instance;
    public static carshowroom Instance
    {
        get
        {
            return instance;
        }
    }

    // Use this for initialization
    void Awake()
    {
        instance = this;

    }
    void Start () {
        // Each menu load starts back at the first car.
        carindex = 0;
        temp = PlayerPrefs.GetFloat("highscores", 0);
        lockbtn.SetActive(false);
        buybtn.SetActive(false);
        Carinfo();
    }
    public void ButtonClick(string btnname)
    {

    }

    /// <summary>
    /// Only indexes 0 to 3 have cases; any other index leaves the label and buttons as they were.
    /// </summary>
    void Carinfo()
    {
        switch (carindex)
        {
            case 0:
                price.text = "Free";
                // Holds for the default 0 and any non-negative stored value, so car 0 shows Play.
                if (PlayerPrefs.GetInt("carpurchased", 0) >= 0)
                {
                    Playbtn.SetActive(true);
                    lockbtn.SetActive(false);
                    buybtn.SetActive(false);
                }
                break;
            case 1:
                price.text = "4500";
                // Set by carselectorscript once the car is bought.
                if (PlayerPrefs.GetInt("car1purchased", 0) == 1)
                {
                    Playbtn.SetActive(true);
                    lockbtn.SetActive(false);
                    buybtn.SetActive(false);
                }
                else
                {
                    Playbtn.SetActive(false);
                    lockbtn.SetActive(true);
                    buybtn.SetActive(true);
                }
                break;
            case 2:
                price.text = "6500";
                if (PlayerPrefs.GetInt("car2purchased", 0) == 1)
                {
                    Playbtn.SetActive(true);
                    lockbtn.SetActive(false);
                    buybtn.SetActive(false);
                }
                else
                {
                    Playbtn.SetActive(false);
                    lockbtn.SetActive(true);
                    buybtn.SetActive(true);
                }
                break;
            case 3:
                price.text = "8500";
                if (PlayerPrefs.GetInt("car3purchased", 0) == 1)
                {
                    Playbtn.SetActive(true);
                    lockbtn.SetActive(false);
                    buybtn.SetActive(false);
                }
                else
                {
                    Playbtn.SetActive(false);
                    lockbtn.SetActive(true);
                    buybtn.SetActive(true);
                }
                break;
        }
    }
    public void showNext()
    {
        carindex++;
        print(carindex);
        // Wraps past the end. Example: with 4 cars, index 3 becomes 4 and resets to 0;
        // showPrevious turns 0 into -1 and then 3.
        if (carindex > Cars.Length - 1)
        {
            carindex = 0;
        }
        // Every car is hidden before the selected one is shown, so only one stays visible.
        for (int i = 0; i <= Cars.Length - 1; i++)
        {
            Cars[i].SetActive(false);
        }
        Cars[carindex].SetActive(true);
        Carinfo();
    }
    public void showPrevious()
    {
        carindex--;
        if (carindex < 0)
        {
            carindex = Cars.Length - 1;
        }
        for (int i = 0; i <= Cars.Length - 1; i++)
        {
            Cars[i].SetActive(false);
        }
        Cars[carindex].SetActive(true);
        Carinfo();
    }

    public void onplay()
    {
        if (PlayerPrefs.GetInt("Removeads") == 0)
        {
            AdsManager.Instance.nativeaddLarge();
            AdsManager.Instance.HideBanner();
        }
        // Goes from panel 4 to level select.
        GuiManager.Instance.Guipanels[1].SetActive(true);
        GuiManager.Instance.Guipanels[4].SetActive(false);
    }
    public void onplayback()
    {
        Application.LoadLevel("modelevels");
    }
    public void onbackfromcarselections()
    {
        if (PlayerPrefs.GetInt("Removeads") == 0)
        {
            AdsManager.Instance.BackPressads();
            AdsManager.Instance.nativeaddLarge();
            AdsManager.Instance.HideBanner();
        }
        // Returns from panel 4 to the main panel.
        GuiManager.Instance.Guipanels[0].SetActive(true);
        GuiManager.Instance.Guipanels[4].SetActive(false);
    }
    // Update is called once per frame
    void Update () {
        score.text = temp.ToString("f0");

    }
}
