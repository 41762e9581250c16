using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Main menu actions: external links, scene loading and quitting.
/// </summary>
public class SocailManager : MonoBehaviour
{
    public GameObject loadingImg;
    // Start is called before the first frame update
    void Start()
    {
        // Starts hidden so it only appears after a gotoLevel call.
        loadingImg.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void openThisLink(string link)
    {
        Application.OpenURL(link);
    }
    public void gotoLevel(string levelName)
    {
        loadingImg.SetActive(true);
        Application.LoadLevel(levelName);
    }
    public void quitGame()
    {
        Application.Quit();
    }
}
