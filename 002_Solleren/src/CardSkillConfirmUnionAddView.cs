using System;
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

/// <summary>
/// <para> カードスキル -> ストック合成 -> 確認画面の View クラス </para>
/// </summary>
public class CardSkillConfirmUnionAddView : MonoBehaviour
{
	#region SerializeField
	/// <summary> 画面背景 </summary>
	[SerializeField]
	private CommonPanelBackground background;
	/// <summary> 画面説明文テキスト </summary>
	[SerializeField]
	private SpriteText HeadingText;
	/// <summary> 確認ボタン </summary>
	[SerializeField]
	private UIButton confirmButton;
	/// <summary> スキル説明見出しテキスト </summary>
	[SerializeField]
	private SpriteText skillHeadingText;
	/// <summary> カード説明見出しテキスト </summary>
	[SerializeField]
	private SpriteText cardHeadingText;
	/// <summary> 合成不可メッセージテキスト </summary>
	[SerializeField]
	private SpriteText cantAddMessage;
	/// <summary> 武将名テキスト </summary>
	[SerializeField]
	private SpriteText characterName;
	/// <summary> レアリティテキスト </summary>
	[SerializeField]
	private SpriteText rarityName;
	#endregion SerializeField

	#region MonoBehaviour Event
	/// <summary> 起動時に呼ばれる </summary>
	private void Start()
	{
		this.background.Title = TermDefinition.Instance.SkillStockTitle;
		this.background.CloseButton.SetInputDelegate(this.OnCloseButton);
	}

	/// <summary> Enabledにされたときに呼ばれる </summary>
	private void OnEnable()
	{
		// Turns the button label back on each time the screen is enabled, whatever state it was
		// left in.
		Utility.SetActiveSelf(this.confirmButton.spriteText.gameObject, true);
	}
	#endregion
	
	#region pulbic
	/// <summary> 確認画面情報をセットする </summary>
	/// <param name='pair'> データの情報を持つ </param>
	/// <param name='skillStock'> スキルストック </param>
	/// <param name='confirmAction'> 決定ボタンの押下イベント </param>
	public void SetData(CardMasterPair pair, SkillStock skillStock, Action<SkillStock> confirmAction)
	{
		UIPanel panel = this.GetComponent<UIPanel>();
		Utility.SetActive(panel.gameObject, true);

		// スキル詳細表示
		SkillDetailInfoView skillDetail = this.gameObject.transform.Find("SkillInfo/SkillDetailInfo").GetComponent<SkillDetailInfoView>();
		skillDetail.SetData(skillStock.Skill);

		// 決定ボタンのイベントを登録
		this.confirmButton.SetInputDelegate((ref POINTER_INFO ptr) => {
			if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
			{
				confirmAction(skillStock);
			}
		});

		// テキスト適応
		this.HeadingText.Text = "[#24162A]" + TermDefinition.Instance.SkillStockConfirmDialogExplanation;
		this.skillHeadingText.Text = TermDefinition.Instance.SkillStockSkillHeading;
		this.cardHeadingText.Text = TermDefinition.Instance.SkillStockCardHeading;

		// 武将名とレアリティをセット
		this.characterName.Text = pair.Master.CharacterName;
		this.rarityName.Text = pair.Master.RarityDisplay;

		// 合成可能状態判定
		SkillMaster selectedSkillMaster = GameModel.Current.Master.GetSkillMaster(skillStock.Skill.SkillId);
		// None means the stocked skill can be added; any other value disables the confirm button
		// and shows a red reason message.
		var canAddError = selectedSkillMaster.AddableTo(pair.Card);
		// FormatButtonText also sets controlIsEnabled, so an error leaves the button visible but
		// untappable.
		this.FormatButtonText(this.confirmButton, (canAddError == SkillMaster.AddSkillError.None));
		// Even when adding is allowed, None falls through to the default branch, so a message is
		// always written.
		this.cantAddMessage.Text = this.GetAddSkillErrorMessage(canAddError);
	}

	/// <summary>
	/// <para> ボタンの文言を書き換え </para> 
	/// <para> 合成不可の場合は書き換える </para> 
	/// </summary>
	/// <param name='button'> ボタンオブジェクト </param>
	/// <param name='canAddSkill'> スキルの合成可能判定(true: 可能 false: 不可能) </param>
	private void FormatButtonText(UIButton button, bool canAddSkill)
	{
		if (canAddSkill)
		{
			button.Text = TermDefinition.Instance.SkillStockUnionAddSelect;
		}
		else
		{
			button.Text = TermDefinition.Instance.SkillStockCannotAddSelect;
		}

		button.controlIsEnabled = canAddSkill;
	}

	/// <summary>
	/// SkillMaster.AddSkillErrorの内容をメッセージ文に変換する
	/// </summary>
	/// <param name="errorType"></param>
	/// <returns></returns>
	private string GetAddSkillErrorMessage(SkillMaster.AddSkillError errorType)
	{
		string message = string.Empty;
		
		switch (errorType)
		{
		// 既にスキルが追加されているケース(所持しているスキルと同じスキル)
		case SkillMaster.AddSkillError.SkillExist:
			message = "[#FF3C3C]" + TermDefinition.Instance.SkillStockErrorSkillExist;
			break;
		// 所持しているスキルと共存できないケース
		case SkillMaster.AddSkillError.CannotCoexist:
			message = "[#FF3C3C]" + TermDefinition.Instance.SkillStockErrorCanNotCoexist;
			break;
		// 既に対象武将に必殺スキルが追加されているケース
		case SkillMaster.AddSkillError.AttackSkillExist:
			message = "[#FF3C3C]" + TermDefinition.Instance.SkillStockErrorAttackSkillExist;
			break;
		// Covers None and any error kind not listed above.
		default:
			message = "[#FF3C3C]" + TermDefinition.Instance.SkillStockConfirmDialogOtherInfo;
			break;
		}

		return message;
	}

	/// <summary> 閉じるボタンを押した時のイベント </summary>
	/// <param name='ptr'> POINTER_INFO </param>
	private void OnCloseButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			DismissPanel();
		}
	}
	
	/// <summary> 確認画面を非表示にする </summary>
	public void DismissPanel()
	{
		UIPanel panel = this.GetComponent<UIPanel>();
		panel.Dismiss();
	}
	#endregion
}
