/*
 * Each upgrade button keeps its level, from 0 to 3, along with three prices and three star
 * sprites. clickThis shows its name, description and next price in the shared widgets that
 * UpgradeManager connects. upgradeLevel charges that price, advances the level, swaps the star
 * image and reports the result through UpgradeManager.isUpgradeSucces.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeStarLevel : MonoBehaviour
{
    public static Money money;
    public static Image img_upgradeImage;
    public static RectTransform rect_cursor;
    public static Text txt_name;
    public static Text txt_desc;
    public static Text txt_price;
    /// <summary>
    /// Shared by every upgrade button because it is static.
    /// </summary>
    private static bool isCursorVisible;
    public Sprite spr_image;
    public Sprite level1;
    public Sprite level2;
    public Sprite level3;
    public int hargaLevel1;
    public int hargaLevel2;
    public int hargaLevel3;
    public string nama;
    public string desc;
    /// <summary>
    /// 0 means nothing has been bought, and at 3 there is no further price.
    /// </summary>
    private int currenLevel;
    public Image img;
    void Awake()
    {
        
    }

    public void clickThis()
    {
        img_upgradeImage.enabled = true;
        img_upgradeImage.sprite = spr_image;
        rect_cursor.GetComponent<Image>().enabled = true;
        rect_cursor.position = this.transform.position;
        txt_name.text = nama;
        txt_desc.text = desc;
        // Shows the price of the next level; for example, at level 1 this shows hargaLevel2, and
        // at 3 it shows "Price:-".
        if (currenLevel == 0)
        {
            txt_price.text = "Price:" + hargaLevel1;
        }else if(currenLevel == 1)
        {
            txt_price.text = "Price:" + hargaLevel2;
        }else if(currenLevel == 2)
        {
            txt_price.text = "Price:" + hargaLevel3;
        }
        else
        {
            txt_price.text = "Price:-";
        }
    }

    public void upgradeLevel()
    {
        UpgradeManager.isUpgradeSucces = false;
        // Money equal to the price is enough. At level 3 no branch matches, so the
        // not-enough-money sound plays.
        if (currenLevel == 0 && money.getMoney() >= hargaLevel1)
        {
            img.sprite = level1;
            money.addMoney(-hargaLevel1);
            SaveManager.status.totalSpend += hargaLevel1;
            currenLevel++;
            UpgradeManager.isUpgradeSucces = true;
            // Updates the shared price text to the next level, as if this button is the one
            // selected.
            txt_price.text = "Price:"+hargaLevel2;
        }else if (currenLevel == 1 && money.getMoney() >= hargaLevel2)
        {
            img.sprite = level2;
            money.addMoney(-hargaLevel2);
            SaveManager.status.totalSpend += hargaLevel2;
            currenLevel++;
            UpgradeManager.isUpgradeSucces = true;
            txt_price.text = "Price:"+hargaLevel3;
        }else if (currenLevel == 2 && money.getMoney() >= hargaLevel3)
        {
            img.sprite = level3;
            money.addMoney(-hargaLevel3);
            SaveManager.status.totalSpend += hargaLevel3;
            currenLevel++;
            UpgradeManager.isUpgradeSucces = true;
            txt_price.text = "Price:-";
        }
        else
        {
            SoundManager.instance.playSfx(SoundManager.NOTENOUGHMONEY);
        }
    }

    public void loadLevel(int level)
    {
        // The value is taken as given. Level 0 leaves the sprite set in the scene.
        currenLevel = level;
        if (level == 1)
        {
            img.sprite = level1;
        }else if (level == 2){
            img.sprite = level2;
        }else if (level == 3)
        {
            img.sprite = level3;
        }
    }

    public int getCurrentLevel(){
        return currenLevel;
    }
}
