/*
 * Keeps stamina in SaveManager.status and shows it as a fill fraction. Update refills it on a
 * timer, faster and by houseFillStamina while Player reports the hero is in the house. Player
 * checks isThereStamina before each swing and then spends stamina, and a level up raises the
 * maximum and refills it fully.
 */
using UnityEngine;
using UnityEngine.UI;

public class StaminaBar : MonoBehaviour {

	private const float maksTambahStaminaTimer = 2f;
	private const float maksTambahStaminaHouseTimer = 1f;

	private bool isPlay;
	private bool isHave;
	private bool isInHouse;
	
	private float tambahStaminaTimer;

	private Image image;

	void Awake () {
		image = GetComponent<Image>();
	}

	void Update () {
		if (isPlay)
		{
			if (!isInHouse)
			{
				// One timer serves both modes. Outdoors it adds 1 point after more than 2 s,
				// indoors it adds houseFillStamina after more than 1 s, and switching modes keeps
				// the elapsed time.
				tambahStaminaTimer += Time.deltaTime;
				if (tambahStaminaTimer > maksTambahStaminaTimer)
				{
					tambahStaminaTimer = 0;
					refill(1);
				}
			}
			else
			{
				tambahStaminaTimer += Time.deltaTime;
				if (tambahStaminaTimer > maksTambahStaminaHouseTimer)
				{
					tambahStaminaTimer = 0;
					refill(SaveManager.status.houseFillStamina);
				}
			}
		}
	}

	public void init()
	{
		isHave = true;
		isPlay = true;

		updateStaminaBar();
	}

	public void scaleStamina(float staminaLost)
	{
		SaveManager.status.stamina -= staminaLost;

		if (SaveManager.status.stamina < 0)
		{
			SaveManager.status.stamina = 0;
		}
		
		updateStaminaBar();
	}

	public void whenLvlUp()
	{
		SaveManager.status.maxStamina += 2;
		// For example, a maximum of 100 becomes 102 and stamina is set to 102.
		SaveManager.status.stamina = SaveManager.status.maxStamina;
		init();
	}

	public void refill(float addStamina)
	{
		SaveManager.status.stamina += addStamina;

		if (SaveManager.status.stamina > SaveManager.status.maxStamina)
			SaveManager.status.stamina = SaveManager.status.maxStamina;

		updateStaminaBar();
	}

	public void setInHouse(bool isInHouse)
	{
		this.isInHouse = isInHouse;
	}

	public bool isThereStamina()
	{
		if (SaveManager.status.stamina < 15f)
			isHave = false;
		else
			isHave = true;

		return isHave;
	}

	public void updateStaminaBar()
	{
		image.fillAmount = (SaveManager.status.stamina / SaveManager.status.maxStamina);
	}
}
