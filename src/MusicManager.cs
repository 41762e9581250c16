using UnityEngine;

public class MusicManager : MonoBehaviour
{
    public static MusicManager instance;
    
    // Start is called before the first frame update
    void Start()
    {
        // Keeps the first copy; a duplicate arriving with a later scene destroys itself.
        if (instance)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Music survives loads only while the build index is 3 or lower; any later scene destroys
        // it.
        if (Application.loadedLevel<=3)
        {
            DontDestroyOnLoad(transform.gameObject);
        }
        else
        {
            Destroy(transform.gameObject);
        }
    }
}
