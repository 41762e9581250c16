using UnityEngine;
/// <summary>
/// Mode selection. Career uses levels 0 to 9 and free drive uses level 10.
/// </summary>
public class modeManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void backToMain()
    {
        Application.LoadLevel("startMenu");
    }
    public void careerMode()
    {
        Application.LoadLevel("levelSelection");

    }
    public void freeMode()
    {
        Debug.Log("freeMode");
        // Level 10 is checked elsewhere to hide the arrow, the HUD bars and the objective.
        PlayerPositionManager.currentLevel = 10;
        Application.LoadLevel("loading");
    }
}
