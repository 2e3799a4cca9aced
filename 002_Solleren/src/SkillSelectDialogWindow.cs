/*
 * Lists up to three skills to choose from, each as an instantiated column whose SkillSelectColumn
 * receives the skill's callback, text, level-1 detail and message. Start sets the title, the
 * message and both close buttons. SetDialogData rebuilds the rows from the given list. Tapping
 * either close button destroys the rows and dismisses the panel manager.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using System;
using System.Collections.Generic;
using UnityEngine;

public class SkillSelectDialogWindow : MonoBehaviour
{
    private const int maxAddableSkillCount = 3;
    [SerializeField]
	private CommonPanelBackground background;
    [SerializeField]
	private GameObject skillColumnPrefab;
    [SerializeField]
    private UIButton closeButton;
    [SerializeField]
	private UIPanelManager panelManager;
    [SerializeField]
	private SpriteText message;

    private List<GameObject> skillViewList = new List<GameObject>();

    /// <summary>
    /// Data for one skill row: func is handed to the column, and skillMst supplies the detail text.
    /// </summary>
    public class ButtonStruct
    {
        public string text;

        public string message;

        public Action func;

        public Solleren.TSS.RPC.SkillMaster skillMst;

        public ButtonStruct(string text, Action func, Solleren.TSS.RPC.SkillMaster skillMst, string message)
        {
            this.text = text;
            this.func = func;
            this.message = message;
            this.skillMst = skillMst;
        }
    }

    private void Start()
    {
        background.CloseButton.SetInputDelegate(OnCloseButton);
        background.Title = TermDefinition.Instance.SkillAddUnion;
        this.closeButton.SetInputDelegate(new EZInputDelegate(this.OnCloseButton));
        this.closeButton.Text = TermDefinition.Instance.Close;
        this.message.Text = Solleren.TSS.Constant.Constants.DefaultFontColor + TermDefinition.Instance.UnionSelectTheSkillMessage;
    }

    /// <summary>
    /// Old rows are destroyed and the list replaced before building, and rows past the third are
    /// ignored. The y position starts at 71.5 and drops 60 per row, giving 71.5, 11.5 and -48.5.
    /// </summary>
    private void CreateSkillPrefab(ButtonStruct[] skillList)
    {
        float rowY = 71.5f;
        DestroySkillPrefab();
        this.skillViewList = new List<GameObject>();
        int rowCount = Math.Min(skillList.Length, 3);
        Utility.SetActiveSelf(base.gameObject, true);
        for (int i = 0; i < rowCount; i++)
        {
            GameObject gameObject = UnityEngine.Object.Instantiate(this.skillColumnPrefab) as GameObject;
            gameObject.transform.parent = base.gameObject.transform;
            gameObject.transform.localPosition = new Vector3(0f, rowY, -0.1f);
            this.skillViewList.Add(gameObject);
            string skillDetailText = skillList[i].skillMst.GetSkillDetailText(1);
            SkillSelectColumn component = this.skillViewList[i].GetComponent<SkillSelectColumn>();
            component.SetData(skillList[i].func, skillList[i].text, skillDetailText, skillList[i].message);
            rowY -= 60f;
        }
    }

    /// <summary>
    /// Destroys the row objects but leaves them in the list; CreateSkillPrefab replaces the list
    /// afterwards.
    /// </summary>
    private void DestroySkillPrefab()
    {
        if (this.skillViewList != null)
        {
            foreach (GameObject current in this.skillViewList)
            {
                UnityEngine.Object.Destroy(current);
            }
        }
    }

    private void OnCloseButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }
        this.DestroySkillPrefab();
        this.panelManager.Dismiss();
    }

    public void SetDialogData(string confirmationText, ButtonStruct[] skillList, ButtonStruct back)
    {
        this.CreateSkillPrefab(skillList);
    }

    /// <summary>
    /// Reads the ButtonStruct stored in the tapped button's data and runs its func.
    /// </summary>
    private void OnInput(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }
        this.ExecFunc((ButtonStruct)ptr.targetObj.gameObject.GetComponent<UIButton>().data);
    }

    private void ExecFunc(ButtonStruct buttonStruct)
    {
        buttonStruct.func();
    }
}
