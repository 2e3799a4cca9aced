/*
 * Displays one cost and success-rate pair: Start sets the three fixed captions from
 * TermDefinition, and SetData writes the two values exactly as given.
 */
using UnityEngine;

public class SkillUnionCPSelectColumn : MonoBehaviour
{
    [SerializeField]
    private SpriteText cpAmountLabel;

    [SerializeField]
    private SpriteText cpAmountNum;

    [SerializeField]
    private SpriteText successRateLabel;

    [SerializeField]
    private SpriteText successRateNum;

    [SerializeField]
    private SpriteText purchaseButtonLabel;

    private void Start()
    {
        successRateLabel.Text = TermDefinition.Instance.SkillUnionSuccessRate;
        cpAmountLabel.Text = TermDefinition.Instance.NecessaryCP;
        purchaseButtonLabel.Text = TermDefinition.Instance.UnionPointSelectionPayment;
    }

    /// <summary>
    /// Takes ready-made text with no formatting, e.g. "400" and "90%" from SkillUnionCPSelectPanel.
    /// </summary>
    public void SetData(string cpAmountNumText, string successRateNumText)
    {
        cpAmountNum.Text = cpAmountNumText;
        successRateNum.Text = successRateNumText;
    }
}
