using UnityEngine;

public class camRotate : MonoBehaviour {


	public GameObject player; 
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Orbits at 20 degrees per second around the world up axis through the player.
		transform.RotateAround(player.transform.position,Vector3.up,20* Time.deltaTime);
	}
}
