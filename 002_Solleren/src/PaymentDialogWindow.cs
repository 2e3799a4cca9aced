/*
 * Confirms adding a skill through union with a material card, offering an execute button and
 * optionally a paid button with its own success rate. Start fills the fixed labels. SetCardModel
 * must be called before SetDialogData, which reads rarity and card data from that model.
 * SetDialogData builds the warnings, the material card display, the skill text, the rate labels
 * and the button layout. It stores each button's ButtonStruct in that button's data, so the single
 * OnInput handler can run the matching callback.
 */
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using System;
using UnityEngine;

public class PaymentDialogWindow : MonoBehaviour
{
    [SerializeField]
	private SpriteText Message;
    [SerializeField]
	private SpriteText caution;
    [SerializeField]
	private Transform materialTransform;
    [SerializeField]
	private SpriteText materialCardLabel;
    [SerializeField]
	private SpriteText materialSkillLabel;
    [SerializeField]
	private SpriteText materialSkillName;
    [SerializeField]
	private SpriteText materialSkillDetail;
    [SerializeField]
	private SpriteText rateLabel;
    [SerializeField]
	private SpriteText rateSpLabel;
    [SerializeField]
	private SpriteText rateSpValue;
    [SerializeField]
	private SpriteText rateCpLabel;
    [SerializeField]
	private SpriteText rateCpValue;
    [SerializeField]
	private UIButton spButton;
    [SerializeField]
	private UIButton cpButton;
    [SerializeField]
	private CommonPanelBackground background;
    [SerializeField]
	private UnionDeckView unionDeckView;
    [SerializeField]
	private GameObject materialCardDetailPrefab;

    /// <summary>
    /// The material card prefab instance; it is replaced on every SetDialogData call.
    /// </summary>
    private GameObject baseCardDisplay;

    private CardModelBase cardModel;

    private void Start()
    {
        this.Message.Text = Constants.DefaultFontColor + TermDefinition.Instance.WannaSkillFromUnionFollowingCard;
        this.materialCardLabel.Text = TermDefinition.Instance.MaterialCard + " [#FF3C3C]" + TermDefinition.Instance.UnionEndCautionLostCard;
        this.materialSkillLabel.Text = TermDefinition.Instance.Skill;
        this.rateLabel.Text = Constants.DefaultFontColor + TermDefinition.Instance.SkillUnionSuccessRate;
        this.background.Title = TermDefinition.Instance.SkillAddUnionConfirm;
    }

    public void SetCardModel(CardModelBase cardModel)
    {
        this.cardModel = cardModel;
    }

    private void DestroyCardPrefab()
    {
        if (this.baseCardDisplay != null)
        {
            UnityEngine.Object.Destroy(this.baseCardDisplay);
        }
    }

    /// <summary>
    /// Destroys any previous instance first, so repeated calls leave one card display under
    /// materialTransform.
    /// </summary>
    private void CreateCardPrefab()
    {
        this.DestroyCardPrefab();
        this.baseCardDisplay = (UnityEngine.Object.Instantiate(this.materialCardDetailPrefab) as GameObject);
        this.baseCardDisplay.transform.parent = this.materialTransform.gameObject.transform;
        this.baseCardDisplay.transform.localPosition = new Vector3(-121f, -7f, -0.1f);
    }

    public void SetDialogData(int baseCardId, int materialCardId, SkillMaster skillMst, AddSkill addSkill, CommonDialogWindow.ButtonStruct exec, CommonDialogWindow.ButtonStruct payment, CommonDialogWindow.ButtonStruct back)
    {
        UIBistateInteractivePanel component = base.GetComponent<UIBistateInteractivePanel>();
        Utility.SetActiveRecursively(component.gameObject, true);
        // The caution text starts as only a red colour tag and warnings are appended to it, so
        // with no warning it shows nothing visible.
        this.caution.Text = "[#FF3C3C]";
        // A rare or union material adds the rarity warning plus a line break; a high ability rank
        // then appends a second warning after it.
        if (this.cardModel.CheckRarity(materialCardId, Rarity.Rare) || this.cardModel.CheckUnion(materialCardId))
        {
            SpriteText cautionText = this.caution;
            cautionText.Text += TermDefinition.Instance.UnionRarityLevelWarningMessage + "\n";
        }
        if (this.unionDeckView.CheckHighAbilityRank(materialCardId))
        {
            this.caution.Text += TermDefinition.Instance.WarningHighAbilityRankInMaterialCard;
        }
        this.CreateCardPrefab();
        Solleren.TSS.Models.CardMasterPair cardAndMaster = this.cardModel.Cards.GetCardAndMaster(materialCardId);
        this.baseCardDisplay.GetComponent<CardColumnDetail>().SetData(cardAndMaster.Master.CharacterName, cardAndMaster.Master.RarityDisplay, cardAndMaster.Master.IsHighRarity);
        this.materialSkillName.Text = skillMst.SkillName;
        // Skill detail text is taken at level 1.
        this.materialSkillDetail.Text = skillMst.GetSkillDetailText(1);
        this.spButton.SetInputDelegate(new EZInputDelegate(this.OnInput));
        this.spButton.Text = exec.Text;
        this.spButton.data = exec;
        Vector3 vector = base.gameObject.transform.position;
        Vector3 b = this.spButton.gameObject.transform.position;
        // With a payment option, the CP button shows and is enabled only when the base rate is
        // below 100. The SP button shifts 42 units right of the window's x. The CP rate comes from
        // GetPaymentProbability, with the CP pair laid out left and the SP pair right. Without a
        // payment option, the CP button hides, its rate texts are cleared, and the SP button and
        // rate are centred.
        if (payment != null)
        {
            this.SetPaymentButtonEnable(addSkill.Probability < 100.0);
            this.cpButton.Hide(false);
            this.cpButton.SetInputDelegate(new EZInputDelegate(this.OnInput));
            this.cpButton.Text = payment.Text;
            this.cpButton.data = payment;
            this.spButton.gameObject.transform.position = new Vector3(vector.x + 42f, b.y, b.z);
            double paymentProbability = this.unionDeckView.GetPaymentProbability(addSkill.Probability);
            this.rateCpLabel.Text = TermDefinition.Instance.UnionAddSkillCPChance2;
            this.rateCpValue.Text = paymentProbability.ToString("F1") + "%";
            this.rateCpLabel.transform.localPosition = new Vector3(-118f, 0.8f, -0.1f);
            this.rateCpValue.transform.localPosition = new Vector3(-8f, 0.4f, -0.1f);
            this.rateSpLabel.transform.localPosition = new Vector3(8f, 0.4f, -0.1f);
            this.rateSpValue.transform.localPosition = new Vector3(118f, 0.8f, -0.1f);
        }
        else
        {
            this.cpButton.Hide(true);
            this.spButton.gameObject.transform.position = new Vector3(vector.x, b.y, b.z);
            this.rateCpLabel.Text = string.Empty;
            this.rateCpValue.Text = string.Empty;
            this.rateSpLabel.transform.localPosition = new Vector3(-58f, 0.8f, -0.1f);
            this.rateSpValue.transform.localPosition = new Vector3(52f, 0.4f, -0.1f);
        }
        this.rateSpLabel.Text = TermDefinition.Instance.UnionAddSkillSPChance2;
        // One decimal place, e.g. a probability of 75 shows as "75.0%".
        this.rateSpValue.Text = addSkill.Probability.ToString("F1") + "%";
        // The close button carries the back struct, so OnInput handles it exactly like the other
        // two buttons.
        this.background.CloseButton.SetInputDelegate(new EZInputDelegate(this.OnInput));
        this.background.CloseButton.data = back;
        this.background.CloseButton.Hide(false);
    }

    /// <summary>
    /// Reads the ButtonStruct stored in the tapped button's data and calls its Func with its Data;
    /// the SP, CP and close buttons all share this path.
    /// </summary>
    private void OnInput(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }
        CommonDialogWindow.ButtonStruct buttonStruct = (CommonDialogWindow.ButtonStruct)ptr.targetObj.gameObject.GetComponent<UIButton>().data;
        buttonStruct.Func(buttonStruct.Data);
    }

    public void SetExecButtonEnable(bool state)
    {
        this.spButton.controlIsEnabled = state;
    }

    /// <summary>
    /// SetDialogData also calls this, so a later call overrides the enable state chosen there.
    /// </summary>
    public void SetPaymentButtonEnable(bool state)
    {
        this.cpButton.controlIsEnabled = state;
    }
}
