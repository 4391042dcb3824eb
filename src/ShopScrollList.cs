/*
 * Shows a list of Upgrade entries as pooled SampleButton rows under contentPanel. RefreshDisplay
 * rebuilds the rows in list order and moves the highlight back to the first row. select moves the
 * highlight, with index clamped to the row count. Other code reads itemList[index], so index must
 * stay in step with the row order. Clicking an enabled row moves its upgrade into otherShop and
 * rebuilds both lists.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Globales;

[System.Serializable]
public class ItemButton
{
    public string itemName;
    public Sprite icon;
    public float price = 1;
}

public class ShopScrollList : MonoBehaviour
{
    public List<Upgrade> itemList;
    public Transform contentPanel;
    public ShopScrollList otherShop;
    public Text myGoldDisplay;
    public SimpleObjectPool buttonObjectPool;

    /// <summary>
    /// Only written into the label text by RefreshDisplay.
    /// </summary>
    public float gold = 20;

    /// <summary>
    /// Zero-based position of the highlighted row. It is reset on every rebuild.
    /// </summary>
    public int index = 0;

    // Use this for initialization
    void Start()
    {
        // Replaces any list assigned in the inspector.
        itemList = new List<Upgrade>();
    }

    public void RefreshDisplay()
    {
        myGoldDisplay.text = "Gold: " + gold;
        RemoveButtons();
        AddButtons();
    }

    private void RemoveButtons()
    {
        if (contentPanel == null) return;
        if (contentPanel.childCount > 0)
        {
            // This loop ends only because ReturnObject reparents each child to the pool, which
            // takes it out of contentPanel. An object that was not pooled is destroyed instead.
            while (contentPanel.childCount > 0)
            {
                GameObject toRemove = contentPanel.GetChild(0).gameObject;
                buttonObjectPool.ReturnObject(toRemove);
            }
        }
        index = 0;
    }

    private void AddButtons()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            Upgrade item = itemList[i];
            GameObject newButton = buttonObjectPool.GetObject();
            newButton.transform.SetParent(contentPanel);

            SampleButton itemListButton = newButton.GetComponent<SampleButton>();

            // Highlighting row 0 matches index being reset to 0 below.
            if (i == 0)
                itemListButton.selected = true;
            else
                itemListButton.selected = false;

            itemListButton.Setup(item, this);

            newButton.transform.localScale = new Vector3(1, 1, 1);
        }
        index = 0;
    }

    public void selectDown()
    {        
        select(false);
    }

    public void selectUp()
    {        
        select(true);
    }

    public void select(bool up)
    {
        if (contentPanel == null) return;
        int siblings = contentPanel.childCount;
        if (siblings > 0)
        {
            if (up)
                index--;
            else
                index++;

            // For example, with 3 rows, moving down from index 2 gives 3, which is clamped to 2.
            // Moving up from 0 gives -1, which becomes 0.
            if (index >= siblings) index = siblings-1;
            if (index <= 0) index = 0;

            for (int i = 0; i < siblings; i++)
            {                
                contentPanel.GetChild(i).gameObject.GetComponent<SampleButton>().selected = false;
                if (i == index)
                    contentPanel.GetChild(i).gameObject.GetComponent<SampleButton>().selected = true;
                contentPanel.GetChild(i).gameObject.GetComponent<SampleButton>().setSelected();                    
            }
        }
    }

    public void TryTransferItemToOtherShop(Upgrade item)
    {
        // Only an upgrade the stock covers moves to the other list.
        if (item.enabled)
        {
            // The upgrade is added to the other list before it is removed here, then both lists
            // are rebuilt so their rows match the lists.
            AddItem(item, otherShop);
            RemoveItem(item, this);
            RefreshDisplay();
            otherShop.RefreshDisplay();
        }
    }

    private void AddItem(Upgrade itemToAdd, ShopScrollList shopList)
    {
        shopList.itemList.Add(itemToAdd);
    }

    private void RemoveItem(Upgrade itemToRemove, ShopScrollList shopList)
    {        
        // Walks backwards so RemoveAt does not skip entries. Every copy of the upgrade is removed.
        for (int i = shopList.itemList.Count - 1; i >= 0; i--)
        {            
            if (shopList.itemList[i] == itemToRemove)
            {
                shopList.itemList.RemoveAt(i);
            }            
        }
    }
}
