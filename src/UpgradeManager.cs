/*
 * Applies the four upgrades: house, cutter, polisher and mining tool. Awake connects
 * UpgradeStarLevel's shared static widgets and money to scene objects and loads each upgrade's
 * saved level. doUpgrade picks the upgrade from the name text that UpgradeStarLevel.clickThis last
 * wrote. It then lets that UpgradeStarLevel charge and advance, and reads the static
 * isUpgradeSucces flag to decide whether to update the saved level and its effects.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeManager : MonoBehaviour
{
    /// <summary>
    /// Set by UpgradeStarLevel.upgradeLevel and only meaningful right after that call.
    /// </summary>
    public static bool isUpgradeSucces;
    public Text txt_money;
    public UpgradeStarLevel upgradeHouse;
    public UpgradeStarLevel upgradeCutter;
    public UpgradeStarLevel upgradePolisher;
    public UpgradeStarLevel upgradeMiningTool;
    public MiningToolTextureManager miningToolTextureManager;

    // Use this for initialization
    void Awake()
    {
        // These are found by name, so the objects must exist and be active when Awake runs.
        UpgradeStarLevel.money = GameObject.Find("MoneyText").GetComponent<Money>();
        UpgradeStarLevel.img_upgradeImage = GameObject.Find("UpgradeImage").GetComponent<Image>();
        UpgradeStarLevel.rect_cursor = GameObject.Find("UpgradeCursor").GetComponent<RectTransform>();
        UpgradeStarLevel.txt_name = GameObject.Find("UpgradeName").GetComponent<Text>();
        UpgradeStarLevel.txt_desc = GameObject.Find("UpgradeDesc").GetComponent<Text>();
        UpgradeStarLevel.txt_price = GameObject.Find("UpgradePrice").GetComponent<Text>();
        upgradeHouse.loadLevel(SaveManager.status.levelHouseUpgrade);
        upgradeCutter.loadLevel(SaveManager.status.levelCutterUpgrade);
        upgradePolisher.loadLevel(SaveManager.status.levelPolisherUpgrade);
        upgradeMiningTool.loadLevel(SaveManager.status.levelMiningToolUpgrade);
    }

    public void init()
    {
        updateMoney();
    }

    public void doUpgrade()
    {
        // Reset here, so a name that matches no branch, or a level already at 3, counts as a
        // failure below.
        UpgradeManager.isUpgradeSucces = false;
        // The selection is the displayed name text, so these strings must match the nama fields
        // exactly.
        string whatUpgrade = UpgradeStarLevel.txt_name.text;
        if (whatUpgrade == "House")
        {
            // The cap of 3 matches the three prices in UpgradeStarLevel.
            if (SaveManager.status.levelHouseUpgrade < 3)
            {
                upgradeHouse.upgradeLevel();
                if (UpgradeManager.isUpgradeSucces)
                {
                    updateMoney();
                    SaveManager.status.levelHouseUpgrade++;
                    // Only reaching the top house level triggers this goal.
                    if (upgradeHouse.getCurrentLevel() == 3)
                    {
                        MainManager.goalsNotif.moveDown(1);
                    }
                }
            }
        }
        else if (whatUpgrade == "Cutter")
        {
            if (SaveManager.status.levelCutterUpgrade < 3)
            {
                upgradeCutter.upgradeLevel();
                if (UpgradeManager.isUpgradeSucces)
                {
                    updateMoney();
                    // Each cutter level adds 5 to the percentage taken off cutting times, so all
                    // three levels add 15 in total.
                    SaveManager.status.reduceCuttingTime += 5;
                    SaveManager.status.levelCutterUpgrade++;
                }
            }
        }
        else if (whatUpgrade == "Polisher")
        {
            if (SaveManager.status.levelPolisherUpgrade < 3)
            {
                upgradePolisher.upgradeLevel();
                if (UpgradeManager.isUpgradeSucces)
                {
                    updateMoney();
                    SaveManager.status.updateValuePolishPoint();
                    SaveManager.status.levelPolisherUpgrade++;
                }
            }
        }
        else if (whatUpgrade == "Mining Tool")
        {
            if (SaveManager.status.levelMiningToolUpgrade < 3)
            {
                upgradeMiningTool.upgradeLevel();
                if (UpgradeManager.isUpgradeSucces)
                {
                    updateMoney();
                    SaveManager.status.levelMiningToolUpgrade++;
                    //menyimpan chance
                    SaveManager.status.updateChanceGemsWithMorePrice();
                    //update texture tool
                    miningToolTextureManager.setTexture(SaveManager.status.toolLevel);
                }
            }
        }
        // Counted across all upgrades. The 12 here equals 4 upgrades times 3 levels, the same
        // total StatusManager displays.
        if (UpgradeManager.isUpgradeSucces)
        {
            SaveManager.status.totalUpgrade++;
            if (SaveManager.status.totalUpgrade == 1)
            {
                MainManager.goalsNotif.moveDown(0);
            }
            else if(SaveManager.status.totalUpgrade == 12)
            {
                MainManager.goalsNotif.moveDown(2);
            }
        }
        // Saves after every attempt, including failed ones.
        SaveManager.savePlayerData();
    }

    void updateMoney()
    {
        txt_money.text = UpgradeStarLevel.money.getMoney()+"";
    }
}
