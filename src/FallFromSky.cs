using UnityEngine;

public class FallFromSky : MonoBehaviour
{
    public GameObject helicopter;
    // Start is called before the first frame update
    void Start()
    {
        // Copies the helicopter's position once. It does not follow the helicopter after that.
        gameObject.transform.position = helicopter.transform.position;
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
