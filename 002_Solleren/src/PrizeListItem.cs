/*
 * Drives one row of the medal prize list. SetData fills the labels, stores the exchange and card
 * callbacks supplied by the shop, and starts loading the prize image from a shared texture sheet.
 * A request counter lets only the latest load's texture reach the row, since the shop reuses rows
 * across pages. The loading icon follows IsLoading, and OnEnable restores the icon state at the
 * end of the frame whenever the row is enabled again. Button taps are forwarded to the stored
 * callbacks.
 */
using Solleren.IteratorTasks;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// 景品アイテムリストコントローラ.
/// </summary>
public class PrizeListItem : MonoBehaviour
{
    /// <summary>
    /// カードボタン.
    /// </summary>
    [SerializeField]
    private UIButton cardButton;

    /// <summary>
    /// 交換ボタン.
    /// </summary>
    [SerializeField]
    private UIButton exchangeButton;

    /// <summary>
    /// 景品の名前のラベル.
    /// </summary>
    [SerializeField]
    private SpriteText prizeName;

    /// <summary>
    /// 景品のコメント.
    /// </summary>
    [SerializeField]
    private SpriteText comment;

    /// <summary>
    /// 交換に必要な枚数のラベル.
    /// </summary>
    [SerializeField]
    private SpriteText requireMedal;

    /// <summary>
    /// 景品イメージ.
    /// </summary>
    [SerializeField]
    private SimpleSprite prizeImage;

    /// <summary>
    /// Loadingアイコン.
    /// </summary>
    [SerializeField]
    private PackedSprite loadingIcon;

    /// <summary>
    /// 景品アイテム.
    /// </summary>
    private MedalPrizeItem medalPrizeItem;

    /// <summary>
    /// 景品を交換する時のコールバック.
    /// </summary>
    private Action<MedalPrizeItem> exchangeButtonCallBack;

    /// <summary>
    /// カード情報ボタン押下時のコールバック.
    /// </summary>
    private Action<int> cardInfoButtonCallBack;

    /// <summary>
    /// ローディング中かどうか.
    /// </summary>
    private bool IsLoading = false;

    /// <summary>
    /// 最新の画像読み込み要求の番号.
    /// </summary>
    private int loadRequestId = 0;

    public void Start()
    {
        // Delegates are set once in Start. Each SetData replaces the callbacks they call, so a
        // reused row always forwards to the latest ones.
        this.cardButton.SetInputDelegate(this.OnCardButton);
        this.exchangeButton.SetInputDelegate(this.OnExchangeButton);
    }

    /// <summary>
    /// リストアイテムが更新される度に実行される.
    /// </summary>
    private void OnEnable()
    {
        StartCoroutine(OnFixedEnable());
    }
    /// <summary>
    /// OnEnable後にUpdateを呼び出す.
    /// </summary>
    /// <returns>IEnumerator</returns>
    private IEnumerator OnFixedEnable()
    {
        // Waits until the end of the frame, then makes the icon match IsLoading: shown and
        // animated while a load is pending, hidden and stopped otherwise.
        yield return new WaitForEndOfFrame();
        if (this.loadingIcon != null)
        {
            Utility.SetActive(this.loadingIcon.gameObject, this.IsLoading);
            if (this.IsLoading == true)
            {
                this.StartLoadIcon();
            }
            else
            {
                this.StopLoadIcon();
            }
        }
    }

    /// <summary>
    /// 景品アイテムのデータを設定する.
    /// </summary>
    /// <param name="medalPrizeItem">景品アイテム.</param>
    /// <param name="exchangeButtonCallBack">景品を交換する時のコールバック.</param>
    /// <param name="cardInfoButtonCallBack">カード情報ボタン押下時のコールバック.</param>
    public void SetData(MedalPrizeItem medalPrizeItem, Action<MedalPrizeItem> exchangeButtonCallBack, Action<int> cardInfoButtonCallBack)
    {
        this.medalPrizeItem = medalPrizeItem;
        // Each call takes a new request number, which the texture callback below compares against
        // the latest one.
        int requestId = ++this.loadRequestId;
        IsLoading = true;
        // The icon is started before the load begins. StartLoadIcon does nothing while the row is
        // inactive, and OnFixedEnable catches up when the row is enabled.
        this.StartLoadIcon();

        // ImageId must split on underscores into exactly two non-empty parts. The first two
        // characters of the second part give the texture number and the rest give the cell number,
        // so a second part of 0312 gives texture 3 and cell 12. Any other shape loads no image and
        // leaves the loading state set.
        string[] vals = this.medalPrizeItem.ImageId.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
        if( vals.Length == 2 )
		{
			int textureId = int.Parse(vals[1].Substring(0,2));
			int imageId = int.Parse(vals[1].Substring(2,vals[1].Length-2));
			GameModel.Current.AssetLoader.GetMedalItemTexture( textureId, (Texture tex) => 
			{
				// Unity's overloaded equality makes this false once the row is destroyed, and a
				// later SetData changes the request number, so the texture of a destroyed row or
				// of an earlier prize does nothing.
				if( this != null && requestId == this.loadRequestId )
				{
					this.StopLoadIcon();
					Texture2D t2d = tex as UnityEngine.Texture2D;
					// Each loaded texture gets a new unlit transparent material before the texture
					// and the cell's UV rectangle are applied.
					prizeImage.SetMaterial( new Material( Shader.Find("Unlit/Transparent") ) );
					prizeImage.SetTexture( t2d );
					prizeImage.SetUVs( this.GetImageRect( imageId ) );
					// IsLoading is cleared only by the current request, after which OnFixedEnable
					// hides the icon.
					IsLoading = false;
				}
			} );
		}

        this.prizeName.Text = this.medalPrizeItem.PrizeName;
        this.comment.Text = this.medalPrizeItem.PrizeComment;
        this.requireMedal.Text = string.Format(TermDefinition.Instance.RequireMedal, this.medalPrizeItem.PrizeCost);
        // ExchangeCount is nullable. A value adds the remaining-exchanges text, and null adds the
        // unlimited text.
        if (medalPrizeItem.ExchangeCount != null)
        {
            exchangeButton.Text = TermDefinition.Instance.MedalPrizeExchange + string.Format(TermDefinition.Instance.RemainExchanges, medalPrizeItem.ExchangeCount);
        }
        else
        {
            exchangeButton.Text = TermDefinition.Instance.MedalPrizeExchange + TermDefinition.Instance.InfinityExchanges;
        }

        this.exchangeButtonCallBack = exchangeButtonCallBack;

        this.cardInfoButtonCallBack = cardInfoButtonCallBack;
    }

    /// <summary>
    /// Loadingアイコンを表示させる.
    /// </summary>
    private void StartLoadIcon()
    {
        // OnEnableで被ることもあるので、GameObject活性化チェック入れてます.
        if (this.loadingIcon != null && Utility.IsActiveInHierarchy((this.gameObject)))
        {
            // Both icon methods skip all work while the row is inactive in the hierarchy, leaving
            // OnFixedEnable to set the icon once it is enabled.
            Utility.SetActive(this.loadingIcon.gameObject, true);
            this.loadingIcon.PlayAnim(0);
        }
    }

    /// <summary>
    /// Loadingアイコンを非表示にさせる.
    /// </summary>
    private void StopLoadIcon()
    {
        // OnEnableで被ることもあるので、GameObject活性化チェック入れてます.
        if (this.loadingIcon != null && Utility.IsActiveInHierarchy((this.gameObject)))
        {
            Utility.SetActive(this.loadingIcon.gameObject, false);
            this.loadingIcon.StopAnim();
        }
    }

    /// <summary>
    /// 画像のUVを取得.
    /// </summary>
    /// <param name="imageId">画像ID.</param>
    /// <returns>画像のUV情報.</returns>
    private Rect GetImageRect(int imageId)
    {
        // 画像1枚（6×6）中の景品画像のUVを取得する.
        // 列数
        int resolution = 6;

        // 列ID.(0-5)
        int u = imageId % resolution;

        // 段ID.(0-5)
        int v = imageId / resolution;

        // 画像内の各景品画像におけるUVの幅と高さ.
        float UVWidth = 0.1640625f;
        float UVHeight = 0.1640625f;

        // The sheet is a 6 by 6 grid filled row by row. For example, imageId 8 gives column 2 and
        // row 1, so the rectangle starts at (2 × UVWidth, 1 × UVHeight) counted from the UV
        // origin.
        return new Rect(UVWidth * u, UVHeight * v, UVWidth, UVHeight);
    }

    /// <summary>
    /// カード情報ボタンを押下した時のコールバック関数を呼び出す.
    /// </summary>
    /// <param name="ptr">Pointer.</param>
    public void OnCardButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && cardInfoButtonCallBack != null)
        {
            // CardNumber is nullable, and prizes without a card number ignore the tap.
            if (this.medalPrizeItem.CardNumber != null)
            {
                this.cardInfoButtonCallBack(this.medalPrizeItem.CardNumber.Value);
            }
        }
    }

    /// <summary>
    /// 交換ボタンを押下した時のコールバック関数を呼び出す.
    /// </summary>
    /// <param name="ptr">Pointer.</param>
    public void OnExchangeButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && exchangeButtonCallBack != null)
        {
            // The prize passed on is the one stored by the latest SetData.
            exchangeButtonCallBack(medalPrizeItem);
        }
    }
}
