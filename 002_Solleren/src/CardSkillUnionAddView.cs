using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Infrastructure;
using UnityEngine;

/// <summary>
/// <para> カードスキル -> ストック合成画面の View クラス </para>
/// </summary>
public class CardSkillUnionAddView : GameEventDrivenBehavior
{
	#region SerializeField
	/// <summary> 画面背景 </summary>
	[SerializeField]
	private CommonPanelBackground background;
	/// <summary> スキルリストプレハブ </summary>
	[SerializeField]
	private GameObject skillDetailItemPrefab;
	/// <summary> スキルストックリスト </summary>
	[SerializeField]
	private GameObject skillStocksList;
	/// <summary> スキルストックリストの見出し </summary>
	[SerializeField]
	private SpriteText skillListTitle;
	/// <summary> 説明文テキスト </summary>
	[SerializeField]
	private SpriteText explanationText;
	/// <summary> 登録済みスキル数 </summary>
	[SerializeField]
	private SpriteText skillsInStocksText;
	/// <summary> 登録スキルが存在しない場合に表示するテキスト </summary>
	[SerializeField]
	private SpriteText noSkillsInStocksText;
	#endregion

	/// <summary> スクロールリスト </summary>
	private UIScrollList scrollList;

	/// <summary> カードと武将のペアデータ </summary>
	private CardMasterPair cardMasterPair;

	/// <summary> 確認画面にデータを設定するコールバック </summary>
	private Action<CardMasterPair, SkillStock> unionAddConfirmSetData;

	#region Override

	/// <summary> Modelのイベントに登録する </summary>
	/// <param name='model'> ゲームモデル </param>
	protected override void SubscribeModel(GameModel.ChildModels model)
	{
		// Every stock update rebuilds the list using the pair and callback stored by the latest
		// SetData.
		model.SkillStock.OnUpdateSkillStock += BuildSkillStockList;
	}

	/// <summary> Modelのイベントから削除する </summary>
	/// <param name='model'> ゲームモデル </param>
	protected override void UnsubscribeModel(GameModel.ChildModels model)
	{
		model.SkillStock.OnUpdateSkillStock -= BuildSkillStockList;
	}

	#endregion

	#region MonoBehaviour Event
	/// <summary> 起動時に呼ばれる </summary>
	private void Awake()
	{
		this.scrollList = this.skillStocksList.GetComponent<UIScrollList>();
	}

	/// <summary> 起動時に呼ばれる </summary>
	private void Start()
	{
		this.SetGame(GameModel.Current);

		this.explanationText.Text = "[#24162A]" + TermDefinition.Instance.SkillStockExplanation;
		this.skillListTitle.Text = TermDefinition.Instance.SkillStockListTitle;
		this.background.Title = TermDefinition.Instance.SkillStockTitle;
		this.background.CloseButton.SetInputDelegate(this.OnCloseButton);
	}

	#endregion MonoBehaviour Event

	#region public
	/// <summary> データをセットする </summary>
	/// <param name='pair'> カード・武将のペアデータ </param>
	/// <param name='skillStocks'> スキルストック </param>
	/// <param name='action'> データをセットするメソッドを渡す </param>
	public void SetData(CardMasterPair pair, List<SkillStock> skillStocks, Action<CardMasterPair, SkillStock> action)
	{
		this.cardMasterPair = pair;
		this.unionAddConfirmSetData = action;

		UIPanel panel = this.GetComponent<UIPanel>();
		// The panel opens even when skillStocks is null; count text and list then keep their
		// previous contents.
		panel.BringIn();

		if (skillStocks == null)
		{
			return;
		}
		this.skillsInStocksText.Text = string.Format(TermDefinition.Instance.SkillsInStock, skillStocks.Count);

		// Hide(true) when stocks exist, so the "no skills" text shows only for an empty list.
		this.noSkillsInStocksText.Hide(skillStocks.Count > 0);
		Utility.SetActiveRecursively(this.scrollList.gameObject, skillStocks.Count > 0);

		this.BuildSkillStockList(skillStocks);
	}
	
	/// <summary> スキルストックリストの生成 </summary>
	/// <param name='stockList'> スキルストックリスト </param>
	private void BuildSkillStockList(List<SkillStock> stockList)
	{
		// Clears old rows before adding, so repeated updates never duplicate entries.
		this.scrollList.ClearList(true);

		if (stockList.Count > 0)
		{
			foreach (var stock in stockList)
			{
				// Rows have no parent at creation; AddItem places them in the scroll list.
				var stockRow = Utility.InstantiateGetComponent<SkillStockDetailView>(null, this.skillDetailItemPrefab);
				stockRow.SetData(this.cardMasterPair, stock, this.unionAddConfirmSetData);
				this.scrollList.AddItem(stockRow.gameObject);
			}
		}
		else
		{
			// Only the text is set here; whether it shows is decided in SetData.
			this.noSkillsInStocksText.Text = TermDefinition.Instance.NoSkillsInStock;
		}
	}

	#endregion
	#region Delegate

	/// <summary> 閉じるボタンを押した時のイベント </summary>
	/// <param name='ptr'> POINTER_INFO </param>
	private void OnCloseButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			UIPanel panel = this.GetComponent<UIPanel>();
			panel.Dismiss();
		}
	}
	#endregion
}
