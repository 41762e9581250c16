using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Shows the splash for 4 seconds; the method is found by name, so renaming startGame
        // breaks it.
        Invoke("startGame",4);

    }

    void startGame()
    {
       SceneManager.LoadScene("startMenu");
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
