using UnityEngine;

/// <summary>
/// The house menu. It opens and closes as the shop and mailbox menus do: it pauses the game and
/// holds the pause menu back until Escape closes it.
/// </summary>
public class MenuHouseManager : MonoBehaviour {

	public BgCanvas bgCanvas;
	public Canvas canvas;
	private bool isShow;

	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (isShow)
			{
				hideMenu();
			}
		}
	}

	public void showMenu()
	{
		isShow = true;
		MainManager.isPause = true;
		MainManager.isOpenOtherMenu = true;
		canvas.enabled = true;
		bgCanvas.show();
		MainManager.controllerManager.hideController();
	}

	public void hideMenu()
	{
		isShow = false;
		MainManager.isPause = false;
		MainManager.isOpenOtherMenu = false;
		canvas.enabled = false;
		bgCanvas.hide();
		MainManager.controllerManager.showController();
	}
}
