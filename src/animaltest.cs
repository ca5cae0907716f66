/*
 * Ends the level when the Player-tagged object collides with an animal. The animal's tag picks an
 * Animator integer parameter of the same name and a value: bear 1, lion 2, fox 3, lion2 4, fox2 5.
 * The script also raises the static lvlfail, which GameManager.Update turns into levelfailed 4
 * seconds later. Other tags change nothing.
 */
using UnityEngine;

public class animaltest : MonoBehaviour {
    Animator anim;
    public static bool lvlfail;
	// Use this for initialization
	void Start () {
        // Each animal clears the shared flag in its Start, so a freshly loaded level begins with
        // it false.
        lvlfail = false;
        anim = GetComponent<Animator>();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnCollisionEnter(Collision col )
    {
        if(col.gameObject.tag == "Player")
        {
            if (gameObject.tag == "bear")
            {
                anim.SetInteger("bear", 1);
                lvlfail = true;
                
                Debug.Log("coolsion detect");
            }

            if (gameObject.tag == "lion")
            {
                anim.SetInteger("lion", 2);
                lvlfail = true;
                
                Debug.Log("coolsion detect");
            }

            if (gameObject.tag == "fox")
            {
                anim.SetInteger("fox", 3);
                lvlfail = true;
                
                Debug.Log("coolsion detect");
            }

            if (gameObject.tag == "lion2")
            {
                anim.SetInteger("lion2", 4);
                lvlfail = true;
                
                Debug.Log("coolsion detect");
            }

            if (gameObject.tag == "fox2")
            {
                anim.SetInteger("fox2", 5);
                lvlfail = true;
               
                Debug.Log("coolsion detect");
            }
        }
    }
}
