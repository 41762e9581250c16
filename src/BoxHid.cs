/*
 * Ends the level when the player reaches this object: a trigger entry or a physical collision with
 * a Player-tagged object asks GameManager to complete the level two seconds later.
 */
using UnityEngine;

public class BoxHid : MonoBehaviour
{
    GameManager mGameManager;
    void Awake()
    {
        // Looked up once here, so a GameManager must already be in the scene.
        mGameManager = FindObjectOfType<GameManager>();
    }
    void leveFailed()
    {
        mGameManager.levelFailed();
    }
    void LeveComplete()
    {
        mGameManager.levelComplete();
    }

    void OnTriggerEnter(Collider col)
    {
        Debug.Log("Ontrigger enter");
        if(col.CompareTag("Player"))
        {
            Invoke("LeveComplete", 2.0f);
            
        }

    }
    void OnCollisionEnter(Collision col)
    {
        Debug.Log("OnCollision enter");

        if (col.transform.CompareTag("Player"))
        {
            Invoke("LeveComplete", 2.0f);

        }
    }
}
