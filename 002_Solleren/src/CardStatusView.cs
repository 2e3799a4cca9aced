/*
 * Wraps CardStatusDetailView with a header and a button that switches between values that include
 * bonuses and base-only values. isBonus holds the current mode. SetDetail passes it to the detail
 * view and updates the button. OnDisable resets it to bonus mode, so each reopening starts there.
 */
using UnityEngine;
using Solleren.TSS.Models;

public class CardStatusView : MonoBehaviour
{
    [SerializeField] private SpriteText header;
    [SerializeField] private CardStatusDetailView detailView;
    [SerializeField] private CommonUIButton toggleParamButton;
    private CardMasterPair pair;
	private CardModelBase cardModel;
	private CardDetailViewStatus viewStatus;
	private bool isBonus = true;

	private void Awake ()
	{
      this.header.Text = TermDefinition.Instance.Parameter;
		// 軍略有効 無効の切り替えボタンのイベント
		this.toggleParamButton.SetInputDelegate (this.OnToggleParamButton);
	}

	public void OnDisable ()
	{
		this.isBonus = true;
	}

	/// <summary>
	/// カード情報の詳細をセットする.
	/// </summary>
	/// <param name="pair">カードデータ.</param>
	/// <param name="cardModel">カードの所属モデル.</param>
	public void SetDetail (CardMasterPair pair, CardModelBase cardModel, CardDetailViewStatus viewStatus)
	{
		this.pair = pair;
		this.cardModel = cardModel;
		this.viewStatus = viewStatus;
		this.detailView.SetDetail(pair, cardModel, this.isBonus);
		// Applied after the detail view's own SetDetail, so that the button label matches the mode
		// the view was drawn in.
		this.SetDisplayBonus (this.isBonus);
	}

	public void UpdateParams ()
	{
		// Re-runs SetDetail with the stored data, so SetDetail must already have been called once.
		this.SetDetail (this.pair, this.cardModel, this.viewStatus);
		this.detailView.UpdateParam ();
	}
	
	private void OnToggleParamButton (ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			// Each tap flips the mode. The button label then names the mode a further tap would
			// switch to.
			SetDisplayBonus (!this.isBonus);
		}
	}

	private void SetDisplayBonus (bool displayBonus)
	{
		if (displayBonus) {
			this.toggleParamButton.Text = TermDefinition.Instance.DisplayOnlyBaseParameter;
		} else {
			this.toggleParamButton.Text = TermDefinition.Instance.DisplayIncludingBonusParameter;
		}
		this.detailView.SetDisplayBonus (displayBonus);
		// Stored after the detail view has redrawn, and later SetDetail and toggle calls read it.
		this.isBonus = displayBonus;
	}
	
}
