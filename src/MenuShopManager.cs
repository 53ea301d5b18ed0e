/*
 * Drives the shop menu and its four sub-screens: upgrade, buy, cutting and auction. whatMenu
 * remembers the open sub-screen so that Escape and backToMenu know what to close. showMenu and
 * hideMenu set MainManager.isPause and isOpenOtherMenu, and the latter keeps the pause menu shut
 * while the shop is open. The cutting and auction entries check their button timers; while a timer
 * runs, a tap spends a diamond instead of opening the screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuShopManager : MonoBehaviour
{
    private const string menuUpgrade = "upgrade";
    private const string menuAuction = "auction";
    private const string menuShop = "shop";
    private const string menuCutting = "cutting";
    private const string menuAwal = "awal";
    public BgCanvas bgCanvas;
    public Canvas menuShopCanvas;
    public GameObject menuUpgradeCanvas;
    public GameObject menuBeliCanvas;
    public CuttingManager cuttingManager;
    public AuctionManager auctionManager;
    public ButtonTimer auctionBtn;
    public ButtonTimer cuttingBtn;
    public Money moneyScript;
    public Diamond diamondScript;
    public Text note;
    private bool isShow;
    private string whatMenu;

    // Use this for initialization
    void Awake()
    {
        whatMenu = menuAwal;
    }

    // Update is called once per frame
    void Update()
    {
        // Escape acts only while the shop is shown. It goes back one level from a sub-screen, or
        // closes the shop from its main page.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (isShow)
            {
                if (whatMenu != menuAwal)
                {
                    backToMenu();
                }
                else
                {
                    hideMenu();
                }
            }
        }
    }

    public void init()
    {
        whatMenu = menuAwal;
        menuShopCanvas.enabled = false;
    }

    public void hideMenu()
    {
        isShow = false;
        MainManager.isPause = false;
        MainManager.isOpenOtherMenu = false;
        menuShopCanvas.enabled = false;
        bgCanvas.hide();
        whatMenu = menuAwal;
        MainManager.controllerManager.showController();
    }

    public void showMenu()
    {
        isShow = true;
        MainManager.isPause = true;
        MainManager.isOpenOtherMenu = true;
        menuShopCanvas.enabled = true;
        menuShopCanvas.gameObject.GetComponent<MenuAnim>().playAnim();
        bgCanvas.show();
        // Both timer buttons are refreshed each time the shop opens.
        auctionBtn.showBtn();
        cuttingBtn.showBtn();
        MainManager.controllerManager.hideController();
        note.enabled = false;
    }

    public void backToMenu()
    {
        if (whatMenu == menuUpgrade)
        {
            menuUpgradeCanvas.GetComponent<Canvas>().enabled = false;
        }
        else if (whatMenu == menuShop)
        {
            menuBeliCanvas.GetComponent<Canvas>().enabled = false;
        }
        else if (whatMenu == menuCutting)
        {
            cuttingManager.hideCuttingMenu();
        }
        else if (whatMenu == menuAuction)
        {
            auctionManager.hideAuctionMenu();
        }
        // The cutting and auction managers also call this to return to the shop's main page after
        // their actions.
        menuShopCanvas.enabled = true;
        whatMenu = menuAwal;
        note.enabled = false;
    }

    public void showUpgrade()
    {
        whatMenu = menuUpgrade;
        menuUpgradeCanvas.GetComponent<Canvas>().enabled = true;
        // init refreshes the money text shown on the upgrade screen.
        menuUpgradeCanvas.GetComponent<UpgradeManager>().init();
        menuShopCanvas.enabled = false;
    }

    public void showBeli()
    {
        whatMenu = menuShop;
        menuBeliCanvas.GetComponent<Canvas>().enabled = true;
        menuBeliCanvas.GetComponent<BeliManager>().init();
        menuShopCanvas.enabled = false;
    }

    public void showCutting()
    {
        // The cutting screen opens only while its timer is idle.
        if (!cuttingBtn.isBtnTimerRunning())
        {
            whatMenu = menuCutting;
            cuttingManager.showCuttingMenu();
            menuShopCanvas.enabled = false;
        }
        else
        {
            //buka cutter berbayar dengan diamond
            if (SaveManager.status.diamond == 0)
            {
                note.enabled = true;
                note.text = "Not Enough Diamond for cutting";
            }
            else
            {
                // Only a count of exactly zero diamonds is refused. Any other count calls
                // stopNowAfterLoad on the button and removes one diamond.
                cuttingBtn.stopNowAfterLoad();
                diamondScript.addDiamond(-1);
            }

        }
    }

    public void showAuction()
    {
        if (!auctionBtn.isBtnTimerRunning())
        {
            whatMenu = menuAuction;
            auctionManager.showAuctionMenu();
            menuShopCanvas.enabled = false;
        }
        else
        {
            // Same rule as for cutting: zero diamonds shows a note, otherwise one diamond is spent
            // on the running auction timer.
            if (SaveManager.status.diamond == 0)
            {
                note.enabled = true;
                note.text = "Not Enough Diamond for auction";
            }
            else
            {
                auctionBtn.stopNowAfterLoad();
                diamondScript.addDiamond(-1);
            }
        }
    }
}
