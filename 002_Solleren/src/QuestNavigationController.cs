/*
 * Shows a paged quest navigation overlay with one panel per texture from an asset and an
 * explanation line per page, and ends by returning to the quest page or changing scene.
 * StartQuestNavi loads the text table and the textures asynchronously, rebuilds the panels and
 * suspends tasks, and Update then re-evaluates the button states every frame. Button delegates are
 * wired in Start. Close tears the panels down before each rebuild and before leaving. The loading
 * indicator stays up for the whole load.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using UnityEngine;

public class QuestNavigationController : MonoBehaviour
{
	#region serialize members
	[SerializeField]
	private CommonPanelBackground background;
	[SerializeField]
	private UIButton panelPrevButton;
	[SerializeField]
	private UIButton panelNextButton;
	[SerializeField]
	private UIButton changeSceneButton;
	[SerializeField]
	private SpriteText explanation;
	[SerializeField]
	private UIPanelManager panelManager;
    [SerializeField]
    private GameObject questNavigationPanelPrefab;
	#endregion

	#region private members
    /// <summary>
    /// Explanation lines for the current asset, indexed like the panels; null when the table has no
    /// entry for the asset, or after Close.
    /// </summary>
    private List<string> _explanationTextList;
    private Footer footer;
    /// <summary>
    /// Scene to change to after the last page; null or empty means the quest web page is reopened
    /// instead.
    /// </summary>
    private string _nextSceneName;
	#endregion

	#region public members
	public void StartQuestNavi(string assetName, string nextSceneName)
	{
        // Without an asset name nothing is loaded, the indicator never starts, and the previous
        // next-scene name is kept.
        if (string.IsNullOrEmpty(assetName))
        {
            return;
        }
        _nextSceneName = nextSceneName;
		GameModel.Current.IndicatorController.BeginIndicator();
		GameModel.Current.User.getQuestNaviTextTableAsync().OnComplete(x =>
		{
			GameModel.Current.AssetLoader.GetQuestNavigateShow(assetName,
			textures =>
			{
                // Old panels are cleared first so repeated calls do not stack pages; Close also
                // nulls the text list, so an asset missing from the table shows the fallback text.
                Close();
                if (x.Result.ContainsKey(assetName))
				{
					_explanationTextList = x.Result[assetName];
				}

                Utility.SetActiveRecursively(gameObject, true);

                // Panels get consecutive indices in texture order, e.g. three textures give 0, 1
                // and 2, which GetExplanationText uses as list positions.
                int index = 0;
                foreach (Texture2D texture in textures)
                {
                    GameObject clone = (GameObject)Instantiate(questNavigationPanelPrefab);
                    clone.transform.parent = panelManager.transform;
                    panelManager.AddChild(clone.gameObject);
                    clone.GetComponent<UIPanel>().index = index;
                    SimpleSprite spriteView = clone.GetComponent<SimpleSprite>();
                    Material mat = new Material(Shader.Find("Mobile/Unlit (Supports Lightmap)"));
                    spriteView.SetMaterial(mat);
                    spriteView.SetTexture(texture);
                    spriteView.SetUVs(new Rect(0f, 0f, 1f, 1f));
                    index++;
                }
                panelManager.BringInImmediate(0);
                if (panelManager.CurrentPanel != null)
                {
                    explanation.Text = GetExplanationText(panelManager.CurrentPanel.index);
                }
				GameModel.Current.IndicatorController.EndIndicator();
                GameModel.Current.WebViewController.Close();
                // The web view closes and tasks suspend only once the panels are ready; OnClose
                // later resumes tasks.
                GameModel.Current.SuspendTasks();
			});
		});
	}
    #endregion

	#region private members
    private void Close()
    {
		Utility.SetActiveRecursively(gameObject, false);
		for (int i = 0; i < panelManager.transform.childCount; i++)
		{
            Transform tran = panelManager.transform.GetChild(i);
            panelManager.RemoveChild(tran.gameObject);
            Destroy(tran.gameObject);
		}
        _explanationTextList = null;
    }

    private void OpenQuestPage()
    {
		string tss_id = GameModel.Current.User.TssID;
		GameModel.Current.WebViewController.Close();
		string url = GameModel.Current.HtmlBaseURL + "/quest/index.php?TSSID=" + tss_id;
		GameModel.Current.WebViewController.Open(url);
	}

    private void MoveNavigationScene()
    {
        if (!string.IsNullOrEmpty(_nextSceneName))
        {
            GameModel.Current.SceneChanger.Change(_nextSceneName);
        }
    }

    /// <summary>
    /// Any failure reading the list, such as a null list or an index past its end, falls back to
    /// the not-found term. Literal backslash-n pairs then become real newlines.
    /// </summary>
    private string GetExplanationText(int index)
    {
        string text = string.Empty;
        try
        {
            text = "[#24162A]" + _explanationTextList[index];
        }
        catch
        {
            text = "[#24162A]" + TermDefinition.Instance.Not_Exist_ResourceInfo;
        }
        text = text.Replace("\\n", "\n");

        return text;
    }

    private void OnPanelPrevButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            panelManager.MoveBack();
            explanation.Text = GetExplanationText(panelManager.CurrentPanel.index);
        }
    }

    private void OnPanelNextButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            UIPanel[] array = panelManager.GetComponentsInChildren<UIPanel>();
            // The last panel is the one whose index equals the count of child UIPanel components
            // minus one; tapping Next there closes the overlay and leaves.
            if (array.Length - 1 == panelManager.CurrentPanel.index)
            {
                Close();
                if (string.IsNullOrEmpty(_nextSceneName))
                {
                    OpenQuestPage();
                }
                else
                {
                    MoveNavigationScene();
                }
            }
            else
            {
                panelManager.BringIn(panelManager.CurrentPanel.index + 1);
                explanation.Text = GetExplanationText(panelManager.CurrentPanel.index);
            }
        }
    }

    /// <summary>
    /// Runs every frame from Update. Prev is enabled only past the first panel, and on the last
    /// panel Next is disabled and the change-scene button is shown.
    /// </summary>
    private void CheckBtnEnable()
    {
        if (null == panelManager.CurrentPanel)
        {
            return;
        }

        if (panelManager.CurrentPanel.index == 0)
        {
            if (panelPrevButton.controlIsEnabled == true)
            {
                panelPrevButton.controlIsEnabled = false;
            }
        }
        else
        {
            if (panelPrevButton.controlIsEnabled == false)
            {
                panelPrevButton.controlIsEnabled = true;
            }
        }

        UIPanel[] array = panelManager.GetComponentsInChildren<UIPanel>();
        if (array.Length - 1 == panelManager.CurrentPanel.index)
        {
            panelNextButton.controlIsEnabled = false;
            changeSceneButton.Hide(false);
            string title = string.Empty;
            // The button reads GoTo with the scene title when the next scene has a title entry;
            // otherwise it reads Close and reopens the quest page through OnClose.
            if (!string.IsNullOrEmpty(_nextSceneName))
            {
                if (Constants.SceneTitleTable.ContainsKey(_nextSceneName))
                {
                    title = Constants.SceneTitleTable[_nextSceneName].Title;
                }
            }
            if (string.IsNullOrEmpty(title))
            {
                changeSceneButton.Text = TermDefinition.Instance.Close;
                changeSceneButton.SetInputDelegate(OnClose);
            }
            else
            {
                changeSceneButton.Text = string.Format(TermDefinition.Instance.GoTo, title);
                changeSceneButton.SetInputDelegate(OnChangeSceneButton);
            }
        }
        else
        {
            panelNextButton.controlIsEnabled = true;
            changeSceneButton.Hide(true);
        }
    }

    private void OnChangeSceneButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            Close();
            MoveNavigationScene();
        }
    }

    /// <summary>
    /// Shared by the background close button and the last-page Close button; it resumes the tasks
    /// that were suspended when the overlay opened.
    /// </summary>
    private void OnClose(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            Close();
            OpenQuestPage();
            GameModel.Current.ResumeTasks();
        }
    }
	#endregion

	#region MonoBehaviour members
    void Start()
    {
        background.CloseButton.SetInputDelegate(OnClose);
        panelPrevButton.SetInputDelegate(OnPanelPrevButton);
        panelNextButton.SetInputDelegate(OnPanelNextButton);
    }

	void Update ()
	{
	    CheckBtnEnable();
	}
    #endregion
}
