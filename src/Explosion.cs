/*
 * Spawns the Expo effect at expoPoint when this trigger meets a "fld"-tagged object, or expo2 on
 * an "enemy" one. An enemy hit also ends the level three seconds later.
 */
using UnityEngine;

public class Explosion : MonoBehaviour {

    public GameObject Expo;
    public GameObject expoPoint;
    public GameObject expo2;

    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {

    }
         void OnTriggerEnter(Collider other) {

            if(other.gameObject.tag == "fld")
            {
                print("Collision occured");
            Instantiate(Expo, expoPoint.transform.position, expoPoint.transform.rotation);
        }
            if (other.gameObject.tag == "enemy")
        {
            Instantiate(expo2, expoPoint.transform.position, expoPoint.transform.rotation);
            // Invoke finds the method by its string name, so renaming lvlcmp without updating this
            // string silently drops the call.
            Invoke("lvlcmp", 3);
        }

    }
    public void lvlcmp()
    {
        GameManager.Instance.levelcomplete();
    }
}
