using UnityEngine;

public class fcam : MonoBehaviour {
    public GameObject Fcameras;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Ourcar")
        {
            // Camera children are ordered by level, and lvlNumber is 1-based.
            Fcameras.transform.GetChild(GuiManager.lvlNumber - 1).gameObject.SetActive(true);
        }
    }
}
