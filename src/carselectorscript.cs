/*
 * Buys the car selected in carshowroom with the saved "highscores" balance. Start and any later
 * call to onopencars check carshowroom.carindex. If the balance is strictly above that car's
 * price, the price is deducted and "car{index}purchased" is set to 1. carshowroom's buttons then
 * switch to Play. Update keeps the score label on the balance last read.
 */
using UnityEngine.UI;
using UnityEngine;

public class carselectorscript : MonoBehaviour {
    public Text score;
    private float temp;
    // Use this for initialization
    void Start () {
        temp = PlayerPrefs.GetFloat("highscores", 0);
        onopencars();

    }
    public void onopencars()
    {
        switch (carshowroom.carindex)
        {
            // Car 0 is free, so nothing is charged; indexes above 3 also fall through with no
            // effect.
            case 0:
                break;
            case 1:
                temp = PlayerPrefs.GetFloat("highscores", 0);
                // The test is strict, so a balance of exactly 4500 cannot buy. Example: 5000
                // leaves 500 saved.
                if (temp > 4500)
                {
                    temp -= 4500;
                    PlayerPrefs.SetFloat("highscores", temp);
                    // Builds "car1purchased" for index 1, the key read by carshowroom.Carinfo and
                    // GameManager.Awake.
                    PlayerPrefs.SetInt("car" + carshowroom.carindex + "purchased", 1);
                    carshowroom.Instance.Playbtn.SetActive(true);
                    carshowroom.Instance.buybtn.SetActive(false);
                    carshowroom.Instance.lockbtn.SetActive(false);
                }
                break;
            case 2:

                temp = PlayerPrefs.GetFloat("highscores", 0);
                if (temp > 6500)
                {
                    temp -= 6500;
                    PlayerPrefs.SetFloat("highscores", temp);
                    PlayerPrefs.SetInt("car" + carshowroom.carindex + "purchased", 1);
                    carshowroom.Instance.Playbtn.SetActive(true);
                    carshowroom.Instance.buybtn.SetActive(false);
                    carshowroom.Instance.lockbtn.SetActive(false);
                }
                break;
            case 3:
                temp = PlayerPrefs.GetFloat("highscores", 0);
                if (temp > 8500)
                {
                    temp -= 8500;
                    PlayerPrefs.SetFloat("highscores", temp);
                    PlayerPrefs.SetInt("car" + carshowroom.carindex + "purchased", 1);
                    carshowroom.Instance.Playbtn.SetActive(true);
                    carshowroom.Instance.buybtn.SetActive(false);
                    carshowroom.Instance.lockbtn.SetActive(false);
                }
                break;
        }
    }
	
	// Update is called once per frame
	void Update () {
        score.text = temp.ToString("f0");
    }
}
