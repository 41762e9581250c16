using UnityEngine;

/// <summary>
/// Mission rules: level 4 needs 10 pickups, and level 5 ends when the player hits a wolf-tagged object.
/// </summary>
public class coinDestinationMission : MonoBehaviour
{
    GameManager mGameManager;
    GameObject arrow;
    /// <summary>
    /// This count is static, so all mission objects in the scene add to one total.
    /// </summary>
    static int coinPicked;
    public GameObject coinCollectText;
    bool picked;
    void Awake()
    {
        mGameManager = FindObjectOfType<GameManager>();
        arrow = GameObject.FindGameObjectWithTag("arrow");
    }
    void Start()
    {
        if (PlayerPositionManager.currentLevel == 4)
        {
            arrow.SetActive(false);
            // Each instance resets the total when it starts in level 4.
            coinPicked = 0;
            coinCollectText.SetActive(true);

            
        }
        if (PlayerPositionManager.currentLevel == 5)
        {
            arrow.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The counter is destroyed once the ten pickups are made.
        if (coinCollectText != null)
            coinCollectText.GetComponentInChildren<UnityEngine.UI.Text>().text = coinPicked.ToString();
    }
    void OnCollisionEnter(Collision collision)
    {
        if (PlayerPositionManager.currentLevel == 5 && CompareTag("wolf") && collision.gameObject.CompareTag("Player"))
        {
            this.gameObject.GetComponent<Animation>().Play("death");
            Invoke("finishObject", 2.0f);
            // Removal and level completion are both delayed by the same two seconds.
            Invoke("LeveComplete", 2.0f);
        }
      }
    void finishObject()
    {

        Destroy(this.gameObject);
    }

    void LeveComplete()
    {
        mGameManager.levelComplete();
    }
   

    void OnTriggerEnter(Collider col)
    {
        // Only the player's first entry is a pickup.
        if (!col.CompareTag("Player") || picked)
            return;
        picked = true;
        if (PlayerPositionManager.currentLevel == 4)
        {
            coinPicked++;
            Debug.Log("coinPicked" + coinPicked);
        }
        // The MapMarker component is removed on the pickup, whatever the level.
        Destroy(gameObject.GetComponent<MapMarker>());
        if (PlayerPositionManager.currentLevel == 4 && coinPicked >= 10)
        {
            // The count is reset so later entries start again from zero. Each time the count
            // reaches 10, another completion is scheduled.
            coinPicked = 0;
            Invoke("LeveComplete", 2.0f);
            Destroy(coinCollectText.gameObject);
        }




    }




}
