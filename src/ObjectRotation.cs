using UnityEngine;

public class ObjectRotation : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // 90 degrees per second about Y, independent of frame rate: one full turn every 4 seconds.
        transform.Rotate(new Vector3(0,90,0) * Time.deltaTime);
    }
}
