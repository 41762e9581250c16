/*
 * Shows or hides level UI at scene start according to PlayerPositionManager.currentLevel; Awake
 * first hides the congratulations text so Start only needs to reveal it.
 */
using UnityEngine;

public class Level10Controller : MonoBehaviour {

    public GameObject TimeImage;
    public GameObject EnemyCountDownImage;
    public GameObject nextbtn;
    public GameObject congraText;

    void Awake()
    {
        congraText.SetActive(false);
    }

	// Use this for initialization
	void Start () {

        if (PlayerPositionManager.currentLevel == 10)
        {
            TimeImage.SetActive(false);
            EnemyCountDownImage.SetActive(false);
        }
        if (PlayerPositionManager.currentLevel == 0 || PlayerPositionManager.currentLevel == 1)
        {
            EnemyCountDownImage.SetActive(false);
        }
        // On level 9 the next button is replaced by the congratulations text.
        if (PlayerPositionManager.currentLevel == 9)
        {       
            nextbtn.SetActive(false);
            congraText.SetActive(true);            
        }        
	}

	void Update () {
	}
}
