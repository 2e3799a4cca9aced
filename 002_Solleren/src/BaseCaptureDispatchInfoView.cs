/*
 * Shows an NPC-occupied base capture: the NPC's card image, name, element, weak element and rank,
 * plus a scrolling list of dispatched units with live remaining times. SetParams stores the data
 * and calls Build, which starts three coroutines only while the object is active in the hierarchy.
 * Otherwise Build clears buildFinish, and OnEnable runs Build once the object becomes active.
 * BuildDispatchList creates one row per dispatch entry and adds each row's UpdateRemainingTime to
 * the shared listItemUpdate delegate, which UpdateListItem invokes on a fixed interval. A row
 * whose time reaches zero removes itself from both the delegate and the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Solleren.Extensions;
using Solleren.TSS;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Constant;
using Solleren.UIControl;

/// <summary>
/// 任務NPC:派兵情報ビュー.
/// </summary>
public class BaseCaptureDispatchInfoView : MonoBehaviour
{
	/// <summary>NPCカード画像用.</summary>
	[SerializeField]
	private CardImageIconView cardImageIcon;

	/// <summary>「任務NPC名」ラベル.</summary>
	[SerializeField]
	private SpriteText npcNameLabel;

	/// <summary>任務NPC名.</summary>
	[SerializeField]
	private SpriteText npcName;

	/// <summary>NPCのレアアトリビュート.</summary>
	[SerializeField]
	private SimpleSprite npcElementSprite;

	/// <summary>「弱点」ラベル.</summary>
	[SerializeField]
	private SpriteText weakLabel;

	/// <summary>NPCの弱点アトリビュート.</summary>
	[SerializeField]
	private SimpleSprite weakElementSprite;

	/// <summary>「任務NPCランク」ラベル.</summary>
	[SerializeField]
	private SpriteText rankLabel;

	/// <summary>任務NPCランク.</summary>
	[SerializeField]
	private SpriteText rankValue;

	/// <summary>派兵リスト.</summary>
	[SerializeField]
	private CommonUISlideScrollList list;

	/// <summary>リストアイテム.</summary>
	[SerializeField]
	private GameObject listItemPrefab;

	/// <summary>リスト更新処理の間隔.</summary>
	[SerializeField]
	private float updateListInterval = 1f;

	/// <summary>リスト生成の間隔.</summary>
	[SerializeField]
	private float listItemGenerateInterval = 0.02f;

	/// <summary>リスト生成終了フラグ.</summary>
	private bool buildFinish;

	/// <summary>リストアイテム登録一覧.</summary>
	private List<BaseCaptureDispatchListItem> itemList = new List<BaseCaptureDispatchListItem>();

	/// <summary>詳細情報.</summary>
	private BaseCaptureDetail info;

	/// <summary>ジャンプアクション.</summary>
	private System.Action<Position> jumpAction;

	/// <summary>リストアイテムの更新処理.</summary>
	private Action listItemUpdate;

	/// <summary>
	/// 初期化.
	/// </summary>
	public void Initialize()
	{
		this.npcNameLabel.Text = TermDefinition.Instance.BaseCaptureNPCNameLabel;
		this.weakLabel.Text = TermDefinition.Instance.WeakElementLabel;
		this.rankLabel.Text = TermDefinition.Instance.NPCFortRank;
	}

	/// <summary>
	/// データの設定.
	/// </summary>
	/// <param name="info">ベースキャプチャ詳細情報.</param>
	/// <param name="jumpAction">ジャンプアクション.</param>
	public void SetParams(BaseCaptureDetail info, Action<Position> jumpAction)
	{
		this.info = info;
		this.jumpAction = jumpAction;

		// レアアトリビュート
		this.npcElementSprite.Hide(true);
		// Both element sprites stay hidden until BuildNpcInfo finds a master entry for the NPC, so
		// an unknown card number leaves them hidden.
		this.weakElementSprite.Hide(true);

		// 任務NPCランク
		this.rankValue.Text = info.NpcFortRank.ToString();

		Build();
	}

	/// <summary>
	/// 描画物のViewへの配置.
	/// </summary>
	private void Build()
	{
		// コルーチンの多重処理対策
		if (Utility.IsActiveInHierarchy(this.gameObject))
		{
			// Stopping every coroutine first keeps a second SetParams call from leaving the
			// earlier list build and update loop running alongside the new ones.
			this.StopAllCoroutines();
			this.StartCoroutine("BuildDispatchList");
			this.StartCoroutine("UpdateListItem");
			this.StartCoroutine("BuildNpcInfo");
			// buildFinish records that the coroutines were started for the current data, so
			// OnEnable does not start them a second time.
			this.buildFinish = true;
		}
		else
		{
			// Unity cannot start coroutines on an inactive object, so the build is left for
			// OnEnable to run.
			this.buildFinish = false;
		}
	}

	private void OnEnable()
	{
		// OnEnableがコールされずアクティブになっていない場合は終了
		if (this.info != null && !this.buildFinish)
		{
			this.Build();
		}
	}

	/// <summary>
	/// Deactivation stops all coroutines, so the list must be built again on the next activation.
	/// </summary>
	private void OnDisable()
	{
		this.buildFinish = false;
	}

	/// <summary>
	/// 討伐対象のNPC情報の反映.
	/// </summary>
	/// <returns>The npc info.</returns>
	public IEnumerator BuildNpcInfo()
	{
		// 次のフレームを待つことで多重処理を防ぐ
		yield return new WaitForEndOfFrame();

		MasterData master = GameModel.Current.Master;
		// The card number is cast to int for the master lookup; a null result leaves the image,
		// name and element sprites as they were.
		NPCCardCharacterMaster npc = master.GetNPCCardMaster((int)this.info.NpcCardNumber);
		if (npc != null)
		{
			this.cardImageIcon.SetImage(npc.CharacterId);
			this.npcName.Text = npc.CharacterName;
			this.npcElementSprite.Hide(false);
			this.npcElementSprite.SetUVs(Constants.ElementIconUVs[npc.Element.Index()]);
			this.weakElementSprite.Hide(false);
			// The weak element is looked up from the NPC's element through the master data, and
			// both icons take their UVs from Constants.ElementIconUVs by the element's Index().
			this.weakElementSprite.SetUVs(Constants.ElementIconUVs[master.GetWeakElement(npc.Element).Index()]);
		}
	}

	/// <summary>
	/// 派兵リストを構築.
	/// </summary>
	/// <returns>The dispatch list.</returns>
	public IEnumerator BuildDispatchList()
	{
		// Resetting the delegate drops the handlers of rows from a previous build, so the update
		// loop does not keep ticking rows that ClearList removes.
		this.listItemUpdate = null;

		// リストのクリア
		this.itemList.Clear();
		this.list.ClearList(true);

		// リスト項目の生成
		foreach (var dispatchInfo in this.info.DispatchInfo)
		{
			BaseCaptureDispatchListItem item = Utility.InstantiateGetComponent<BaseCaptureDispatchListItem>(this.gameObject, this.listItemPrefab);

			// 指定した行を削除処理
			Action<int> onArrival = (index) =>
			{
				// The index is supplied by the row itself when it arrives, so it is the row's
				// current position after earlier removals rather than its position at creation.
				IUIListObject obj = this.list.GetItem(index);
				BaseCaptureDispatchListItem listItem = Utility.GetComponent<BaseCaptureDispatchListItem>(obj.gameObject);
				// Unsubscribing before removal stops the update loop from calling this row again,
				// so each row's arrival is handled only once.
				this.listItemUpdate -= listItem.UpdateRemainingTime;

				// リストから削除
				this.list.RemoveItem(index, true);
			};

			// Each row receives its own removal lambda plus the shared jumpAction for its position
			// button.
			item.SetData(dispatchInfo, onArrival, this.jumpAction);
			// 残り時間の更新登録
			this.listItemUpdate += item.UpdateRemainingTime;

			this.itemList.Add(item);
			this.list.AddItem(item.gameObject);

			// リスト生成の間隔
			yield return new WaitForSeconds(this.listItemGenerateInterval);
		}
	}

	/// <summary>
	/// リストの各アイテムの定期的更新処理.
	/// </summary>
	/// <returns>The list item.</returns>
	private IEnumerator UpdateListItem()
	{
		// The loop runs until the object is deactivated or Build calls StopAllCoroutines; with the
		// default interval of 1 second, every row's text refreshes about once a second.
		while (true)
		{
			// listItemUpdate is null before the first row is added and after every row has arrived
			// and unsubscribed.
			if (this.listItemUpdate != null)
			{
				this.listItemUpdate();
			}

			yield return new WaitForSeconds(this.updateListInterval);
		}
	}

	/// <summary>
	/// 開くときの処理.
	/// </summary>
	public void Open()
	{
		Utility.SetActiveSelf(this.gameObject, true);
	}

	/// <summary>
	/// 閉じるときの処理.
	/// </summary>
	public void Close()
	{
		Utility.SetActiveSelf(this.gameObject, false);
	}
}
