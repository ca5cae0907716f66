/*
 * Counts down the current level's time limit and shows it as mm:ss in the Text on this object.
 * When 1 second or less remains it raises the static ontimefail and stops counting.
 * GameManager.Update then clears the flag and calls levelfailed.
 */
using UnityEngine.UI;
using UnityEngine;

public class Timerer : MonoBehaviour {

    public float myTimersec;
    public static bool countdown;

    public Text timerText;

    public static bool ontimefail;
   
    // Use this for initialization
    void Start () {
        // countdown is static and shared, so every Start restarts counting for the whole scene.
        countdown = true;
        timerText = GetComponent<Text>();
        // Seconds per level; a lvlNumber outside 1 to 10 keeps the value set in the inspector.
        if(GuiManager.lvlNumber == 1)
        {
            myTimersec = 55;
        }
        else if (GuiManager.lvlNumber == 2)
        {
            myTimersec = 60;
        }
        else if (GuiManager.lvlNumber == 3)
        {
            myTimersec = 65;
        }
        else if (GuiManager.lvlNumber == 4)
        {
            myTimersec = 70;
        }
        else if (GuiManager.lvlNumber == 5)
        {
            myTimersec = 70;
        }
        else if (GuiManager.lvlNumber == 6)
        {
            myTimersec = 80;
        }
        else if (GuiManager.lvlNumber == 7)
        {
            myTimersec = 70;
        }
        else if (GuiManager.lvlNumber == 8)
        {
            myTimersec = 150;
        }
        else if (GuiManager.lvlNumber == 9)
        {
            myTimersec = 170;
        }
        else if (GuiManager.lvlNumber == 10)
        {
            myTimersec = 170;
        }
    }
	
	// Update is called once per frame
	void Update () {
	if(countdown)
        {
            if (myTimersec >= 0)
            {
                myTimersec -= Time.deltaTime;
                int mins = Mathf.FloorToInt(myTimersec / 60f);
                // Example: 65.4 s left gives mins 1 and secs 5, shown as "01:05".
                int secs = Mathf.FloorToInt(myTimersec - (mins * 60));
                timerText.text = string.Format("{0:00}:{1:00}", mins, secs);
            }
            // The level fails at 1 s left rather than 0, so the display never counts below
            // "00:00".
            if (myTimersec <= 1)
            {
                ontimefail = true;
                countdown = false;
            }
        }

	}
}
