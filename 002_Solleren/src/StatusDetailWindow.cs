/*
 * Shows a card's stats and skills before and after a union, either as a confirmation with union
 * and back buttons or as a result with only a close button. OpenWindow drives everything:
 * SetUnionParams turns the two cards into eight UnionColumnValue rows and the title,
 * InitStatusList supplies eight reused StatusParameterColumn rows, and SetSkillList rebuilds four
 * skill rows. The union button hides the window and then runs the delegate given to
 * SetUnionDelegate; close and back only hide it.
 */
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class StatusDetailWindow : MonoBehaviour
{
    /// <summary>
    /// One row of before and after text plus the flags StatusParameterColumn uses for its max icons
    /// and raised-value color.
    /// </summary>
    internal class UnionColumnValue
    {
        public string name;

        public string before;

        public string after;

        public bool isBeforeMax;

        public bool isAfterMax;

        public bool isParamUp;

        /// <summary>
        /// A max flag is set when the value reaches or passes its limit, e.g. before 950 with limit
        /// 1000 is not max while after 1000 is; isParamUp needs a strict rise.
        /// </summary>
        public UnionColumnValue(string name, int beforeValue, int afterValue, int beforeMaxValue, int afterMaxValue)
        {
            this.name = name;
            before = beforeValue.ToString();
            after = afterValue.ToString();
            isBeforeMax = beforeMaxValue <= beforeValue;
            isAfterMax = afterMaxValue <= afterValue;
            isParamUp = 0 < afterValue - beforeValue;
        }

        /// <summary>
        /// Limit break row: a card whose master disables limit break shows TermDefinition's Hyphen3
        /// text instead of a level. The row is marked up only when both levels have values and the
        /// after level is higher, and it never shows max icons.
        /// </summary>
        public UnionColumnValue(string name, CardMasterPair beforeCard, CardMasterPair afterCard)
        {
            this.name = name;
            before = beforeCard.Master.LimitBreakEnabled ? GameModel.Current.Union.GetLimitBreakLevelText(beforeCard) : TermDefinition.Instance.Hyphen3;
            after = afterCard.Master.LimitBreakEnabled ? GameModel.Current.Union.GetLimitBreakLevelText(afterCard) : TermDefinition.Instance.Hyphen3;
            isParamUp = beforeCard.Card.LimitBreakLevel != null && afterCard.Card.LimitBreakLevel != null ? (beforeCard.Card.LimitBreakLevel.Value < afterCard.Card.LimitBreakLevel.Value) : false;
            isBeforeMax = (isAfterMax = false);
        }

        public UnionColumnValue(string name, CardMasterPair beforeCard, CardMasterPair afterCard, CardCharacterMaster.CardParameter param)
        {
            this.name = name;
            // Raw base values are compared for max and rise before any rounding for display, so a
            // rise smaller than one shown unit, e.g. 100.2 to 100.7 shown as 100 and 100, is still
            // marked up.
            double cardParameter = beforeCard.Card.GetBaseStatus(param);
            double cardParameter2 = afterCard.Card.GetBaseStatus(param);
            isBeforeMax = beforeCard.Card.GetLimitCardParameter(param) <= cardParameter;
            isAfterMax = afterCard.Card.GetLimitCardParameter(param) <= cardParameter2;
            isParamUp = 0.0 < cardParameter2 - cardParameter;
            switch (param)
            {
                // Move and destroy show one decimal, e.g. 3 becomes "3.0"; every other parameter
                // is cast to int, which drops the fraction, e.g. 123.9 becomes "123".
                case CardCharacterMaster.CardParameter.MOVE:
                case CardCharacterMaster.CardParameter.DESTROY:
                    before = string.Format("{0:f1}", cardParameter);
                    after = string.Format("{0:f1}", cardParameter2);
                    break;
                default:
                    before = ((int)cardParameter).ToString();
                    after = ((int)cardParameter2).ToString();
                    break;
            }
        }
    }

    /// <summary>
    /// Plain holder for one skill's name, number, gained experience and levels before and after.
    /// </summary>
    internal class SkillAfterUnionDetail
    {
        public string Name;

        public int SkillNo;

        public int GainedEXP;

        public int PreviousLevel;

        public int CurrentLevel;

        public SkillAfterUnionDetail(string skillName, int skillNo, int gainedExp, int previousLv, int currentLv)
        {
            Name = skillName;
            SkillNo = skillNo;
            GainedEXP = gainedExp;
            PreviousLevel = previousLv;
            CurrentLevel = currentLv;
        }
    }

    [SerializeField]
    private CommonPanelBackground background;

    [SerializeField]
    private UIButton closeBtn;

    [SerializeField]
    private UIButton unionButton;

    [SerializeField]
    private UIButton backButton;

    [SerializeField]
    private SpriteText message;

    [SerializeField]
    private GameObject statusColumnPrefab;

    [SerializeField]
    private GameObject skillDetailColumnPrefab;

    [SerializeField]
    private GameObject skillChangeColumnPrefab;

    /// <summary>
    /// Skill row objects from the last OpenWindow; SetSkillList destroys them before building new
    /// ones.
    /// </summary>
    private List<GameObject> skillList;

    /// <summary>
    /// Created once and then reused; its eight entries must cover every row SetUnionParams adds,
    /// because OpenWindow indexes it by statusDetail position.
    /// </summary>
    private List<StatusParameterColumn> statusList;

    private string statusHeader = string.Empty;

    /// <summary>
    /// Cleared and refilled by SetUnionParams on each OpenWindow.
    /// </summary>
    private List<UnionColumnValue> statusDetail = new List<UnionColumnValue>();

    private System.Action unionFunc;

    private void Start()
    {
        background.CloseButton.SetInputDelegate(OnClose);
        closeBtn.SetInputDelegate(OnClose);
        closeBtn.Text = TermDefinition.Instance.Close;
        unionButton.SetInputDelegate(OnUnionButton);
        unionButton.Text = TermDefinition.Instance.Union;
        backButton.SetInputDelegate(OnClose);
        backButton.Text = TermDefinition.Instance.Back;
    }

    /// <summary>
    /// Rows sit 16 units apart from y 120.5 down to 8.5. Later calls only reset the existing rows,
    /// so text from a previous card is cleared before new data goes in.
    /// </summary>
    private void InitStatusList()
    {
        float num = 120.5f;
        if (statusList == null)
        {
            statusList = new List<StatusParameterColumn>();
            for (int i = 0; i < 8; i++)
            {
                GameObject gameObject = Object.Instantiate(statusColumnPrefab) as GameObject;
                gameObject.transform.parent = base.gameObject.transform;
                gameObject.transform.localPosition = new Vector3(0f, num, -0.2f);
                StatusParameterColumn component = gameObject.GetComponent<StatusParameterColumn>();
                statusList.Add(component);
                num -= 16f;
            }
        }
        for (int j = 0; j < 8; j++)
        {
            statusList[j].Reset();
        }
    }

    /// <summary>
    /// Each call destroys the previous skill rows and makes four new ones, from y -19 stepping 16
    /// down. Slots beyond the end of either list read as null through ElementAtOrDefault.
    /// </summary>
    private void SetSkillList(List<Skill> beforeSkills, List<Skill> afterSkills)
    {
        float num = -19f;
        if (skillList != null)
        {
            foreach (GameObject skill in skillList)
            {
                Object.Destroy(skill);
            }
        }
        skillList = new List<GameObject>();
        for (int i = 0; i < 4; i++)
        {
            Skill skill = beforeSkills.ElementAtOrDefault(i);
            Skill skill2 = afterSkills.ElementAtOrDefault(i);
            // The same skill id in both lists gets a detail row with the experience gained.
            // Anything else, including a slot empty on either side, gets a change row, which
            // resets itself when either skill is missing.
            GameObject gameObject = skill != null && skill2 != null && skill.SkillId == skill2.SkillId ? GenerateSkillDetailColumn(skill, skill2) : GenerateSkillChangeColumn(skill, skill2);
            gameObject.transform.parent = base.gameObject.transform;
            gameObject.transform.localPosition = new Vector3(0f, num, -0.2f);
            skillList.Add(gameObject);
            num -= 16f;
        }
    }

    public void SetUnionDelegate(System.Action func)
    {
        unionFunc = func;
    }

    /// <summary>
    /// isUnionResult picks the button set: true shows only close, false shows union and back plus a
    /// confirmation message. SetUnionParams must run before the title is set, since it writes
    /// statusHeader.
    /// </summary>
    public void OpenWindow(CardCharacter beforeCard, CardCharacter card, bool isUnionResult)
    {
        Utility.SetActiveRecursively(base.gameObject, true);
        Utility.SetActiveRecursively(closeBtn.gameObject, isUnionResult);
        Utility.SetActiveRecursively(unionButton.gameObject, !isUnionResult);
        Utility.SetActiveRecursively(backButton.gameObject, !isUnionResult);
        CardCharacter afterCard = card;
        SetUnionParams(beforeCard, afterCard);
        background.Title = statusHeader;
        // The arousal confirmation text is chosen when the card number differs between the two
        // cards, and the message is prefixed with a color tag.
        message.Text = isUnionResult ? string.Empty : ("[#FF3C3C]" + (beforeCard.CardNumber != afterCard.CardNumber ? TermDefinition.Instance.UnionCalcConfirmArousal : TermDefinition.Instance.UnionCalcConfirm));
        InitStatusList();
        for (int i = 0; i < statusDetail.Count; i++)
        {
            UnionColumnValue unionColumnValue = statusDetail[i];
            statusList[i].SetData(unionColumnValue.name, unionColumnValue.before, unionColumnValue.after, unionColumnValue.isBeforeMax, unionColumnValue.isAfterMax, unionColumnValue.isParamUp);
        }
        SetSkillList(beforeCard.Skill, afterCard.Skill);
    }

    private void OnClose(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            Utility.SetActiveRecursively(base.gameObject, false);
        }
    }

    /// <summary>
    /// Hides the window before running unionFunc; a tap with no delegate set does nothing.
    /// </summary>
    private void OnUnionButton(ref POINTER_INFO ptr)
    {
        if (unionFunc != null && ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            Utility.SetActiveRecursively(base.gameObject, false);
            unionFunc();
        }
    }

    private void SetUnionParams(CardCharacter beforeCard, CardCharacter afterCard)
    {
        // Pairs each card with its master so the constructors can read both card values and master
        // settings.
        CardMasterPair beforeCard2 = new CardMasterPair(beforeCard, GameModel.Current.Master.GetCardMaster(beforeCard));
        CardMasterPair afterCard2 = new CardMasterPair(afterCard, GameModel.Current.Master.GetCardMaster(afterCard));
        statusDetail.Clear();
        // Combat power uses the int constructor with each card's base value and its combat power
        // limit; the other stat rows read base status by parameter.
        statusDetail.Add(new UnionColumnValue(afterCard2.Card.CombatPowerName, beforeCard.BaseCombatPower, afterCard2.Card.BaseCombatPower, beforeCard2.Card.GetLimitCombatPower(), afterCard2.Card.GetLimitCombatPower()));
        statusDetail.Add(new UnionColumnValue(afterCard2.Card.MaxHpName, beforeCard2, afterCard2, CardCharacterMaster.CardParameter.MAX_HP));
        statusDetail.Add(new UnionColumnValue(afterCard2.Card.MaxMpName, beforeCard2, afterCard2, CardCharacterMaster.CardParameter.MAX_MP));
        statusDetail.Add(new UnionColumnValue(afterCard2.Card.AttackName, beforeCard2, afterCard2, CardCharacterMaster.CardParameter.ATTACK));
        statusDetail.Add(new UnionColumnValue(afterCard2.Card.SpeedName, beforeCard2, afterCard2, CardCharacterMaster.CardParameter.SPEED));
        statusDetail.Add(new UnionColumnValue(afterCard2.Card.MoveName, beforeCard2, afterCard2, CardCharacterMaster.CardParameter.MOVE));
        statusDetail.Add(new UnionColumnValue(afterCard2.Card.DestroyName, beforeCard2, afterCard2, CardCharacterMaster.CardParameter.DESTROY));
        statusDetail.Add(new UnionColumnValue(afterCard2.Card.LimitBreakName, beforeCard2, afterCard2));
        statusHeader = string.Format(TermDefinition.Instance.UnionLevelUpCardStatusMessage, afterCard2.Master.CharacterName);
    }

    private GameObject GenerateSkillDetailColumn(Skill before, Skill after)
    {
        GameObject obj = Object.Instantiate(skillDetailColumnPrefab) as GameObject;
        SkillDetailColumn component = obj.GetComponent<SkillDetailColumn>();
        if (before == null || after == null)
        {
            component.Reset();
        }
        else
        {
            // Gained experience is clamped to zero, e.g. 120 before and 80 after shows 0 rather
            // than -40.
            int num = after.SkillExp - before.SkillExp;
            if (num < 0)
            {
                num = 0;
            }
            component.SetData(before.GetSkillMaster().SkillName, num, before.SkillLevel, after.SkillLevel);
        }
        return obj;
    }

    private GameObject GenerateSkillChangeColumn(Skill before, Skill after)
    {
        GameObject obj = Object.Instantiate(skillChangeColumnPrefab) as GameObject;
        SkillChangeColumn component = obj.GetComponent<SkillChangeColumn>();
        if (before == null || after == null)
        {
            component.Reset();
        }
        else
        {
            // Both names come from each skill's own master, since the ids differ on this path.
            component.SetData(before.GetSkillMaster().SkillName, after.GetSkillMaster().SkillName, before.SkillLevel, after.SkillLevel);
        }
        return obj;
    }
}
