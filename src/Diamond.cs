using UnityEngine;
using UnityEngine.UI;

public class Diamond : MonoBehaviour {

	Text moneyText;

	void Awake () {
		moneyText = GetComponent<Text>();

		init();
	}

	public void init()
	{
		// The label is always rebuilt from the saved count, which is the only place the value
		// lives.
		moneyText.text = SaveManager.status.diamond + string.Empty;
	}

	public void addDiamond(int add)
	{
		SaveManager.status.diamond += add;
		moneyText.text = SaveManager.status.diamond + string.Empty;
	}

	public int getDiamond()
	{
		return SaveManager.status.diamond;
	}
}
