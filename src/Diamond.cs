/*
 * Shows the saved diamond count in the attached Text on Awake and refreshes it whenever addDiamond
 * changes the total.
 */
using UnityEngine;
using UnityEngine.UI;

public class Diamond : MonoBehaviour {

	Text diamondText;

	void Awake () {
		diamondText = GetComponent<Text>();

		init();
	}

	public void init()
	{
		diamondText.text = SaveManager.status.diamond + string.Empty;
	}

	public void addDiamond(int add)
	{
		SaveManager.status.diamond += add;
		diamondText.text = SaveManager.status.diamond + string.Empty;
	}

	public int getDiamond()
	{
		return SaveManager.status.diamond;
	}
}
