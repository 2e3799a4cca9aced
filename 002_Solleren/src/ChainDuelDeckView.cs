/*
 * Shows the button that opens the chain-duel order-change panel and decides, on each tap, whether
 * the panel may open. Initialize must run first: it stores the duel model and the two callbacks,
 * labels the button, and shows the whole view only when a ChainDuel exists. A tap runs three
 * checks in order, and each failure ends in a dialog; only when all pass are the units refreshed
 * and the panel filled and opened.
 */
using System;
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.DuelExecutor.CardActionCommands;
using Solleren.TSS.RPC;
using Random = UnityEngine.Random;

public class ChainDuelDeckView : MonoBehaviour
{
	#region SerializeField
	[SerializeField]
	private ChainDuelOrderChangePanel	chainDuelOrderChangePanel;		// 連戦順変更パネル
	[SerializeField]
	private CommonUIButton				changeOrderButton;				// 連戦順変更ボタン

	#endregion

	#region PrivateValiable
	private DuelModel	duelModel = null;
	private Action		updateUnits = null;
	private CheckEntry	checkEntry = null;

	#endregion

	/// <summary>
	/// 初期化
	/// </summary>
	/// <param name="duelModel">デュエルモデル</param>
	/// <param name="cardModel">カードモデル</param>
	/// <param name="updateUnits">部隊更新時のイベント</param>
	/// <param name="checkEntry">エントリーチェック時のイベント</param>
	public void Initialize(DuelModel duelModel, CardModelBase cardModel, Action updateUnits, CheckEntry checkEntry)
	{
		this.duelModel = duelModel;
		this.updateUnits = updateUnits;
		this.checkEntry = checkEntry;

		changeOrderButton.Text = TermDefinition.Instance.ChainDuelOrderChange;
		changeOrderButton.SetInputDelegate(OnChangeOrderButton);


		Utility.SetActiveRecursively(this.gameObject, duelModel.ChainDuel != null);
		Utility.SetActive(this.chainDuelOrderChangePanel.gameObject, false);
		// The panel is prepared here but stays hidden until a valid tap fills and opens it, and no
		// submit callback is passed to it.
		chainDuelOrderChangePanel.Initialize(duelModel, cardModel, true, null);
	}

	#region Private Method
	/// <summary>
	/// Changeボタン
	/// </summary>
	/// <param name="ptr">PONITER_INFO</param>
	private void OnChangeOrderButton(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// A finished chain duel is reported before the entry state is checked, so it is the
			// message shown when both hold.
			if(GameModel.Current.Duel.ChainDuel.IsChainDuelFinished())
			{
				GameModel.Current.ShowOkDialog(TermDefinition.Instance.ChainDuelChangeOrderAfterPeriodMessage);
			}
			else if(!this.duelModel.ChainDuel.IsEntry())
			{
				GameModel.Current.ShowOkDialog(TermDefinition.Instance.ChainDuelOrderChangeErrorMessage);
			}
			else
			{
				// Needs a starting value because the || below skips the call, and its out
				// assignment, when checkEntry is null.
				string errorMessage = string.Empty;
				var result = checkEntry == null || checkEntry(out errorMessage);

				if(result)
				{
					if(updateUnits != null)
					{
						updateUnits();
					}

					this.chainDuelOrderChangePanel.SetParams();
					this.chainDuelOrderChangePanel.Open();
				}
				else
				{
					GameModel.Current.ShowOkDialog(errorMessage);
				}
			}
		}
	}
	#endregion

	/// <summary>
	/// Returns true when the entry is valid; on false the tap handler shows errorMessage in an OK
	/// dialog.
	/// </summary>
	public delegate bool CheckEntry(out string errorMessage);
}
