/*
 * Controls the pause menu and its sub-screens. whatMenu records which sub-screen is open. Escape
 * calls setPause, which toggles the main pause menu when no sub-screen is open and otherwise
 * returns from the sub-screen through backToMenu. Opening sets MainManager.isPause and hides the
 * on-screen controller, and closing reverses both and asks IAPManager for its banner.
 */
using UnityEngine;

public class MenuPauseManager : MonoBehaviour
{
    private const string menuGoals = "goals";
    private const string menuStatus = "status";
    private const string menuGemspedia = "gemspedia";
    private const string menuOption = "option";
    private const string menuExit = "exit";
    private const string menuAwal = "awal";
    public BgCanvas bgCanvas;
    public Canvas menuPauseCanvas;
    public StatusManager statusManager;
    public GoalsManager goalsManager;
    public GemspediaManager gemspediaManager;
    public OptionManager optionManager;
    public Canvas exitCanvas;
    public IAPManager iapManager;
    private string whatMenu;

    // Use this for initialization
    void Awake()
    {
        whatMenu = menuAwal;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Goes through the MainManager reference rather than calling this instance directly.
            MainManager.menuPauseManager.setPause();
        }
    }
    public void init()
    {
        hideMenu();
    }

    public void setPause()
    {
        // Does nothing while the guide blocks menus or while the shop has set isOpenOtherMenu.
        if (GuideManager.isCanOpenMenu && !MainManager.isOpenOtherMenu)
        {
            if (whatMenu == menuAwal)
            {
                if (!MainManager.isPause)
                {
                    showMenu();
                }
                else
                {
                    hideMenu();
                }
            }else if (MainManager.isPause)
            {
                backToMenu();
            }
        }
    }

    public void hideMenu()
    {
        MainManager.isPause = false;
        menuPauseCanvas.enabled = false;
        bgCanvas.hide();
        // Resets whatMenu, so the next Escape opens the main pause menu again.
        whatMenu = menuAwal;
        iapManager.showBannerIfNotShowing();
        MainManager.controllerManager.showController();
    }

    public void showMenu()
    {
        MainManager.isPause = true;
        menuPauseCanvas.enabled = true;
        menuPauseCanvas.gameObject.GetComponent<MenuAnim>().playAnim();
        bgCanvas.show();
        MainManager.controllerManager.hideController();
    }

    /// <summary>
    /// Hides whichever sub-screen whatMenu names and shows the main pause canvas again. At "awal"
    /// it only re-enables the canvas.
    /// </summary>
    public void backToMenu()
    {
        if (whatMenu == menuGoals)
        {
            goalsManager.hideMenu();
        }else if (whatMenu == menuStatus)
        {
            statusManager.hide();
        }else if (whatMenu == menuGemspedia)
        {
            gemspediaManager.hideMenu();
        }else if (whatMenu == menuOption)
        {
            optionManager.hide();
        }else if (whatMenu == menuExit)
        {
            exitCanvas.enabled = false;
        }
        menuPauseCanvas.enabled = true;
        whatMenu = menuAwal;
    }

    /// <summary>
    /// Goals leave whatMenu unchanged and open the platform achievements UI through Unity's Social
    /// API.
    /// </summary>
    public void showGoals()
    {
        if (GoogleLogin.isLogin)
        {
            Social.ShowAchievementsUI();
        }
        else
        {
            // Logs in first. The result is stored in GoogleLogin.isLogin, and nothing is shown if
            // login fails.
            Social.localUser.Authenticate((bool success) =>
            {
                GoogleLogin.isLogin = success;
                if (success)
                {
                    Social.ShowAchievementsUI();
                }
            });
        }
    }

    public void showStatus()
    {
        whatMenu = menuStatus;
        menuPauseCanvas.enabled = false;
        statusManager.show();
    }

    public void showGemspedia()
    {
        whatMenu = menuGemspedia;
        menuPauseCanvas.enabled = false;
        gemspediaManager.showMenu();
    }

    public void showOption()
    {
        whatMenu = menuOption;
        menuPauseCanvas.enabled = false;
        optionManager.show();
    }

    public void showExit()
    {
        whatMenu = menuExit;
        menuPauseCanvas.enabled = false;
        exitCanvas.enabled = true;
    }
}
