/*
 * Shows one page of up to five deck slots on a UIPanel, placing each slot object along x and
 * moving a per-slot unavailable overlay forward or back in z. Create must run first because it
 * sets the panel and the item list. AddItem then appends slots in order, and ChangeItem swaps the
 * object in one slot and lays out every item again.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardSelectorPanel : MonoBehaviour
{

    /// <summary>
    /// アイテムのX座標
    /// </summary>
    [SerializeField]
    private float posisionX;

    /// <summary>
    /// アイテムのスペース
    /// </summary>
    [SerializeField]
    private float itemSpacingX;

    /// <summary>
    /// Overlays for slots 0 to 4 in order; updateAvailable picks one by slot index.
    /// </summary>
    [SerializeField]
    private GameObject unavailable1;

    [SerializeField]
    private GameObject unavailable2;

    [SerializeField]
    private GameObject unavailable3;

    [SerializeField]
    private GameObject unavailable4;

    [SerializeField]
    private GameObject unavailable5;

    public static int MaxItem = 5;

    public float ItemSpacingX { get { return itemSpacingX; } }

    /// <summary>
    /// 子供の個数
    /// </summary>
    private int childCount;

    private UIPanel panel;

    private List<CardSelectorItem> itemList;

    private class CardSelectorItem
    {
        public CardSelectorItem(GameObject card, bool isAvailable)
        {
            Card = card;
            IsAvailable = isAvailable;
        }

        public GameObject Card { get; set; }

        public bool IsAvailable { get; set; }
    }

    public UIPanel GetPanel()
    {
        return panel;
    }

    public void Create(int index)
    {
        childCount = 0;
        itemList = new List<CardSelectorItem>();
        panel = GetComponent<UIPanel>();
        panel.index = index;
    }

    private void AddItemToPanel(int index, GameObject card)
    {
        card.transform.parent = transform;
        Vector3 pos = card.transform.localPosition;
        // For example, with posisionX -100 and itemSpacingX 50, slot 3 lands at x 50. Every item
        // sits at z -0.1.
        pos.x = posisionX + (index * itemSpacingX);
        pos.y = 0;
        pos.z = -0.1f;
        card.transform.localPosition = pos;
        panel.AddChild(card);
    }

    private void updateAvailable(int index, bool isAvailable)
    {
        int drawOffset = -5;
        int drawDist = 5;
        GameObject unavailableCard = null;

        // Indexes above 4 match no case, so the overlay stays null and nothing moves.
        switch (index)
        {
            case 0:
                unavailableCard = unavailable1;
                break;
            case 1:
                unavailableCard = unavailable2;
                break;
            case 2:
                unavailableCard = unavailable3;
                break;
            case 3:
                unavailableCard = unavailable4;
                break;
            case 4:
                unavailableCard = unavailable5;
                break;

        }

        if (unavailableCard != null)
        {
            Vector3 pos = unavailableCard.transform.localPosition;
            // An available slot pushes its overlay to z 5 and an unavailable one to z -5, on
            // opposite sides of the items at z -0.1.
            int z = isAvailable ? drawDist : drawOffset;
            unavailableCard.transform.localPosition = new Vector3(pos.x, pos.y, z);
        }
    }

    public void AddItem(GameObject card, bool isAvailable)
    {
        AddItemToPanel(childCount, card);
        itemList.Add(new CardSelectorItem(card, isAvailable));
        updateAvailable(childCount, isAvailable);
        childCount++;
    }

    public void ChangeItem(int index, GameObject card)
    {
        // All items leave the panel and are then re-added in order, so each sits at its slot
        // position again.
        foreach (CardSelectorItem item in itemList)
        {
            panel.RemoveChild(item.Card);
        }

        // Objects not tagged "Card", such as the placeholders made with new GameObject(), are
        // destroyed when replaced, while tagged objects are kept. index must already exist through
        // AddItem.
        if (itemList[index].Card.tag != "Card")
        {
            Destroy(itemList[index].Card);
        }

        itemList[index].Card = card;
        int i = 0;
        foreach (CardSelectorItem item in itemList)
        {
            AddItemToPanel(i, item.Card);
            ++i;
        }
    }

    public void RemoveAll()
    {
        List<Transform> list = new List<Transform>();
        // Card thumbnails are removed from the panel and left detached. Every other child is
        // collected here and re-parented after DetachChildren.
        for (int i = 0; i < panel.transform.GetChildCount(); i++)
        {
            Transform t = this.panel.transform.GetChild(i);
            if ((bool)t.GetComponent<CardThumbnailView>())
            {
                panel.RemoveChild(t.gameObject);
            }
            else
            {
                list.Add(t);
            }
        }
        panel.transform.DetachChildren();
        childCount = 0;
        itemList.Clear();

        foreach (var child in list)
        {
            child.transform.parent = this.panel.transform;
        }
    }

    public void ButtonEnable(bool isEnable)
    {
        for (int i = 0; i < panel.transform.GetChildCount(); i++)
        {
            Transform t = this.panel.transform.GetChild(i);
            UIButton button = t.GetComponentInChildren<UIButton>();
            if (button != null)
            {
                // Hide receives the opposite of isEnable, so passing false hides every button
                // found in the children.
                button.Hide(!isEnable);
            }
        }
    }
}
