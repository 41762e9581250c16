/*
 * Reports level completion to the scene's GameManager when an object tagged with Tag reaches this
 * object, whether through a solid collision or a trigger volume.
 */
using UnityEngine;

public class DestinationManager : MonoBehaviour
{
    private GameManager mGameManager;

    public string Tag;
    // Start is called before the first frame update
    void Start()
    {
        // Looked up once here; both contact handlers below use it.
        mGameManager = FindObjectOfType<GameManager>();
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.CompareTag(Tag))
        {
            Debug.Log("inside the CollsionEnter"+col.gameObject.name);
            mGameManager.levelComplete();
        }
    }
    
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag(Tag))
        {
            Debug.Log("inside the triggerEnter"+col.gameObject.name);
            mGameManager.levelComplete();
        }
    }
    
}
