using UnityEngine;

public class groundFallenFail : MonoBehaviour {
    public GameObject minimap;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// The car falling into this trigger fails the level immediately and hides the minimap.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Ourcar")
        {
            GameManager.Instance.levelfailed();
            minimap.SetActive(false);
        }
    }
}
