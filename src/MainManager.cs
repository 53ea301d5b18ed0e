using UnityEngine;

/// <summary>
/// The game scene's manager. The scene sets its fields; Awake hands them to the statics that the
/// other scripts use, and Start starts the menus that nothing else starts.
/// </summary>
public class MainManager : MonoBehaviour {

	public static bool isPause;
	public static bool isOpenOtherMenu;
	public static GoalsNotif goalsNotif;
	public static MenuHouseManager menuHouseManager;
	public static MenuShopManager menuShopManager;
	public static MenuPauseManager menuPauseManager;
	public static VideoAdsManager videoAdsManager;
	public static ControllerManager controllerManager;

	public GoalsNotif goalsNotifObject;
	public MenuHouseManager menuHouse;
	public MenuShopManager menuShop;
	public MenuPauseManager menuPause;
	public VideoAdsManager videoAds;
	public ControllerManager controller;

	private float playingTimer;

	void Awake () {
		isPause = false;
		isOpenOtherMenu = false;
		goalsNotif = goalsNotifObject;
		menuHouseManager = menuHouse;
		menuShopManager = menuShop;
		menuPauseManager = menuPause;
		videoAdsManager = videoAds;
		controllerManager = controller;
	}

	void Start () {
		menuPauseManager.init();
		menuShopManager.init();
	}

	/// <summary>
	/// Counts the playing time shown on the Status page, one second per whole second of frames.
	/// </summary>
	void Update () {
		playingTimer += Time.deltaTime;
		if (playingTimer >= 1f)
		{
			playingTimer -= 1f;
			TotalPlayingTime playingTime = SaveManager.status.totalPlayingTime;
			playingTime.second++;
			if (playingTime.second == 60)
			{
				playingTime.second = 0;
				playingTime.minute++;
				if (playingTime.minute == 60)
				{
					playingTime.minute = 0;
					playingTime.hour++;
				}
			}
		}
	}
}
