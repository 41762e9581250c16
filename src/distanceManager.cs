/*
 * Shows the live distance between the car and the helicopter, on level 7 only, updating the text
 * every frame while both objects exist.
 */
using UnityEngine;

public class distanceManager : MonoBehaviour
{
    GameManager mGameManager;
    public GameObject  car, heli, arrow;
    public UnityEngine.UI.Text text;
    // Start is called before the first frame update
    void Start()
    {
        mGameManager = FindObjectOfType<GameManager>();
        
    }

    // Update is called once per frame
    void Update()
    {
        if (car != null && heli != null)
        {
            float dis = Vector3.Distance(car.transform.position, heli.transform.position);
            if (PlayerPositionManager.currentLevel == 7)
            {
                text.gameObject.SetActive(true);
                // ToString prints the full float, such as 42.71583, with no rounding or unit.
                text.text = dis.ToString();
               

            }
        }
            
    }
    void leveFailed()
    {
        mGameManager.levelFailed();
    }
}
