/*
 * Displays the saved money total in the attached Text and updates it as addMoney changes it.
 * Nothing is shown until init runs, which Player.init calls.
 */
using UnityEngine;
using UnityEngine.UI;

public class Money : MonoBehaviour {

	Text moneyText;

	void Awake () {
		moneyText = GetComponent<Text>();
	}

	public void init()
	{
		moneyText.text = SaveManager.status.money + string.Empty;
	}

	public void addMoney(int addMoney)
	{
		SaveManager.status.money += addMoney;
		moneyText.text = SaveManager.status.money + string.Empty;
	}

	public int getMoney()
	{
		return SaveManager.status.money;
	}
}
