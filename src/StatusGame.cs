/*
 * Holds all saved game state as one serializable record: progress, currencies, the carried item,
 * counters for goals, upgrades, inventory and timers. The constructor creates the nested data
 * objects and stamps the current time, so a new record has none of those members null. Other
 * classes read and write its public fields directly through SaveManager.status.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class StatusGame {
	
	public float currentExp;
	public float targetExp;
	/// <summary>
	/// Stamina and its maximum both start at 100, so a new game begins with a full bar.
	/// </summary>
	public float stamina = 100;
	public float maxStamina = 100;
	public float houseFillStamina = 1;
	public int money;
	public int diamond;
	public int level = 1;
	public int toolLevel = 1;
	public int levelCutter = 1;
	public string whatThing;
	public string gemsState;
	public int indexGemData;
	public int indexGemspedia;
	public int starLevel;
	public float persentase;
	public int indexSampah;
	public string whatSampah;

	public int totalMining;
	public int totalGemsDiscovered;
	public int totalSpend;
	public int totalSell;
	public int totalGoals;
	public int totalUpgrade;
	public int totalAuction;
	public int totalCutting;
	public int totalPolish;
	public int totalBuy;
	public int totalBuyInventory;
	public int totalSendRubbish;
	public int totalSendBin;

	public int totalSlot = 20;
	public int currentFilledSlot;
	public float addInventoryPositionX;

	/// <summary>
	/// A fresh record has 88 rows of two flags each, all false.
	/// </summary>
	public bool[,] discovered = new bool[88, 2];
	public bool[] goalsUnlock = new bool[42];

	public int reduceCuttingTime = 0;
	public int cuttingPoint = 0;
	public int levelCutterUpgrade = 0;

	public int polishPoint = 1;
	public float valuePolishPoint;
	public int levelPolisherUpgrade = 0;

	public int chanceGemsWithMorePrice;
	public int levelMiningToolUpgrade = 0;

	public ObjectGemsData cuttingData;
	public ObjectGemsData auctionData;
	public ButtonTimerData cuttingTimerData;
	public ButtonTimerData auctionTimerData;
	public OptionData optionData;

	public List<int> goalsNotif = new List<int>();

	/// <summary>
	/// Holds 51 entries whatever totalSlot says; totalSlot starts at 20.
	/// </summary>
	public InventoriData[] inventoriData = new InventoriData[51];

	public int totalSecond;
	public int totalMenit;
	public int totalHour;
	public int diamondHour;
	public System.DateTime dateTime;
	public TotalPlayingTime totalPlayingTime;

	public bool isIntroFinished = false;

	public int levelHouseUpgrade;

	public bool willShowAds = true;

	public StatusGame()
	{
		cuttingData = new ObjectGemsData();
		auctionData = new ObjectGemsData();
		cuttingTimerData = new ButtonTimerData();
		auctionTimerData = new ButtonTimerData();
		optionData = new OptionData();

		dateTime = System.DateTime.Now;
		totalPlayingTime = new TotalPlayingTime();
	}

	public void updateValuePolishPoint()
	{
		polishPoint++;
		setValuePolishPoint();
	}
	public void setValuePolishPoint()
	{
		// Rounds to two decimals: a polishPoint of 1 gives 0.02 and 5 gives 0.06.
		valuePolishPoint = (float) System.Math.Round(0.01f + (0.01f * polishPoint), 2);
	}

	/// <summary>
	/// Raising toolLevel also raises the sale bonus chance by 20 points.
	/// </summary>
	public void updateChanceGemsWithMorePrice()
	{
		toolLevel++;
		setChanceGemsWithMorePrice();
	}
	public void setChanceGemsWithMorePrice()
	{
		// toolLevel 1 gives 20 and 3 gives 60. Player compares a 0..99 roll to this with <, so
		// 100 or more means every sale gets the bonus.
		chanceGemsWithMorePrice = toolLevel * 20;
	}
}
