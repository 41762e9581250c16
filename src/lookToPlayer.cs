/*
 * Turns this object toward whichever of limo or rebot is active, re-aiming once every 100 frames
 * rather than every frame.
 */
using UnityEngine;

public class lookToPlayer : MonoBehaviour {

    private GameObject player;

    public GameObject limo;
    public GameObject rebot;
    private int delay;

	// Use this for initialization
	void Start () {

        delay = 0;
	
	}
	
	// Update is called once per frame
	void Update () {

        delay++;

        // limo takes priority when both are active; if neither is, player keeps its previous
        // value.
        if (limo.activeSelf)
        {
            player = limo;
        }
        else if (rebot.activeSelf)
        {
            player = rebot;
        }             

        if (delay == 100)
        {
            lookAtPlayer();
            delay = 0;
        }

	}

    void lookAtPlayer()
    {
        gameObject.transform.LookAt(player.transform.position);
    }
}
