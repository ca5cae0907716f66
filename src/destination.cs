/*
 * When "Ourcar" enters, the Player rigidbody becomes kinematic and GameManager's HUD panel 0 and
 * the minimap are hidden. dramascene is then activated.
 */
using UnityEngine;

public class destination : MonoBehaviour {
    public GameObject dramascene;
    public GameObject minimap;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Ourcar")
        {
            GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic = true;

            GameManager.Instance.GameplayPanels[0].SetActive(false);
            minimap.SetActive(false);
            dramascene.SetActive(true);
        }
    }

}
