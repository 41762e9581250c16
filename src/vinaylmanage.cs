using UnityEngine;

public class vinaylmanage : MonoBehaviour {



	public GameObject[] vinayl; 
	// Use this for initialization
	void Start () 
	{
		// SELECTED_VINAL must be a valid index; only that skin is activated.
		vinayl[VinalManager.SELECTED_VINAL].SetActive (true);


	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
