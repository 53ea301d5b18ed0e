using UnityEngine;

/// <summary>
/// Which zones and menus the guide allows. During the intro only the hill, the trash and the bin
/// can be used; once it is finished everything opens.
/// </summary>
public class GuideManager : MonoBehaviour {

	public static bool isCanTouchHill;
	public static bool isCanTouchHouse;
	public static bool isCanTouchTrash;
	public static bool isCanTouchBin;
	public static bool isCanTouchShop;
	public static bool isCanTouchKotakPos;
	public static bool isCanOpenMenu;

	void Awake () {
		setGuide(SaveManager.status.isIntroFinished);
	}

	public static void setGuide(bool isIntroFinished)
	{
		isCanTouchHill = true;
		isCanTouchTrash = true;
		isCanTouchBin = true;
		isCanTouchHouse = isIntroFinished;
		isCanTouchShop = isIntroFinished;
		isCanTouchKotakPos = isIntroFinished;
		isCanOpenMenu = isIntroFinished;
	}
}
