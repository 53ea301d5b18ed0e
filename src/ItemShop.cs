/*
 * Each shop item button carries its own display data. On click it writes that data to the shared
 * preview widgets, and writes its price and stamina effect to the static fields that
 * BeliManager.buy reads.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemShop : MonoBehaviour
{
    public static Image img_itemImage;
    public static RectTransform rect_cursor;
    public static Text txt_itemName;
    public static Text txt_itemDesc;
    public static Text txt_itemPrice;
    /// <summary>
    /// Belongs to the item clicked last and stays 0 until any item is clicked.
    /// </summary>
    public static int hargaItem;
    public static int staminaEffectItem;
    public Sprite spr_image;
    public Vector3 imagePosition;
    public string nama;
    public string desc;
    public float harga;
    public int staminaEffect;

    // Use this for initialization
    void Start()
    {

    }

    void Update()
    {

    }

    public void clickThis()
    {
        img_itemImage.sprite = spr_image;
        img_itemImage.transform.localPosition = imagePosition;
        rect_cursor.position = this.transform.position;
        txt_itemName.text = nama;
        txt_itemDesc.text = desc;
        txt_itemPrice.text = "Price:" + harga;
        // The price is shown as a float but charged as an int, so 12.9 is charged as 12.
        hargaItem = (int)harga;
        staminaEffectItem = staminaEffect;
    }
}
