/*
 * Runs the gem-cutting screen. An uncut held gem is copied into the save data, and a timer on the
 * shop's cutting button runs for the gem's cutting time less the cutter upgrade's percentage.
 * After the button shows its notification, the gem is handed back cut. Awake rebuilds a pending
 * gem from the save data. isHaveToTakeGem links the ready view in showCuttingMenu to the
 * onClickReady click that returns the gem, and cuttingData.isFilled blocks new cuts while the slot
 * is taken.
 */
using UnityEngine;
using UnityEngine.UI;

public class CuttingManager : MonoBehaviour
{
    public Player player;
    public ButtonChange readyBtn;
    public Image img_inHandGems;
    public Image img_outputGems;
    public Text txt_note;
    public GemspediaManager gemspediaManager;
    private bool isHaveToTakeGem;
    private Canvas canvas;
    private Sprite spr_inHandGems;
    private Sprite spr_outputGems;
    private ObjectGems gems;
    private int totalTime;

    // Use this for initialization
    void Awake()
    {
        canvas = GetComponent<Canvas>();
        spr_inHandGems = img_inHandGems.sprite;
        spr_outputGems = img_outputGems.sprite;
        if (SaveManager.status.cuttingData.isFilled)
        {
            gems = new ObjectGems();
            //loadGem di save data
            gems.indexGemData = SaveManager.status.cuttingData.indexGemData;
            gems.indexGemspedia = SaveManager.status.cuttingData.indexGemspedia;
            gems.starLevel = SaveManager.status.cuttingData.starLevel;
            gems.persentase = SaveManager.status.cuttingData.persentase;
            gems.setGemData(Inventori.gemsData.getGemData(gems.indexGemData));
            gems.setGemspediaData(Inventori.gemspediaManager.getGemspedia(gems.indexGemspedia));
            // Shows the rough sprite of the gem still waiting in the cutter.
            img_inHandGems.sprite = gems.gemspediaData.spriteRough;
        }
    }

    public void showCuttingMenu()
    {
        canvas.enabled = true;
        // The notification means cutting is finished. Setting isHaveToTakeGem switches to take
        // mode and makes the set-up branch below skip.
        if (MainManager.menuShopManager.cuttingBtn.isBtnShowNotif())
        {
            img_inHandGems.sprite = gems.gemspediaData.spriteCut;
            MainManager.menuShopManager.cuttingBtn.hideNotif();
            txt_note.text = "Your Gem is Ready. Take ?";
            readyBtn.changeSprite();
            isHaveToTakeGem = true;
        }
        
        // The set-up view appears only when the cutter is empty, the player holds something, and
        // no cut gem is waiting to be taken.
        if (!SaveManager.status.cuttingData.isFilled && Player.isHaveSomething && !isHaveToTakeGem)
        {
            if (Player.isHoldingGems)
            {
                if (Player.gemsInHand.gemData.state != "cutted")
                {
                    // Uses integer arithmetic to remove the reduction percentage. For example,
                    // cuttingTime 30 with reduceCuttingTime 10 gives 30 - 300/100 = 27 minutes,
                    // and 25 with 10 gives 25 - 250/100 = 23, because the removed part rounds
                    // down.
                    totalTime = Player.gemsInHand.gemData.cuttingTime - Player.gemsInHand.gemData.cuttingTime * SaveManager.status.reduceCuttingTime / 100;
                    img_inHandGems.sprite = Player.gemsInHand.gemspediaData.spriteRough;
                    txt_note.text = "This cutting take " + totalTime + " minute";
                }
                else
                {
                    img_inHandGems.sprite = Player.gemsInHand.gemspediaData.spriteCut;
                    txt_note.text = "This gem already cutted";
                }
            }
            else
            {
                img_inHandGems.sprite = spr_inHandGems;
                txt_note.text = "No gems";
            }
        }
    }

    public void hideCuttingMenu()
    {
        canvas.enabled = false;
    }

    public void onClickReady()
    {
        if (!isHaveToTakeGem)
        {
            // A gem that is already cut can't be cut again, nor can one go in a filled slot, so
            // the click is ignored.
            if (!SaveManager.status.cuttingData.isFilled && Player.isHoldingGems && Player.gemsInHand.gemData.state != "cutted")
            {
                // Only an uncut gem in an empty slot gets here. The clone is what gets saved and
                // later returned cut.
                gems = (ObjectGems)Player.gemsInHand.Clone();
                //menyimpan gems ke database
                SaveManager.status.cuttingData.isFilled = true;
                SaveManager.status.cuttingData.indexGemData = gems.indexGemData;
                SaveManager.status.cuttingData.indexGemspedia = gems.indexGemspedia;
                SaveManager.status.cuttingData.starLevel = gems.starLevel;
                SaveManager.status.cuttingData.persentase = gems.persentase;
                player.inventorySaveGems();
                hideCuttingMenu();
                MainManager.menuShopManager.backToMenu();
                // totalTime was computed when the menu was shown, so the menu must have been
                // opened for this gem first.
                MainManager.menuShopManager.cuttingBtn.setTimer(totalTime);
                // Counts cuts. Exactly 1, 10, 50 and 100 each trigger a goal notification by
                // index.
                SaveManager.status.totalCutting++;
                if (SaveManager.status.totalCutting == 1)
                {
                    MainManager.goalsNotif.moveDown(12);
                }else if (SaveManager.status.totalCutting == 10)
                {
                    MainManager.goalsNotif.moveDown(13);
                }else if (SaveManager.status.totalCutting == 50)
                {
                    MainManager.goalsNotif.moveDown(14);
                }else if (SaveManager.status.totalCutting == 100)
                {
                    MainManager.goalsNotif.moveDown(15);
                }
                SaveManager.savePlayerData();
            }
        }
        else
        {
            // Take branch: clears the flag, returns the gem, restores the button sprite and saves.
            isHaveToTakeGem = false;
            addGemsToPlayer();
            readyBtn.changeToAwal();
            MainManager.menuShopManager.backToMenu();
            SaveManager.savePlayerData();
        }
    }

    public void addGemsToPlayer()
    {
        // Freeing the slot lets the next cut start.
        SaveManager.status.cuttingData.isFilled = false;
        // Marks the cut form of this gemspedia entry as discovered, using the entry's index.
        gemspediaManager.checkIfGemsCutDiscovered(gems.gemspediaData.index);
        gems.gemData.state = "cutted";
        // The gem itself and the saved held-gem state are both set to "cutted" before the gem goes
        // back into the player's hand.
        SaveManager.status.gemsState = "cutted";
        player.updateGemsInHand(gems);
    }
}
