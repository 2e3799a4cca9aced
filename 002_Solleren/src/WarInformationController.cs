/*
 * Runs the war information scene. On Start it wires the strife, exit and help buttons, subscribes
 * to the war model's finish event, then requests war info. Only if that request succeeds does it
 * build the views, fade in and possibly show the result panel and the play guide. A one-second
 * coroutine then watches the war state against the clock. Once preparation ends or the war starts,
 * it shows a dialog and stops; the preparation dialog's close handler advances the state and
 * restarts it. The footer view calls back into ChangeSceneToWarMap and OpenWarResultPanel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Solleren.IteratorTasks;
using Solleren.TSS;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class WarInformationController : EventDrivenBehavior
{
    [SerializeField]
    private WarInformationView warInformationView;
    [SerializeField]
    private WarPlayGuideView warPlayGuideView;
    [SerializeField]
    private UIButton helpButton;
    [SerializeField]
    private CommonUIButton strifeButton;
    [SerializeField]
    private CommonUIButton exitButton;
    [SerializeField]
    private GameObject warResultPanelPrefab;
    /// <summary>
    /// Created lazily by OpenWarResultPanel and reused afterwards, so at most one panel exists per
    /// controller.
    /// </summary>
    private WarResultPanelController warResultPanel;

    private const string IsFirstWarPlayGuideKey = "IsFirstWarPlayGuide";

    /// <summary>
    /// Stored in PlayerPrefs as 1 or 0 and saved on every write, so the first-time flag persists
    /// across sessions.
    /// </summary>
    private bool IsFirstWarPlayGuide
    {
        get
        {
            // A missing key is seeded as true through the setter. The first read on a device
            // therefore returns true, and later reads return whatever was last stored.
            if (!PlayerPrefs.HasKey(IsFirstWarPlayGuideKey))
            {
                IsFirstWarPlayGuide = true;        
            }

            return PlayerPrefs.GetInt(IsFirstWarPlayGuideKey) == 1 ? true : false;
        }
        set
        {
            PlayerPrefs.SetInt(IsFirstWarPlayGuideKey, value ? 1 : 0);
            PlayerPrefs.Save();
        }
    }
    
    private void Start()
    {
        Initialize();
    }

    public void Initialize()
    {
        GameModel.Current.War.IsStrife = false;

        strifeButton.SetInputDelegate(OnStrifeButton);
        strifeButton.Text = string.Format(TermDefinition.Instance.GoTo, TermDefinition.Instance.Title_Strife);
        exitButton.SetInputDelegate(OnExitButton);
        exitButton.Text = string.Format(TermDefinition.Instance.BackTo, TermDefinition.Instance.City);
        helpButton.SetInputDelegate(OnHelpButton);

        GameModel.Current.SceneChanger.AdjustScreen();

        // The matching unsubscribe is registered with AddDisposable right after this, so the
        // subscription is undone with this behaviour's other disposables.
        GameModel.Current.War.OnWarFinished += OnWarFinish;
        AddDisposable(GameModel.Current.War, war => { war.OnWarFinished -= OnWarFinish; });
        GameModel.Current.War.ClearChatMessage();

        // Everything below waits for the reply. If the request fails, nothing inside runs, so the
        // views are not set up and FadeIn is not called.
        GameModel.Current.War.GetWarInfo().OnComplete(
            task =>
            {
                if (task.Error == null)
                {
                    // Stopping first keeps a single poller if Initialize runs again while an
                    // earlier CheckWarInfo is still looping.
                    StopAllCoroutines();
                    StartCoroutine(CheckWarInfo());
                    
                    var result = GameModel.Current.War.WarResult;
                    // The result panel opens by itself only when a result exists and its
                    // ExsistOpenFlag is false.
                    if (result != null && result.ExsistOpenFlag == false)
                    {
                        OpenWarResultPanel();
                    }

                    // Strife button visibility comes from the reply, not from the war state.
                    Utility.SetActiveSelf(strifeButton.gameObject, task.Result.IsVisibleStrifeButton);
                    warInformationView.Initialize(this);
                    warInformationView.SetParams();

                    GameModel.Current.SceneChanger.FadeIn();
                    
                    OpenWarPlayGuide();
                }
            });
    }

    /// <summary>
    /// Polls once a second. BeforeMatch and any state not listed just wait. WarPreparation and
    /// WarBeforeTheStart check the clock and end the loop once their dialog is shown, so each
    /// dialog appears once per running poller. Only the preparation dialog's close handler restarts
    /// polling.
    /// </summary>
    private IEnumerator CheckWarInfo()
    {
        while(true)
        {
            switch (GameModel.Current.War.WarState)
            {
                case (WarModel.WarStates.BeforeMatch):
                    break;
                case (WarModel.WarStates.WarPreparation):
                    if(OpenWarPreparationEndDialog())
                    {
                        yield break;
                    }
                    break;
                case (WarModel.WarStates.WarBeforeTheStart):
                    if(OpenWarStartDialog())
                    {
                        yield break;
                    }
                    break;
            }

            yield return new WaitForSeconds(1f);
        }
    }

    public void OpenWarResultPanel()
    {
        if (warResultPanel == null)
        {
            // Instantiated under this object and placed at z -400 in world space. Initialize runs
            // only on creation, while Show runs on every call.
            warResultPanel = Utility.InstantiateGetComponent<WarResultPanelController>(gameObject, warResultPanelPrefab);
            warResultPanel.transform.position = new Vector3(0f, 0f, -400f);
            warResultPanel.Initialize();
        }

        warResultPanel.Show();
    }
    
    public bool OpenWarStartDialog()
    {
        // DateTime.Parse throws on a null or unparseable string, so WarStartTime must be set and
        // readable whenever the state is WarBeforeTheStart.
        System.DateTime startTime = System.DateTime.Parse(GameModel.Current.War.WarStartTime);
        
        // Compared with GameModel.Current.Now, not the device clock. A start time equal to Now
        // already counts as started.
        if (startTime <= GameModel.Current.Now)
        {
            GameModel.Current.ShowDialog(TermDefinition.Instance.WarStart
                                        ,new CommonDialogWindow.ButtonStruct(string.Format(TermDefinition.Instance.GoTo, 
                                                                             TermDefinition.Instance.WarMap),
                                                                             t =>
                                                                             {
                                                                                 GameModel.Current.War.GetWarInfo(); 
                                                                                 ChangeSceneToWarMap();
                                                                                 GameModel.Current.CloseDialog();
                                                                             }));

            return true;
        }

        return false;
    }
    
    public bool OpenWarPreparationEndDialog()
    {
        // Same parsing rule as the start dialog, but here both the preparation end and the start
        // time must parse.
        System.DateTime preparationEndTime = System.DateTime.Parse(GameModel.Current.War.WarPreparationEndTime);

        if (preparationEndTime <= GameModel.Current.Now) {
            System.DateTime startTime = System.DateTime.Parse(GameModel.Current.War.WarStartTime);

            // The dialog shows the Minutes component of the gap between preparation end and start.
            // For example, an end at 20:00 and a start at 20:30 give 30.
            System.TimeSpan span = startTime - preparationEndTime;
            GameModel.Current.ShowDialog(string.Format(TermDefinition.Instance.WarPreparationEnd, span.Minutes),
                                        new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close,
                                                                            t =>
                                                                            {
                                                                                GameModel.Current.CloseDialog();
                                                
                                                                                // The state moves to WarBeforeTheStart only when the
                                                                                // player closes the dialog. Until then the poller
                                                                                // stays stopped; it restarts here so the start
                                                                                // dialog can appear.
                                                                                GameModel.Current.War.WarState = WarModel.WarStates.WarBeforeTheStart;
                                                                                StartCoroutine(CheckWarInfo());
                                                                            }));

            return true;
        }

        return false;
    }

    public void OpenWarPlayGuide()
    {
        // The flag is cleared before opening, so the guide opens automatically only once. Later
        // viewings go through the help button.
        if(IsFirstWarPlayGuide == true)
        {
            IsFirstWarPlayGuide = false;
            warPlayGuideView.Open();
        }
    }
    
    public void ChangeSceneToWarMap()
    {
        GameModel.Current.IndicatorController.BeginIndicator();
        // The busy indicator covers the sync call and is ended whether or not the call failed. On
        // failure the scene does not change.
        GameModel.Current.WarSynchronize().OnComplete(
            t =>
            { 
                GameModel.Current.IndicatorController.EndIndicator();
            
                if (t.Error == null)
                {
                    WarMapModel warMapModel = GameModel.Current.War.MapModel;
                    IVillage ownVillgae = GameModel.Current.War.MapModel.Village.CurrentVillage;
                    // The player's own village coordinates are stored as the current tile before
                    // the WarMap scene loads.
                    warMapModel.CurrentTilePoint = new Point(ownVillgae.VillageX, ownVillgae.VillageY);
                    GameModel.Current.SceneChanger.Change("WarMap");
                }
            });
    }
    
    private void OnStrifeButton(ref POINTER_INFO ptr)
    {
        if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.SceneChanger.ChangeSceneAfterPop("StrifeInformation");
        }
    }

    private void OnExitButton(ref POINTER_INFO ptr)
    {        
        if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.SceneChanger.Change("City");
        }
    }
    
    private void OnHelpButton(ref POINTER_INFO ptr)
    {        
        if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            warPlayGuideView.Open();
        }
    }

    private void OnWarFinish()
    {        
        // Its only button reloads the current scene through the scene changer instead of just
        // closing the dialog.
        GameModel.Current.ShowDialog(TermDefinition.Instance.WarFinish,
                                    new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close,
                                                                        s => { GameModel.Current.SceneChanger.Reload(); }));
    }
}
