/*
 * Handles buying from the item shop. Awake connects ItemShop's shared preview widgets to scene
 * objects, and ItemShop.clickThis stores the chosen item's price and stamina effect in static
 * fields. buy then reads those fields to charge the player and apply the effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class BeliManager : MonoBehaviour
{
    public Text txt_money;
    public Money playerMoney;
    public StaminaBar playerStamina;
    public ExpScript exp;

    // Use this for initialization
    void Awake()
    {
        // GameObject.Find looks these up by name, so the objects must exist and be active when
        // Awake runs.
        ItemShop.img_itemImage = GameObject.Find("ItemImage").GetComponent<Image>();
        ItemShop.rect_cursor = GameObject.Find("Cursor").GetComponent<RectTransform>();
        ItemShop.txt_itemName = GameObject.Find("ItemName").GetComponent<Text>();
        ItemShop.txt_itemDesc = GameObject.Find("ItemDesc").GetComponent<Text>();
        ItemShop.txt_itemPrice = GameObject.Find("ItemPrice").GetComponent<Text>();
    }
    public void init() {
        txt_money.text = SaveManager.status.money+"";
    }
    public void buy()
    {
        // Money equal to the price is enough, as for the upgrades.
        if (SaveManager.status.money >= ItemShop.hargaItem)
        {
            playerMoney.addMoney(-ItemShop.hargaItem);
            SaveManager.status.totalSpend += ItemShop.hargaItem;
            txt_money.text = SaveManager.status.money+""; 
            // An item with a nonzero stamina effect refills stamina by that amount. An item with
            // zero effect levels the player up instead.
            if (ItemShop.staminaEffectItem != 0)
            {
                playerStamina.refill(ItemShop.staminaEffectItem);
            }
            else
            {
                exp.levelUpNow();
            }
            // Counts purchases. Exactly 1, 10, 50 and 100 each trigger a goal notification by
            // index.
            SaveManager.status.totalBuy++;
            if (SaveManager.status.totalBuy == 1)
            {
                MainManager.goalsNotif.moveDown(24);
            }else if (SaveManager.status.totalBuy == 10)
            {
                MainManager.goalsNotif.moveDown(25);
            }else if (SaveManager.status.totalBuy == 50)
            {
                MainManager.goalsNotif.moveDown(26);
            }else if (SaveManager.status.totalBuy == 100)
            {
                MainManager.goalsNotif.moveDown(27);
            }
            SaveManager.savePlayerData();
        }
        else
        {
            // When the player is short of money, nothing is charged and only a sound plays.
            SoundManager.instance.playSfx(SoundManager.NOTENOUGHMONEY);
        }
    }
}
