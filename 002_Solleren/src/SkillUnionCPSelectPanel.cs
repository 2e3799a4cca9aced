/*
 * Builds a panel of four cost and success-rate rows and closes it through its panel manager. Start
 * sets the title and back label, then instantiates one SkillUnionCPSelectColumn per cost under
 * this object, stacked downward. A tap on the close button dismisses the panel.
 */
using UnityEngine;

public class SkillUnionCPSelectPanel : MonoBehaviour
{
    [SerializeField]
    private UIButton closeButton;

    [SerializeField]
    private UIPanelManager panelManager;

    [SerializeField]
    private Prefab cpSelectColumnPrefab;

    [SerializeField]
    private SpriteText panelTitleLabel;

    [SerializeField]
    private SpriteText backButtonLabel;

    private static readonly Vector3 cpSelectColumnDefaultPosition = new Vector3(-15f, 0f, -0.1f);

    private const float cpSelectColumnPositionY = -51f;

    private void Start()
    {
        closeButton.SetInputDelegate(OnClose);

        panelTitleLabel.Text = TermDefinition.Instance.SkillAddUnionConfirm;
        backButtonLabel.Text = TermDefinition.Instance.Back;

        // Both arrays are read by the same index, so they must stay the same length; entry i pairs
        // cost i with rate i, e.g. "300" with "60%".
        string[] arrayConsumptions = new string[] { "400", "300", "200", "100" };
        string[] arraySuccessRate = new string[] { "90%", "60%", "45%", "30%" };

        for (int i = 0; i < arrayConsumptions.Length; i++)
        {
            SkillUnionCPSelectColumn skillUnionCPSelectColumn = Utility.InstantiateGetComponent<SkillUnionCPSelectColumn>(base.gameObject, cpSelectColumnPrefab.gameObject);
            // Rows keep the default x and z and step 51 units down: y is 0, -51, -102 and -153 for
            // i from 0 to 3.
            Vector3 localPosition = VecUtility.SetY(cpSelectColumnDefaultPosition, cpSelectColumnPositionY * (float)i);
            skillUnionCPSelectColumn.transform.localPosition = localPosition;
            skillUnionCPSelectColumn.SetData(arrayConsumptions[i], arraySuccessRate[i]);
        }
    }

    private void OnClose(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            panelManager.Dismiss();
        }
    }
}
