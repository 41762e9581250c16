/*
 * Tracks one enemy car's health bar and a shared count of wrecked enemies, and finishes the level
 * once enough are wrecked. Start resets the static counter and shows the level's target, Update
 * copies the counter into the UI, and player collisions drain health until the car is wrecked.
 */
using UnityEngine;
using UnityEngine.UI;


public class enemyHealth : MonoBehaviour {


	public Image car3Dhealth;
	public GameObject particle;
	public GameObject chasei;
	public GameObject destCar;
	/// <summary>
	/// Static, so every enemy instance adds to and resets the same count.
	/// </summary>
	public static int enemyCount;
	public Text enemyCountText;
	public Text enemyTotalCount;

	
	
	private Text txt;
	
	private Rigidbody rb;
	private MapMarker mMapMarker;
	private GameManager mGameManager;
		
	
	
	void Start () {
		mGameManager = FindObjectOfType<GameManager> ();
		particle.SetActive (false);
		destCar.SetActive (false);
		enemyCount = 0;
		if (PlayerPositionManager.currentLevel == 2) {
			enemyTotalCount.text="2";
		}
		
		if (PlayerPositionManager.currentLevel == 3) {
			enemyTotalCount.text="3";
		}

		if (PlayerPositionManager.currentLevel == 4) {
			enemyTotalCount.text="4";
		}

		if (PlayerPositionManager.currentLevel == 5) {
			enemyTotalCount.text="5";
		}
		if (PlayerPositionManager.currentLevel == 6) {
			enemyTotalCount.text="6";
		}
		// Levels 7 to 9 all show a target of 7, matching the completion checks below.
		if (PlayerPositionManager.currentLevel == 7 || PlayerPositionManager.currentLevel == 8 || PlayerPositionManager.currentLevel == 9) {
			enemyTotalCount.text="7";
		}
		
		
	}
	void Update(){
		enemyCountText.text = enemyCount.ToString ();
		// Caches the marker that OnCollisionEnter destroys when the car is wrecked.
		mMapMarker = GetComponent<MapMarker> ();
	}
		
		void OnCollisionEnter(Collision col){
		
		if (col.gameObject.CompareTag ("Player")&&transform.CompareTag("enemy"))
		{
			// From a full bar of 1, six hits leave 0.04 and the seventh reaches zero.
			car3Dhealth.fillAmount-=0.16f;
			if (car3Dhealth.fillAmount<=0f) {
				// The new tag fails the enemy check above, so a wrecked car is counted only once.
				gameObject.tag = "DesEnemy";
				particle.SetActive(true);
				chasei.SetActive(false);
				destCar.SetActive(true);
				rb=GetComponent<Rigidbody>();
				rb.isKinematic=true;
				Destroy(mMapMarker);
				enemyCount++;
				Debug.Log(enemyCount);
				// Levels 0 and 1 need one kill, 2 to 7 need the level number, and 8 and 9 need
				// seven.
				if (PlayerPositionManager.currentLevel == 0&&enemyCount>=1) {
					Invoke ("leveComplete", 3f);
				}
				if (PlayerPositionManager.currentLevel==1&&enemyCount>=1) {
					Invoke ("leveComplete", 3f);
				}
				if (PlayerPositionManager.currentLevel == 2&&enemyCount>=2) {
					Invoke ("leveComplete",3f);
				}
				if (PlayerPositionManager.currentLevel==3&&enemyCount>=3) {
					Invoke ("leveComplete",3f);
				}
				if (PlayerPositionManager.currentLevel==4 && enemyCount>=4) {
					Invoke ("leveComplete",3f);
				}
				if (PlayerPositionManager.currentLevel==5 && enemyCount>=5) {
					Invoke ("leveComplete",3f);
				}
				if (PlayerPositionManager.currentLevel==6 && enemyCount>=6) {
					Invoke ("leveComplete",3f);
				}
				if (PlayerPositionManager.currentLevel==7 && enemyCount>=7) {
					Invoke ("leveComplete",3f);
				}
				if (PlayerPositionManager.currentLevel==8 && enemyCount>=7) {
					Invoke ("leveComplete",3f);
				}
				if (PlayerPositionManager.currentLevel==9 && enemyCount>=7) {
					Invoke ("leveComplete",3f);
				}
			}
		}
		}
	/// <summary>
	/// Called by name through Invoke, three seconds after the target is met.
	/// </summary>
	void leveComplete(){
		mGameManager.levelComplete ();
	}
	void destroe(){
		Destroy(gameObject);
	}
}
