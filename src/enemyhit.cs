using UnityEngine;

public class enemyhit : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Switches to the drama scene held by GameManager and hides the HUD and minimap.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Ourcar")
        {
            GameManager.Instance.GameplayPanels[0].SetActive(false);
            GameManager.Instance.dramasceneact.SetActive(true);
            GameManager.Instance.minimapdeact.SetActive(false);
        }
    }
}
