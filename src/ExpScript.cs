/*
 * Drives the experience fill bar and the two level labels from SaveManager.status. Player calls
 * addCurrent after each mining swing. When experience reaches the target, the overflow carries
 * into the next level, the hero's gem odds and the stamina bar are updated, and a sound plays.
 * Outside the intro, goal notifications also fire at levels 2, 10, 50 and 100.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExpScript : MonoBehaviour {

	public Player player;
	public Text txt_levelText;
	public Text txt_levelTextBlack;
	public StaminaBar staminaBarScript;

	private const float initAmount = 0.1f;

	private Image image;

	void Awake () {

		image = GetComponent<Image>();

		txt_levelText.text = SaveManager.status.level + string.Empty;
		txt_levelTextBlack.text = txt_levelText.text;
	}

	public void init()
	{
		// The fill is the experience fraction plus 0.1, so an empty bar still shows a sliver: 5 of
		// 50 gives 0.2.
		image.fillAmount = (SaveManager.status.currentExp / SaveManager.status.targetExp) + (initAmount);
	}

	public void addCurrent(float addExp)
	{
		SaveManager.status.currentExp += addExp;

		// At most one level is gained per call. Any excess beyond the new target stays in
		// currentExp until the next call.
		if (SaveManager.status.currentExp >= SaveManager.status.targetExp)
		{
			// add target
			float excessExp = SaveManager.status.currentExp - SaveManager.status.targetExp;
			SaveManager.status.currentExp = excessExp;
			// The new target uses the level before it is incremented, with integer division: level
			// 4 gives 4*7/3 = 9, so the target is 59.
			SaveManager.status.targetExp = 50 + (SaveManager.status.level * 7 / 3);

			// add chance
			player.whenHeroLevelUp();
			// level up
			SaveManager.status.level++;
			txt_levelText.text = SaveManager.status.level + string.Empty;
			txt_levelTextBlack.text = txt_levelText.text;

			staminaBarScript.whenLvlUp();

			if (SaveManager.status.isIntroFinished)
			{
				if (SaveManager.status.level == 2)
				{
					MainManager.goalsNotif.moveDown(30);
				}
				else if (SaveManager.status.level == 10)
				{
					MainManager.goalsNotif.moveDown(31);
				}
				else if (SaveManager.status.level == 50)
				{
					MainManager.goalsNotif.moveDown(32);
				}
				else if (SaveManager.status.level == 100)
				{
					MainManager.goalsNotif.moveDown(33);
				}
			}

			SoundManager.instance.playSfx(SoundManager.LEVELUPSOUND);
		}
		image.fillAmount = (SaveManager.status.currentExp / SaveManager.status.targetExp) + (initAmount);
	}

	public void levelUpNow()
	{
		// Adds exactly the missing amount, so the level-up branch runs with zero excess.
		addCurrent(SaveManager.status.targetExp - SaveManager.status.currentExp);
	}
}
