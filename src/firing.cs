/*
 * Each PlayerFire call spawns a Bullet copy at Bullet_Emitter's position and rotation, pushes it
 * forward, and destroys it one second later.
 */
using UnityEngine;

public class firing : MonoBehaviour {

	public GameObject Bullet_Emitter;
	public GameObject Bullet;
	public float Bullet_Forward_Force;
	void Start () {
	
	}
	
	
	void Update () {
	
	}

	public void PlayerFire(){

		GameObject Temporary_Bullet_Handler;
		Temporary_Bullet_Handler = Instantiate(Bullet, Bullet_Emitter.transform.position, Bullet_Emitter.transform.rotation);
		Temporary_Bullet_Handler.transform.Rotate(Vector3.forward * 90);

		Rigidbody Temporary_RigidBody;
		Temporary_RigidBody = Temporary_Bullet_Handler.GetComponent<Rigidbody>();

		// The push follows this object's forward axis, not the emitter's or the rotated bullet's.
		Temporary_RigidBody.AddForce(transform.forward * Bullet_Forward_Force);
		Destroy(Temporary_Bullet_Handler, 1.0f);
	}
}
