using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// A pickup worth 50 coins that adds to the saved "count" total.
/// </summary>
public class CoinCollect : MonoBehaviour
{
    public GameObject totalcoins;
    /// <summary>
    /// This counter is shared by every coin, and each coin reloads it from the saved total in
    /// Start.
    /// </summary>
    static int count;
    // Start is called before the first frame update
    void Start()
    {
        count = PlayerPrefs.GetInt("count");
    }

    // Update is called once per frame
    void Update()
    {
        // Reads the saved value every frame, so the label follows pickups at once.
        totalcoins.GetComponentInChildren<Text>().text = PlayerPrefs.GetInt("count").ToString();
        // Spins at 90 degrees per second, one full turn every 4 s.
        transform.Rotate(new Vector3(0, 90, 0) * Time.deltaTime);

    }
    public void OnTriggerEnter(Collider col)
    {
        if (gameObject.CompareTag("coin") && col.CompareTag("Player"))
        {
            // Only the player entering the trigger collects the coin. For example, a saved total of
            // 100 becomes 250 after three pickups.
            count+=50;
            PlayerPrefs.SetInt("count",count);
          
            gameObject.SetActive(false);
        }
    }
}
