/*
 * Builds a two-column list of ten card rows under a header, used to show the cards consumed by a
 * union. Each SetData call rebuilds all ten rows from the prefab and clears them. It then fills
 * the first rows in order, either from character masters directly or by resolving card IDs through
 * a card model. Rows beyond the input stay blank.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Models;
using UnityEngine;
using Solleren.TSS.RPC;

/// <summary>
/// 合成素材カード一覧のViewクラス
/// </summary>
public class CardColumnContainer : MonoBehaviour
{
    [SerializeField]
    private SpriteText cardsHeader;
    
    [SerializeField]
    private GameObject cardDetailPrefab;

    /// <summary>
    /// Rows created by the last CreateCardPrefab call, in fill order: indices 0-4 in the left
    /// column, 5-9 in the right.
    /// </summary>
    private List<GameObject> cardObjectList;

    private void DestroyCardPrefab()
    {
        if (this.cardObjectList != null)
        {
            foreach (GameObject obj in cardObjectList)
            {
                Destroy(obj);
            }
        }
    }

    private void CreateCardPrefab()
    {
        // Start position of the first row. Each row steps y down by 16, and the sixth row jumps x
        // right by 146 and resets y. So row 0 is at (-73, 31.5), row 4 at (-73, -32.5) and row 5
        // at (73, 31.5).
        float  x = -73.0f;
        float  y = 31.5f;

        // Rows from a previous call are destroyed before a new list replaces the old reference.
        this.DestroyCardPrefab();
        this.cardObjectList = new List<GameObject>();

        for (int i = 0; i < 10; ++i )
        {
            if ( i == 5 )
            {
                x = x + 146.0f;
                y = 31.5f;
            }

            GameObject tmpObj = Instantiate(this.cardDetailPrefab) as GameObject;
            tmpObj.transform.parent = this.gameObject.transform;
            tmpObj.transform.localPosition = new Vector3(x, y, -0.3f);

            this.cardObjectList.Add(tmpObj);
            // Reset clears the row's texts, so rows that receive no data show blank.
            tmpObj.GetComponent<CardColumnDetail>().Reset();
            y = y - 16.0f;
        }
    }

    /// <summary>
    /// 情報設定
    /// </summary>
    /// <param name="materialCard"></param>
    /// <param name="cardsHeaderText"></param>
    public void SetData(List<CardCharacterMaster> materialCard, string cardsHeaderText)
    {
        this.cardsHeader.Text = cardsHeaderText;
        CreateCardPrefab();

        for (int u = 0; u < materialCard.Count; ++u )
        {
            var column = cardObjectList[u].GetComponent< CardColumnDetail >();
            column.SetData( materialCard[u].CharacterName, materialCard[u].RarityDisplay, materialCard[u].IsHighRarity );
        }
    }


    /// <summary>
    /// 情報設定
    /// </summary>
    /// <param name="materialCardIds"></param>
    /// <param name="cardsHeaderText"></param>
    public void SetData(CardModelBase cardModel, IEnumerable<int> materialCardIds, string cardsHeaderText)
    {
        this.cardsHeader.Text = cardsHeaderText;
        CreateCardPrefab();

        // Count() and ElementAt(u) walk the sequence on each pass. Each ID is looked up in the
        // card model to get the master that supplies name and rarity.
        for (int u = 0; u < materialCardIds.Count(); ++u)
        {
            var column = this.cardObjectList[u].GetComponent<CardColumnDetail>();

            var materialCardId = materialCardIds.ElementAt(u);
            var pair = cardModel.Cards.GetCardAndMaster(materialCardId);
            column.SetData(pair.Master.CharacterName, pair.Master.RarityDisplay, pair.Master.IsHighRarity);
        }
    }
}
