/*
 * Builds the skill section of a card detail screen. Awake creates four skill rows and one ability
 * row, and SetOutline fills them for the selected card. Each row can get a button that opens a
 * detail, operate, union-add or add-candidate panel. Each panel is instantiated under this
 * object's parent on its first tap and reused after that, and SetInitPanelState hides them again.
 * SetInitPanelState must supply the card model before SetOutline, because the rows and
 * CheckActiveSkillOperate read it. Operate buttons depend on isHideButton and on
 * CheckActiveSkillOperate.
 */
using UnityEngine;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using System.Collections.Generic;

public class CardSkillView : MonoBehaviour
{
    [SerializeField] private SpriteText skillHeader;
    [SerializeField] private SpriteText abilityHeader;
	[SerializeField] private CommonUIButton skillDetailButton;
	[SerializeField] private CommonUIButton abilityDetailButton;
    [SerializeField] private GameObject skillOutlinePrefab;
    [SerializeField] private GameObject abilityOutlinePrefab;
    [SerializeField] private GameObject skillDetailPanelPrefab;
    [SerializeField] private GameObject abilityDetailPanelPrefab;
    [SerializeField] private GameObject skillOperatePanelPrefab;
    [SerializeField] private GameObject skillUnionAddPanelPrefab;
	[SerializeField] private PrefabPlaceholder cardSkillAddDetailCandidateListViewPrefab;
	private CardSkillAddDetailCandidateListView cardSkillAddDetailCandidateListView;
	private	GameObject skillDetailPanelObject;
    private GameObject abilityDetailPanelObject;
    private GameObject skillOperatePanelObject;
    private GameObject skillUnionAddPanelObject;
	private CardMasterPair selectCardPair;
	private CardModelBase cardModel;
	/// <summary>
	/// Kept across SetData calls, because a null argument there leaves the previous value in place.
	/// </summary>
	private bool isHideButton = false;
    private List<GameObject> skillObjectList;
    private static readonly Vector3 skillOutlinePosition = new Vector3(0f, 135.5f, 0f);
    private static readonly Vector3 abilityOutlinePosition = new Vector3(0f, -56.0f, 0f);
	/// <summary>
	/// Skill row i sits at y = 135.5 - 40.5 * i, so row 3 is at y = 14.0.
	/// </summary>
	private const float skillOutlineOffsetY = 40.5f;
	/// <summary>
	/// Index of the ability row in skillObjectList, placed after the four skill rows at indices 0
	/// to 3.
	/// </summary>
	public const int SkillAbilityObjectIndex = 4;

	private void Awake ()
	{
		this.skillHeader.Text = TermDefinition.Instance.Skill;
		this.abilityHeader.Text = TermDefinition.Instance.Ability;
		this.skillDetailButton.Text = TermDefinition.Instance.ShowDetails;
		this.abilityDetailButton.Text = TermDefinition.Instance.ShowDetails;
        this.CreateSkillComponents();
	}

	private void Start ()
	{
		if (cardSkillAddDetailCandidateListView == null) {
			// The placeholder is resolved only once and the list is kept hidden until
			// OnAddSkillDetailButton opens it.
			this.cardSkillAddDetailCandidateListView = cardSkillAddDetailCandidateListViewPrefab.Get<CardSkillAddDetailCandidateListView> ();
			Utility.SetActiveRecursively(this.cardSkillAddDetailCandidateListView.gameObject, false);
		}
		// スキル詳細ボタンイベント
		this.skillDetailButton.SetInputDelegate (this.OnSkillDetailButton);
		// 特性（アビリティ）詳細ボタンイベント
		this.abilityDetailButton.SetInputDelegate (this.OnAbilityDetailButton);
	}
    
    public void SetInitPanelState(CardModelBase cardModel)
    {
        this.cardModel = cardModel;

        // The bool cast is Unity's object existence test, so panels that were never created or
        // have been destroyed are skipped.
        if ((bool)this.skillDetailPanelObject)
        {
            Utility.SetActive(this.skillDetailPanelObject, false);
        }
        if ((bool)this.abilityDetailPanelObject)
        {
            Utility.SetActive(this.abilityDetailPanelObject, false);
        }
        if ((bool)this.skillOperatePanelObject)
        {
            Utility.SetActive(this.skillOperatePanelObject, false);
        }
        if ((bool)this.skillUnionAddPanelObject)
        {
            Utility.SetActive(this.skillUnionAddPanelObject, false);
        }
    }

    private void CreateSkillComponents()
    {
        this.skillObjectList = new List<GameObject>();
        for (int i = 0; i < 4; i++)
        {
            var skillObj = Utility.Instantiate(base.gameObject, this.skillOutlinePrefab);
            var skillPos = skillOutlinePosition;
            skillPos.y -= skillOutlineOffsetY * i;
            skillObj.transform.localPosition = skillPos;
			this.skillObjectList.Add(skillObj);
        }

        // The ability row is added last, so it lands at index 4, the value of
        // SkillAbilityObjectIndex.
        var abilityObj = Utility.Instantiate(base.gameObject, this.abilityOutlinePrefab);
        abilityObj.transform.localPosition = abilityOutlinePosition;
        this.skillObjectList.Add(abilityObj);
    }

    public void SetOutline(CardMasterPair pair, bool isHideButton)
    {
		this.selectCardPair = pair;
        for (int i = 0; i < 4; i++)
        {
            // The plain bool converts to bool?, so SetOutline always overwrites the stored
            // isHideButton.
            SetData(this.skillObjectList[i], i, pair, isHideButton);
        }

        // The ability row takes only the pair; it has no button and does not depend on
        // isHideButton.
        this.skillObjectList[4].GetComponent<AbilityDetail>().SetData(this.selectCardPair);
    }

	/// <summary>
	/// スキルの情報を設定する.
	/// </summary>
	/// <param name="skillObject">対象スキルオブジェクト.</param>
	/// <param name="index">スキルのインデックス.</param>
	/// <param name="pair">カードデータのペアオブジェクト.</param>
	public void SetData(GameObject skillObject, int index, CardMasterPair pair, bool? isHideButton)
    {
		// A null argument keeps the earlier setting. For example, after SetOutline(pair, true), a
		// later SetData(..., null) still hides the buttons.
		this.isHideButton = isHideButton ?? this.isHideButton;
        // スキルのデータ取得
		var skillDetail = skillObject.GetComponent<SkillDetail>();
        if (skillDetail != null)
        {
			skillDetail.SetData(this.cardModel, index, pair);
			// When buttons are hidden, the row still shows its skill data but gets no button
			// delegate.
			if (this.isHideButton) {
				return;
			}
			// 必・通スキル追加ボタン処理
			if (index == 0) {
				// Row 0 always gets a Detail button, which opens the add-candidate list for this
				// card number.
				skillDetail.SetButtonDelegate(
					TermDefinition.Instance.Detail,
					null,
					ptr => this.OnAddSkillDetailButton(ref ptr, pair.Card.CardNumber) );
			} else if (CheckActiveSkillOperate ()) {	// 必・通スキルの操作ボタンの処理
				// Rows 1 to Count-1 hold existing skills and get an operate button that carries
				// the skill as its data. The row equal to Count, the first empty slot, gets a
				// union-add button. With 3 skills, rows 1 and 2 can be operated and row 3 adds.
				// Higher rows get no button here.
				if (index < pair.Card.Skill.Count && 0 < index) {
					skillDetail.SetButtonDelegate(
						TermDefinition.Instance.SkillOperate,
						pair.Card.Skill[index],
						ptr => this.OnSkillOperateButton(ref ptr) );
				} else if (index == pair.Card.Skill.Count) {
					skillDetail.SetButtonDelegate(
						TermDefinition.Instance.SkillStockUnionAdd,
						null,
						ptr => this.OnSkillUnionAddButton(ref ptr) );
				}
			}
        }
	}
	
	// バトルスキル・アビリティー詳細を開く
	public void UpdateSkillDetail ()
	{
		// Uses the panel created by OnSkillDetailButton, so it has something to refresh only after
		// that button has been tapped once.
		this.skillDetailPanelObject.GetComponent<CardSkillDetailView>().SetDetail (this, this.selectCardPair);
	}

	/// <summary>
	/// スキル詳細ボタン.
	/// </summary>
	/// <param name="ptr">Pointer.</param>
	private void OnSkillDetailButton (ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			if (!this.skillDetailPanelObject) {
				// Placed under the parent at its origin with z -10, and later taps reuse this same
				// instance.
				this.skillDetailPanelObject = Instantiate(this.skillDetailPanelPrefab) as GameObject;
				this.skillDetailPanelObject.transform.parent = this.transform.parent;
				this.skillDetailPanelObject.transform.localPosition = new Vector3(0.0f, 0.0f, -10.0f);
			}
			this.skillDetailPanelObject.GetComponent<UIPanel>().BringIn();
			this.skillDetailPanelObject.GetComponent<CardSkillDetailView>().SetDetail (this, this.selectCardPair);
		}
	}

	/// <summary>
	/// 特性（アビリティ）詳細ボタン.
	/// </summary>
	/// <param name="ptr">Pointer.</param>
	private void OnAbilityDetailButton (ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			if (!this.abilityDetailPanelObject) {
				this.abilityDetailPanelObject = Instantiate(this.abilityDetailPanelPrefab) as GameObject;
				this.abilityDetailPanelObject.transform.parent = this.transform.parent;
				this.abilityDetailPanelObject.transform.localPosition = new Vector3(0.0f, 0.0f, -10.0f);
			}
			this.abilityDetailPanelObject.GetComponent<UIPanel>().BringIn();
			this.abilityDetailPanelObject.GetComponent<CardAbilityDetailView>().SetDetail (this.selectCardPair);
		}
	}
    
	/// <summary>
	/// スキル操作ボタン押下時.
	/// </summary>
	/// <param name="ptr">Ptr.</param>
	private void OnSkillOperateButton (ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			if (CheckActiveSkillOperate ()) {
				if (!this.skillOperatePanelObject) {
					this.skillOperatePanelObject = Instantiate(this.skillOperatePanelPrefab) as GameObject;
					this.skillOperatePanelObject.transform.parent = this.transform.parent;                    
					this.skillOperatePanelObject.transform.localPosition = new Vector3(0.0f, 0.0f, -30.0f);
					// Created inactive. It is brought in only through the callback handed to
					// CardSkillOperateView.SetDetail.
					Utility.SetActive(this.skillOperatePanelObject, false);
				}
				// The data is the Skill attached in SetData, and GetSkillIndex maps it back to its
				// row position.
				var skill = ptr.targetObj.Data as Skill;
				var index = this.GetSkillIndex(skill);
				this.skillOperatePanelObject.GetComponent<CardSkillOperateView>().SetDetail(this.cardModel, index, skill, this.selectCardPair, 
					() => this.skillOperatePanelObject.GetComponent<UIPanel>().BringIn()
				);
			} else {
				// The card's state can change after the buttons were set up, so the check is
				// repeated on tap and a dialog is shown instead.
				ShowNoSkillOperateConfirmation ();
			}
		}
	}

	private void OnSkillUnionAddButton (ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			if (CheckActiveSkillOperate ()) {
				if (!skillUnionAddPanelObject) {
					skillUnionAddPanelObject = Instantiate(this.skillUnionAddPanelPrefab) as GameObject;
					skillUnionAddPanelObject.transform.parent = transform.parent;
					skillUnionAddPanelObject.transform.localPosition = new Vector3(0.0f, 0.0f, -30.0f);
					Utility.SetActive(this.skillUnionAddPanelObject, false);
				}
				var unionAddView = skillUnionAddPanelObject.GetComponent<CardSkillUnionAddPanelView>();
				// The indicator runs while the skill stock is fetched. The callback ends it, then
				// fills the union-add panel with the returned list and activates it.
				Solleren.TSS.Models.GameModel.Current.IndicatorController.BeginIndicator ();
				Solleren.TSS.Models.GameModel.Current.SkillStock.GetSkillStock (
					(List<Solleren.TSS.RPC.SkillStock> skillStockList) => {
					Solleren.TSS.Models.GameModel.Current.IndicatorController.EndIndicator ();
					unionAddView.UnionAddSetData (this.cardModel, this.selectCardPair, skillStockList);
					Utility.SetActiveSelf (unionAddView.gameObject, true);
				});
			} else {
				ShowNoSkillOperateConfirmation ();
			}
		}
	}
	
	private void OnAddSkillDetailButton (ref POINTER_INFO ptr, int cardNumber)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			cardSkillAddDetailCandidateListView.Open ();
			cardSkillAddDetailCandidateListView.SetParams (cardNumber);
		}
	}

	/// <summary>
	/// スキルの表示位置を取得する.
	/// </summary>
	/// <returns>The skill index.</returns>
	public int GetSkillIndex (Solleren.TSS.RPC.Skill skill)
	{
		for (int i = 0; i < 4; i++) {
			// Matches by reference, not by value, and only against the first four skill entries;
			// if nothing matches, row 0 is returned.
			if ((object)this.selectCardPair.Card.Skill[i] == (object)skill) {
				return i;
			}
		}
		return 0;
	}

	/// <summary>
	/// スキル操作確認ダイアログ.
	/// </summary>
	void ShowNoSkillOperateConfirmation ()
	{
		// A single OK button whose handler only closes the dialog.
		Solleren.TSS.Models.GameModel.Current.ShowDialog (
			TermDefinition.Instance.OperateSkillErrorMessage,
			new CommonDialogWindow.ButtonStruct (
				TermDefinition.Instance.Ok, 
				f => 
				{
					Solleren.TSS.Models.GameModel.Current.CloseDialog ();
				},
				null
			), null
		);
	}

	/// <summary>
	/// スキル操作ボタンを非表示にするかどうか
	/// </summary>
	public bool IsHideOperate ()
	{
		// Operate controls are hidden if the hide flag is set or if CheckActiveSkillOperate
		// forbids operating this card.
		if (isHideButton) {
			return true;
		}
		if (!CheckActiveSkillOperate ()) {
			return true;
		}
		return false;
	}
	public void SetHideOperate (bool hide)
	{
		this.isHideButton = hide;
	}
	/// <summary>
	/// スキル操作ボタンがアクティブかどうか
	/// </summary>
	private bool CheckActiveSkillOperate ()
	{
		// ユニット配置中はスキル操作禁止
		var unit = cardModel.Units.GetByCardId(selectCardPair.Card.CardId);
		// If a unit exists for this card and its MoveType is anything but 0, operating its skills
		// is refused.
		if (unit != null && unit.MoveType != 0) {
			return false;
		}
		// 盾扱いのカードは操作禁止
		var isMaterialExclusiveCard = cardModel.Cards.IsMaterialExclusiveCard(selectCardPair.Card.CardId);
		if (isMaterialExclusiveCard)
		{
			return false;
		}
		return true;
	}
}
