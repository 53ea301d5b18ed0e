/*
 * Shows a read-only summary of the player's saved statistics. show fills every text from
 * SaveManager.status each time it opens, so the figures are as of the moment the screen was
 * opened.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatusManager : MonoBehaviour
{
    public Text txt_level;
    public Text txt_exp;
    public Text txt_stamina;
    public Text txt_money;
    public Text txt_totalMining;
    public Text txt_totalGemsDiscovered;
    public Text txt_totalSpend;
    public Text txt_sell;
    public Text txt_playing;
    public Text txt_goals;
    public Text txt_upgrade;
    private Canvas canvas;

    // Use this for initialization
    void Awake()
    {
        canvas = GetComponent<Canvas>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void show()
    {
        canvas.enabled = true;
        txt_level.text = SaveManager.status.level+"";
        // Written as current over target, for example 40/100.
        txt_exp.text = SaveManager.status.currentExp+"/"+SaveManager.status.targetExp;
        txt_stamina.text = SaveManager.status.stamina+"/"+SaveManager.status.maxStamina;
        txt_money.text = SaveManager.status.money+"";
        txt_totalMining.text = SaveManager.status.totalMining +" times";
        // The totals after the slash here and below are fixed in the code, not read from data.
        txt_totalGemsDiscovered.text = SaveManager.status.totalGemsDiscovered + "/176";
        txt_totalSpend.text = SaveManager.status.totalSpend+"";
        txt_sell.text = SaveManager.status.totalSell+"";
        // Playing time is formatted by whatTime.
        txt_playing.text = SaveManager.status.totalPlayingTime.whatTime();
        txt_goals.text = SaveManager.status.totalGoals +"/42";
        txt_upgrade.text = SaveManager.status.totalUpgrade +"/12";
    }

    public void hide()
    {
        canvas.enabled = false;
    }
}
