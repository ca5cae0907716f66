using UnityEngine;

public class carrotate : MonoBehaviour {
    

    // Use this for initialization
    void Start () {
        
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Forces normal time every frame, while the showroom car spins at 40 degrees per second.
        Time.timeScale = 1;
        transform.Rotate(0, Time.deltaTime * 40, 0);
    }
}
