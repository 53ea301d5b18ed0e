/*
 * Runs the auction screen. A held gem is copied and recorded in the save data, and a timer on the
 * shop's auction button runs for a length set by the gem's rarity and cut state. When that button
 * shows its notification, the next opening of the screen offers the sale price instead. Awake
 * rebuilds the pending gem from the save data, so a running auction is restored on the next load.
 * showAuctionMenu chooses between the set-up view and the collect view, and onClickReady acts on
 * that choice through isCanTakeMoney; the gem copy and howMuchMoney are shared between these
 * steps.
 */
using UnityEngine;
using UnityEngine.UI;

public class AuctionManager : MonoBehaviour
{
    public Player player;
    public Image img_inHandGems;
    public Text txt_note;
    public Money money;
    /// <summary>
    /// Set only after the collect view has been shown, so the next onClickReady pays out instead of
    /// starting an auction.
    /// </summary>
    private bool isCanTakeMoney;
    private Canvas canvas;
    private Sprite spr_inHandGems;
    /// <summary>
    /// Auction length in minutes that is handed to the button timer. showAuctionMenu fills it, so
    /// onClickReady relies on the menu having been opened first.
    /// </summary>
    private int time;
    private int howMuchMoney;
    private ObjectGems gems;

    void Awake()
    {
        canvas = GetComponent<Canvas>();
        // Keeps the scene's placeholder sprite so the empty view can put it back later.
        spr_inHandGems = img_inHandGems.sprite;
        if (SaveManager.status.auctionData.isFilled)
        {
            gems = new ObjectGems();
            gems.indexGemData = SaveManager.status.auctionData.indexGemData;
            gems.indexGemspedia = SaveManager.status.auctionData.indexGemspedia;
            gems.starLevel = SaveManager.status.auctionData.starLevel;
            gems.persentase = SaveManager.status.auctionData.persentase;
            // Only indices are saved, so the gem and gemspedia data are looked up again from the
            // inventory tables. The saved cut state is applied after setGemData so that it lands
            // on the data just attached.
            gems.setGemData(Inventori.gemsData.getGemData(gems.indexGemData));
            gems.setGemspediaData(Inventori.gemspediaManager.getGemspedia(gems.indexGemspedia));
            gems.gemData.state = SaveManager.status.auctionData.gemsState;
        }
        howMuchMoney = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void showAuctionMenu()
    {
        canvas.enabled = true;
        // No notification means there is no finished auction to collect, so the set-up view is
        // shown.
        if (!MainManager.menuShopManager.auctionBtn.isBtnShowNotif())
        {
            string rarity = "";
            if (Player.isHoldingGems)
            {
                // This clone is what onClickReady writes to the save data and what the payout is
                // later priced from.
                gems = (ObjectGems)Player.gemsInHand.Clone();
                rarity = Player.gemsInHand.gemData.status;
                if (Player.gemsInHand.gemData.state != "cutted")
                {
                    img_inHandGems.sprite = Player.gemsInHand.gemspediaData.spriteRough;
                    // Rough gems get 1, 5, 10, 20 or 30 minutes by rarity. The cut branch doubles
                    // each value, so a Rare gem takes 5 minutes rough and 10 minutes cut.
                    switch (rarity)
                    {
                        case "Common":
                            time = 1;
                            break;
                        case "Rare":
                            time = 5;
                            break;
                        case "Super Rare":
                            time = 10;
                            break;
                        case "Unique":
                            time = 20;
                            break;
                        case "Legend":
                            time = 30;
                            break;
                    }
                }
                else
                {
                    img_inHandGems.sprite = Player.gemsInHand.gemspediaData.spriteCut;
                    switch (rarity)
                    {
                        case "Common":
                            time = 2;
                            break;
                        case "Rare":
                            time = 10;
                            break;
                        case "Super Rare":
                            time = 20;
                            break;
                        case "Unique":
                            time = 40;
                            break;
                        case "Legend":
                            time = 60;
                            break;
                    }
                }
                txt_note.text = "Auction will take " + time + " minute";
            }
            else
            {
                img_inHandGems.sprite = spr_inHandGems;
                txt_note.text = "No gem";
            }
        }
        else
        {
            // Collect view. The gem here comes from Awake or from the earlier set-up, and the cut
            // or rough price is chosen by its state.
            MainManager.menuShopManager.auctionBtn.hideNotif();
            if (gems.gemData.state == "cutted") {
                howMuchMoney = gems.getCutPriceFromAuction ();
            } else {
                howMuchMoney = gems.getRoughPriceFromAuction ();
            }
            txt_note.text = "Auction is done. Take Rp " + howMuchMoney + "?";
            // Arms the payout for the next Ready click.
            isCanTakeMoney = true;
        }
    }

    public void hideAuctionMenu()
    {
        canvas.enabled = false;
    }

    public void onClickReady()
    {
        // With no pending payout, the click starts an auction, but only while a gem is held.
        if (!isCanTakeMoney)
        {
            if (Player.isHoldingGems) {
                player.inventorySaveGems ();
                hideAuctionMenu ();
                MainManager.menuShopManager.backToMenu ();
                // Starts the countdown with the minutes chosen in showAuctionMenu.
                MainManager.menuShopManager.auctionBtn.setTimer (time);
                // The gem is written field by field so that Awake can rebuild it on the next load.
                SaveManager.status.auctionData.isFilled = true;
                SaveManager.status.auctionData.gemsState = gems.gemData.state;
                SaveManager.status.auctionData.indexGemData = gems.indexGemData;
                SaveManager.status.auctionData.indexGemspedia = gems.indexGemspedia;
                SaveManager.status.auctionData.starLevel = gems.starLevel;
                SaveManager.status.auctionData.persentase = gems.persentase;
                // Counts auctions started. Exactly 1, 10, 50 and 100 each trigger a goal
                // notification by index.
                SaveManager.status.totalAuction++;
                if (SaveManager.status.totalAuction == 1)
                {
                    MainManager.goalsNotif.moveDown(8);
                }else if (SaveManager.status.totalAuction == 10)
                {
                    MainManager.goalsNotif.moveDown(9);
                }else if (SaveManager.status.totalAuction == 50)
                {
                    MainManager.goalsNotif.moveDown(10);
                }else if (SaveManager.status.totalAuction == 100)
                {
                    MainManager.goalsNotif.moveDown(11);
                }
                SaveManager.savePlayerData();
            }
        }
        else
        {
            // Pays out and returns to the shop, then saves so the new money total is stored.
            getMoney();
            SaveManager.savePlayerData();
        }
    }

    public void getMoney()
    {
        // Clearing isCanTakeMoney afterwards means the next Ready click is treated as starting a
        // new auction.
        money.addMoney(howMuchMoney);
        MainManager.menuShopManager.backToMenu();
        isCanTakeMoney = false;
    }
}
