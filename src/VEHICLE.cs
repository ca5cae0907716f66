/*
 * Unity component holding a GameObject reference; its Start, FixedUpdate and Update bodies are
 * empty.
 */
using UnityEngine;

public class VEHICLE : MonoBehaviour {

	public GameObject vehicle;
	
	void Start () {
	
	}
	void FixedUpdate () {
	
	}
	void Update () {
	
	}
}
