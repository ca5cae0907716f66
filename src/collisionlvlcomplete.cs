/*
 * Finish trigger: the first "Ourcar" entry adds 1000 to the saved "highscores" balance and calls
 * GameManager.levelcomplete; ewon blocks repeats until the next Start.
 */
using UnityEngine;

public class collisionlvlcomplete : MonoBehaviour {

    public static bool levelcompltebool = false;
    public static float scores;
    private float highScores;

    public static bool ewon;
    public static bool wewon;
    // Use this for initialization
    void Start () {
        ewon = false;
        levelcompltebool = false;
        highScores = PlayerPrefs.GetFloat("highscores", 0);
        scores = 0;
    }

    void Update()
    {
        
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Ourcar" && !ewon)
        {
            ewon = true;
            levelcompltebool = true;
            // Builds on the balance read at Start. Example: 3200 saved becomes 4200.
            highScores += 1000;
            PlayerPrefs.SetFloat("highscores", highScores);
           
            GameManager.Instance.levelcomplete();
        }
    }
}
