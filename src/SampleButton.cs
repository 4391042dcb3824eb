/*
 * Represents one row of the upgrade shop. Setup binds an Upgrade and the ShopScrollList that owns
 * the row, and fills in the icons and the cost text. A click passes the upgrade back to that list.
 * Each physics tick, the row repaints its card from two flags: selected, which the list writes,
 * and the upgrade's enabled flag.
 */
using UnityEngine;
using UnityEngine.UI;
using static Globales;
public class SampleButton : MonoBehaviour
{
    public Button buttonComponent;
    public Image iconImage;
    public Image iconResource;
    public Text txtResource1;

    public bool selected = false;

    private Upgrade item;

    private ShopScrollList scrollList;

    void Start()
    {
        buttonComponent.onClick.AddListener(HandleClick);
    }

    public void Setup(Upgrade currentItem, ShopScrollList currentScrollList)
    {
        item = currentItem;

        iconImage.sprite = item.imagen;
        iconResource.sprite = item.imagenResource;
        // Shows the first cost entry whose amount is non-zero. For a cost list of 0 rama then 3
        // pelusa, the text reads "3".
        txtResource1.text = item.coste.Find(x => x.cantidad != 0).cantidad.ToString();

        scrollList = currentScrollList;
        
        // Re-enables the component, because pooled buttons are reused across refreshes.
        enabled = true;
    }

    /// <summary>
    /// Repaints every tick instead of on change, so a flag that ShopScrollList.select sets shows up
    /// on the next physics step.
    /// </summary>
    public void FixedUpdate()
    {
        // Freshly pooled buttons have no upgrade until Setup runs.
        if (item == null)
            return;

        if (selected)
        {
            if (item.enabled)
            {
                // There are four card looks: selected or not, crossed with affordable or not.
                gameObject.transform.Find("Image").GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/upgrades/Card-Active");                
                iconImage.sprite = item.imagenSelected;                
            }
            else
            {
                gameObject.transform.Find("Image").GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/upgrades/Card-Error");
                iconImage.sprite = item.imagenNotEnabledSelected;
            }
        }
        else
        {
            if (item.enabled)
            {
                gameObject.transform.Find("Image").GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/upgrades/Img-Card-Background");
                iconImage.sprite = item.imagen;
            }
            else
            {
                gameObject.transform.Find("Image").GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/upgrades/Card-Unactive");
                iconImage.sprite = item.imagenNotEnabledNotSelected;
            }
        }
    }

    public void setSelected()
    {
        if (!selected)
        {
        }
    }

    public void HandleClick()
    {
        // The list moves the upgrade only when item.enabled is true, so clicks on unaffordable
        // rows do nothing.
        scrollList.TryTransferItemToOtherShop(item);
    }
}  
