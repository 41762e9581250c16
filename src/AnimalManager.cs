using UnityEngine;

/// <summary>
/// Counts the player's collisions with objects tagged "wolf" and removes each one two seconds after it is hit.
/// </summary>
public class AnimalManager : MonoBehaviour
{
    /// <summary>
    /// This counter is static, so every animal in the scene shares it.
    /// </summary>
    public static int wolf;
    // Start is called before the first frame update
    void Start()
    {
        // Every instance resets the shared counter when it starts.
        wolf = 0;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnCollisionEnter(Collision collision)
    {
        // Only the player's collisions count, not the ground or any other collider.
        if (CompareTag("wolf") && collision.gameObject.CompareTag("Player"))
        {
            wolf++;
            Debug.Log(wolf);
            GetComponent<Animation>().Play("death");
            // The two-second delay lets the death animation play. A hit within that window counts
            // again and schedules another destroy.
            Invoke("finishObject", 2.0f);
        }
       
    }
    void finishObject()
    {
        
        Destroy(this.gameObject);
    }
}
