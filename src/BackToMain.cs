using UnityEngine;

public class BackToMain : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void back_to_main()
    {
        // The scene must be named "startMenu" in the build settings.
        Application.LoadLevel("startMenu");
    }
}
