/*
 * Plays back queued duel reports one at a time. ShowReport dequeues a report and builds a list of
 * steps: battle or chain duel screen, rank change, league result, league standings, goddess
 * message. A self-referencing caller runs them in order, and each panel, dialog or skip path
 * advances by calling CheckNextReport, which runs _nextAction. When the list is used up,
 * ShowReport recurses for the next report, and the finish callback runs once the queue is empty.
 * On a battle screen, taps drive the HP animation, chain battles and the win or lose panel, while
 * _isSkipReport makes later screens finish without animation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Solleren.TSS.Master;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;

public class DuelReportPanelView : MonoBehaviour
{
    private const string WinLosePanelPrefabPath = "Duel/Prefabs/WinLosePanel";
    private const string DuelRankUpDownPanelPrefabPath = "Duel/Prefabs/DuelRankUpDownPanel";

    [SerializeField]
    private UIButton panelCloseButton;

    [SerializeField]
    private UIButton screenTapButton;

    [SerializeField]
    private SpriteText duelTitleText;

    [SerializeField]
    private DuelUserView duelOwnUserView;

    [SerializeField]
    private DuelUserView duelOpponentUserView;

    [SerializeField]
    private Animation versusAnimation;

    [SerializeField]
    private Animation FlashEffectAnimation;

    [SerializeField]
    private Animation rankBattleCutInAnimation;

    [SerializeField]
    private SimpleSprite rankBattleCutInIcon;

    [SerializeField]
    private SimpleSprite rankBattleCutInBg;

    [SerializeField]
    private ChainDuelEffectWinOrLoseView winOrLoseSprite;

    [SerializeField]
    private ChainDuelStartEffectView chainDuelStartEffect;

    [SerializeField]
    private SimpleSprite background;

    [SerializeField]
    private Material duelBgMaterial;

    [SerializeField]
    private Material leagueDuelBgMaterial;

    private UIPanel reportPanel;
    /// <summary>
    /// Set by closing everything or by the league result panel's close. Once true, battle screens
    /// jump to their final HP state and advance at once, and later league and chain steps are
    /// passed over.
    /// </summary>
    private bool _isSkipReport = false;

    /// <summary>
    /// 現在のレポート。
    /// </summary>
    private DuelReport _currentReport;
    
    /// <summary>
    /// Kept across recursive ShowReport calls and invoked only when the queue yields no report.
    /// </summary>
    private System.Action _reportFinishFunc;
    /// <summary>
    /// Holds the caller of the running step list, and CheckNextReport calls it to advance. Null
    /// means the list is finished and the next report should be fetched.
    /// </summary>
    private System.Action _nextAction;
    /// <summary>
    /// Non-null only while a chain duel is on screen, which is what IsChainDuel tests; _ShowPanel
    /// clears it. It holds the battles not yet shown.
    /// </summary>
    private System.Collections.Generic.Queue<ChainDuelBattle> chainDuelBattles;
    private ChainDuelBattle _currentChainDuelBattle;
    /// <summary>
    /// Streak of victories up to and including the current chain battle, reset to 0 on a loss.
    /// </summary>
    private int chainDuelConsecutiveWinCount;

    /// <summary>
    /// 勝敗表示レポート
    /// </summary>
    private WinLosePanelView _winLosePanelView;

    /// <summary>
    /// ランクアップダウンレポート
    /// </summary>
    private DuelRankUpDownPanelView _duelRankUpDownPanelView;

    /// <summary>
    /// リーグ戦結果レポート
    /// </summary>
    private LeagueDuelResultView _matchReportPanelView;

    /// <summary>
    /// リーグ戦最終結果レポート
    /// </summary>
    private LeagueDuelFinalResultView _leagueReportPanelView;

    /// <summary>
    /// With IsHpAnimationEnd these form the battle screen's state: neither set before the
    /// animation, only this one while it runs, only the end flag once it has finished.
    /// </summary>
    private bool IsHpAnimation = false;

    private bool IsHpAnimationEnd = false;

    /// <summary>
    /// Interpolation value from 0 to 1 that is passed to both user views.
    /// </summary>
    private float hpDelta = 0f;

    private static readonly Rect rankUpBattleCutInBgUVs = new Rect(0.6542969f, 0.25195312f, 0.015625f, 0.34765625f);
    private static readonly Rect rankDownBattleCutInBgUVs = new Rect(0.6269531f, 0.25195312f, 0.015625f, 0.34765625f);

    private bool IsChainDuel { get { return chainDuelBattles != null;} }

    void Awake()
    {
        screenTapButton.SetInputDelegate(this.OnScreenTapButton);
        this.panelCloseButton.SetInputDelegate(this.OnCloseButton);
    }

    public void ShowReport(System.Action func)
    {
        _reportFinishFunc = func;

        reportPanel = GetComponent<UIPanel>();
        
        // Each step receives the advance callback. Most ignore it and advance later through a
        // panel's OnNextClick or the dialog; only the league result step calls it directly, when
        // skipping.
        List<System.Action<System.Action>> todoList = new List<System.Action<System.Action>> { };

        // A null report means nothing is left, which ends the whole sequence.
        DuelReport report = GameModel.Current.Duel.DequeueReport();
        _currentReport = report;

        if (report == null)
        {
            if (_reportFinishFunc != null)
            {
                _reportFinishFunc();
            }

            reportPanel.Dismiss();
            return;
        }

        // 連鎖決闘をチェック
        if (report.chainDuelReport != null)
        {
            todoList.Add((u) => { _ShowChainDuel(report.chainDuelReport); });
        }
        else
        {
            todoList.Add((u) => { _ShowPanel(report); });
        }
        
        // The rank change panel is queued only when the report carries an up or down flag.
        if (report.IsRankUpOrDown != null)
        {
            todoList.Add((u) =>
                {
                    this.duelRankUpDownPanelView.SetData(report);
                });
        }

        if (report.LeagueDuelReport != null)
        {
            todoList.Add((nextAction) =>
                {
                    if (!_isSkipReport)
                    {
                        // The second argument is true when no goddess message follows.
                        this.matchReportPanelView.SetData(report, string.IsNullOrEmpty(report.GoddessMessage));
                    }
                    else
                    {
                        nextAction();
                    }
                });

            // The final standings step is added only when the results list is present and
            // non-empty.
            if (report.LeagueDuelReport.LeagueResults != null && report.LeagueDuelReport.LeagueResults.Count > 0)
            {
                todoList.Add((u) =>
                    {
                        // _isSkipReport is read when the step runs, so a close tapped on the
                        // earlier league result panel is seen here.
                        this.leagueReportPanelView.SetData(report, report.LeagueDuelReport.LeagueReward, _isSkipReport);
                    });
            }
        }

        //女神のメッセージ
        if (!string.IsNullOrEmpty(report.GoddessMessage))
        {
            todoList.Add((u) => { GoddessMessageSetData(report); });
        }

        // caller runs one step per call, and setting _nextAction to itself first lets any later
        // CheckNextReport resume from the next item. Example with a battle and a rank change:
        // caller runs the battle step; the win or lose panel's next tap calls CheckNextReport,
        // which runs caller for the rank change step; that panel's next tap runs caller a third
        // time, the list is empty, and the next report is fetched.
        var iter = todoList.GetEnumerator();
        System.Action caller = null;
        caller = () =>
        {
            if (iter.MoveNext())
            {
                var action = iter.Current;
                _nextAction = caller;
                action(caller);
            }
            else
            {
                // Clearing _nextAction first makes CheckNextReport fall through to ShowReport for
                // the next queued report.
                _nextAction = null;
                CheckNextReport();
                
                //全レポート表示完了したら、最後のレポートフラグを送信する
                if (_nextAction == null && report.IsLastReport)
                {
                    GameModel.Current.Duel.SendReadReportId();
                }
            }
        };

        caller();
    }

    /// <summary>
    /// 次のレポートに関する処理
    /// </summary>
    private void CheckNextReport()
    {
        // Advances the running step list if there is one, otherwise starts on the next report.
        if (_nextAction != null)
        {
            _nextAction();   
        }
        else
        {
            ShowReport(_reportFinishFunc);
        }
    }

    /// <summary>
    /// 連鎖決闘結果表示を表示する
    /// </summary>
    /// <param name="report"></param>
    private void _ShowChainDuel(ChainDuelReport report)
    {
        this.ResetHpAnimation();

        bool startBattle = false;

        // A new queue is built when none exists or the previous chain report's battles have all
        // been shown; later calls for the same report just take the next battle.
        if (chainDuelBattles == null || chainDuelBattles.Count <= 0)
        {
            chainDuelBattles = new System.Collections.Generic.Queue<ChainDuelBattle>(report.Battles);
            chainDuelConsecutiveWinCount = 0;
            startBattle = true;
        }
        _currentChainDuelBattle = chainDuelBattles.Dequeue();
        // Example for victory, victory, loss, victory: the count goes 1, 2, 0, 1.
        chainDuelConsecutiveWinCount = _currentChainDuelBattle.IsVictory ? chainDuelConsecutiveWinCount + 1 : 0;

        this.duelTitleText.Text = report.Title;
        this.background.SetMaterial(this.duelBgMaterial);
        this.background.SetColor(new Color(0f, 0f, 0f, 0.8f));
        this.screenTapButton.Text = TermDefinition.Instance.TapTheScreenToSkip;

        reportPanel.BringIn();

        this.duelOwnUserView.SetUserData(report.Own, _currentChainDuelBattle.Own, true);
        this.duelOpponentUserView.SetUserData(report.Opponent, _currentChainDuelBattle.Opponent, false);

        //最後に更新する場合は、アニメーションをせずに進める
        if (_isSkipReport)
        {
            EndHpAnimation();
            Utility.SetActiveRecursively(screenTapButton.gameObject, false);
            Utility.SetActiveRecursively(panelCloseButton.gameObject, false);
            CheckNextReport();

            //カードレイアウトを整える
            duelOwnUserView.DeckView.SetAnimationEndPosition();
            duelOpponentUserView.DeckView.SetAnimationEndPosition();
        }
        else
        {
            winOrLoseSprite.Hide(true);
            rankBattleCutInIcon.Hide(false);
            rankBattleCutInBg.Hide(false);

            // Only the first battle of a chain plays the start effect, with decks reset and the
            // tap button hidden until StartHpAnimation shows it again; later battles go straight
            // to the versus animation.
            if (startBattle)
            {
                HideVersusSprite();
                duelOwnUserView.DeckView.Reset();
                duelOpponentUserView.DeckView.Reset();
                Utility.SetActiveRecursively(screenTapButton.gameObject, false);
                chainDuelStartEffect.StartAnimation(PlayVersusAnimation);
            }
            else
            {
                PlayVersusAnimation();
            }
        }
    }

    /// <summary>
    /// 各レポート結果表示を表示する
    /// </summary>
    /// <param name="report"></param>
    private void _ShowPanel(DuelReport report)
    {
        ResetHpAnimation();

        // Clearing the queue makes IsChainDuel false, so taps and FinishBattle take the
        // single-battle path.
        chainDuelBattles = null;

        LeagueDuelReport leagueDuelReport = report.LeagueDuelReport;
        // League battles show the league title with the round number, and switch to the league
        // background with full UVs and a darker opaque tint.
        if (leagueDuelReport == null)
        {
            this.duelTitleText.Text = report.Title;
            this.background.SetMaterial(this.duelBgMaterial);
            this.background.SetColor(new Color(0f, 0f, 0f, 0.8f));
        }
        else
        {
            this.duelTitleText.Text = leagueDuelReport.LeagueTitle + "  " + string.Format(TermDefinition.Instance.DuelRoundFormat, leagueDuelReport.RoundNumber);

            this.background.SetMaterial(this.leagueDuelBgMaterial);
            this.background.SetColor(new Color(0.14f, 0.14f, 0.14f, 1f));
            this.background.SetUVs(new Rect(0, 0, 1.0f, 1.0f));
        }

        this.screenTapButton.Text = TermDefinition.Instance.TapTheScreenToSkip;

         // The goddess message is stored on the duel model when present; a later step shows the
         // dialog itself.
         if (report.GoddessMessage != null)
        {
            GameModel.Current.Duel.GoddessMessage = report.GoddessMessage;
        }

        reportPanel.BringIn();

        this.duelOwnUserView.SetUserData(report.Own, report, true);
        this.duelOpponentUserView.SetUserData(report.Opponent, report, false);
        winOrLoseSprite.Hide(true);
        chainDuelStartEffect.Hide(true);

        duelOwnUserView.DeckView.Reset();
        duelOpponentUserView.DeckView.Reset();

        //最後に更新する場合は、アニメーションをせずに進める
        if (_isSkipReport)
        {
            EndHpAnimation();
            Utility.SetActiveRecursively(screenTapButton.gameObject, false);
            Utility.SetActiveRecursively(panelCloseButton.gameObject, false);
            CheckNextReport();

            //カードレイアウトを整える
            duelOwnUserView.DeckView.SetAnimationEndPosition();
            duelOpponentUserView.DeckView.SetAnimationEndPosition();
        }
        else
        {
            bool isRankBattle = false;

            // A non-null BattleType marks a rank battle: decks return to their start positions,
            // the tap button is hidden and the rank cut-in plays instead of the versus animation.
            if (report.Own.BattleType != null)
            {
                isRankBattle = true;
                duelOwnUserView.DeckView.ResetPosition();
                duelOpponentUserView.DeckView.ResetPosition();
                Utility.SetActiveRecursively(screenTapButton.gameObject, false);
                HideVersusSprite();
                PlayRankBattleCutIn(report.Own.BattleType.Value);
            }
            else
            {
                PlayVersusAnimation();
            }

            // The cut-in icon and background stay visible only for rank battles.
            rankBattleCutInIcon.Hide(!isRankBattle);
            rankBattleCutInBg.Hide(!isRankBattle);
        }
    }

    private void PlayRankBattleCutIn(int type)
    {
        var bgUvs = new Rect();
        // Types other than rank up or down leave the background UVs as an empty Rect.
        switch (type)
        {
            case (int)DuelUser.BattleTypeId.RankUp:
                bgUvs = rankUpBattleCutInBgUVs;
                break;
            case (int)DuelUser.BattleTypeId.RankDown:
                bgUvs = rankDownBattleCutInBgUVs;
                break;
        }

        rankBattleCutInIcon.SetUVs(DuelViewModel.GetRankBattleSpriteUVs(type));
        rankBattleCutInBg.SetUVs(bgUvs);

        rankBattleCutInAnimation.Play();
    }

    /// <summary>
    /// ユーザー情報・カードのアニメーションを再生する
    /// </summary>
    public void PlayVersusAnimation()
    {
        winOrLoseSprite.Hide(true);

        HideVersusSprite();
        versusAnimation.Play();
        FlashEffectAnimation.Play();

        // Both deck strips slide in; StartShowingAnimation does nothing for a deck that is already
        // shown.
        duelOwnUserView.DeckView.StartShowingAnimation();
        duelOpponentUserView.DeckView.StartShowingAnimation();
    }

    private void HideVersusSprite()
    {
        // Both the animation object's renderer and its VersusSprite child are turned off, so no
        // part of the versus graphic shows before the clip runs.
        versusAnimation.renderer.enabled = false;
        versusAnimation.transform.FindChild("VersusSprite").renderer.enabled = false;
    }

    void OnScreenTapButton(ref POINTER_INFO ptr)
    {
        // Each tap moves the battle screen one state on. It starts the HP animation, then jumps it
        // to its end, then shows the next chain battle while any remain, and finally opens the win
        // or lose panel.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            if (!IsHpAnimation && !IsHpAnimationEnd)
            {
                this.StartHpAnimation();
            }
            else if (IsHpAnimation && !IsHpAnimationEnd)
            {
                this.EndHpAnimation();
            }
            else if (IsChainDuel && chainDuelBattles.Count > 0)
            {
                ShowNextChainDuelBattle();
            }
            else
            {
                ShowWinLosePanel();
            }
        }
    }

    private void ShowWinLosePanel()
    {
        if (_currentReport != null)
        {
            Utility.SetActiveRecursively(screenTapButton.gameObject, false);
            // The panel is told it ends the report when no goddess message follows.
            var isEndReport = string.IsNullOrEmpty(_currentReport.GoddessMessage);
            this.winLosePanelView.SetData(_currentReport, isEndReport);
        }
    }

    /// <summary>
    /// Created on first use from the Resources prefab and reused afterwards. It is placed at a z
    /// offset of -5 from this panel, and its next tap advances the step list.
    /// </summary>
    private WinLosePanelView winLosePanelView
    {
        get
        {
            if(_winLosePanelView == null)
            {
                var prefab = Resources.Load(WinLosePanelPrefabPath);
                this._winLosePanelView = (Instantiate(prefab) as GameObject).GetComponent<WinLosePanelView>();
                var pos = this.transform.position;
                pos.z -= 5;
                this._winLosePanelView.transform.localPosition = pos;

                this._winLosePanelView.OnNextClick = CheckNextReport;
            }

            return this._winLosePanelView;
        }
    }

    /// <summary>
    /// ランクアップダウンパネルのプロパティ
    /// </summary>
    private DuelRankUpDownPanelView duelRankUpDownPanelView
    {
        // Built lazily like the win or lose panel, at a z offset of -10, with its next tap
        // advancing the step list.
        get
        {
            if (this._duelRankUpDownPanelView == null)
            {
                var prefab = Resources.Load(DuelRankUpDownPanelPrefabPath);
                this._duelRankUpDownPanelView = (Instantiate(prefab) as GameObject).GetComponent<DuelRankUpDownPanelView>();

                var pos = this.transform.position;
                pos.z -= 10;
                this._duelRankUpDownPanelView.transform.position = pos;

                this._duelRankUpDownPanelView.OnNextClick = CheckNextReport;
            }

            return this._duelRankUpDownPanelView;
        }
    }

    /// <summary>
    /// Built lazily at a z offset of -20. Its close sets _isSkipReport, so the remaining steps and
    /// reports finish without animation, while its next tap still advances.
    /// </summary>
    private LeagueDuelResultView matchReportPanelView
    {
        get
        {
            if (this._matchReportPanelView == null)
            {
                var prefab = Resources.Load("LeagueDuel/Prefabs/LeagueDuelResultPanel");
                this._matchReportPanelView = (Instantiate(prefab) as GameObject).GetComponent<LeagueDuelResultView>();

                var pos = this.transform.position;
                pos.z -= 20;
                this._matchReportPanelView.transform.position = pos;
                this._matchReportPanelView.OnNextClick = CheckNextReport;
                this._matchReportPanelView.OnCloseClick = () =>
                    {
                        _isSkipReport = true;
                    };
            }

            return this._matchReportPanelView;
        }
    }

    private LeagueDuelFinalResultView leagueReportPanelView
    {
        get
        {
            // Built lazily at a z offset of -30, with its next tap advancing the step list.
            if (this._leagueReportPanelView == null)
            {
                var prefab = Resources.Load("LeagueDuel/Prefabs/LeagueDuelFinalResultPanel");
                this._leagueReportPanelView = (Instantiate(prefab) as GameObject).GetComponent<LeagueDuelFinalResultView>();

                var pos = this.transform.position;
                pos.z -= 30;
                this._leagueReportPanelView.transform.position = pos;
                this._leagueReportPanelView.OnNextClick = CheckNextReport;
            }

            return this._leagueReportPanelView;
        }
    }

    /// <summary>
    /// 終了時女神のメッセージへの遷移
    /// </summary>
    /// <param name="report"></param>
    private void GoddessMessageSetData(DuelReport report)
    {
        // The sequence advances only when Accept is pressed, after the dialog is closed.
        GameModel.Current.ShowDialog(report.GoddessMessage,
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, (string f) => 
        {
            GameModel.Current.CloseDialog(); 
            this.CheckNextReport();
        }, null),
            null,
            CommonDialogWindow.DialogSize.Middle,
            CommonDialogWindow.AlignmentType.Center
        );
    }

    void Update()
    {
        if (IsHpAnimation)
        {
            // hpDelta grows by half the frame time, so the animation takes about 2 seconds. Once
            // it passes 1 it is clamped, the end flag is set and FinishBattle is called, and both
            // views are still drawn at 1 on this frame.
            this.hpDelta += Time.deltaTime * 0.5f;

            if (this.hpDelta > 1f)
            {
                this.IsHpAnimation = false;
                this.hpDelta = 1f;
                this.IsHpAnimationEnd = true;
                FinishBattle();
            }

            duelOwnUserView.SetHpAnimation(this.hpDelta);
            duelOpponentUserView.SetHpAnimation(this.hpDelta);
        }
    }

    public void StartHpAnimation()
    {
        // In skip mode the animation never starts and the tap button stays hidden.
        if (!_isSkipReport)
        {
            Utility.SetActiveRecursively(screenTapButton.gameObject, true);
            this.IsHpAnimation = true;
        }
    }

    public void EndHpAnimation()
    {
        // Used by the second tap and by skip mode: it draws the final HP values and finishes the
        // battle straight away.
        this.IsHpAnimation = false;
        duelOwnUserView.SetHpAnimation(1.0f);
        duelOpponentUserView.SetHpAnimation(1.0f);
        this.IsHpAnimationEnd = true;

        FinishBattle();
    }

    private void ResetHpAnimation()
    {
        // Called at the start of every battle screen so the tap state machine begins from its
        // first state.
        this.IsHpAnimation = false;
        this.IsHpAnimationEnd = false;
        this.hpDelta = 0f;
    }

    /// <summary>
    /// 閉じるボタンタップ時
    /// </summary>
    void OnCloseButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            //ダイアログ作成
            //ダイアログ上の行動に沿って処理を分岐する
            GameModel.Current.ShowConfirmDialog(
                    TermDefinition.Instance.DuelConfirmCloseAllReport,
                    CloseAllDuelReport
                );
        }
    }

    /// <summary>
    /// デュエル詳細をすべて閉じる
    /// </summary>
    private void CloseAllDuelReport()
    {
        // Dismisses this panel and whichever of the win or lose and rank change panels have been
        // created, then turns on skip mode and advances, so the remaining steps and reports run
        // without animation.
        UIPanel thisPanel = this.transform.GetComponent<UIPanel>();

        //開いているパネルは全部閉じる
        thisPanel.Dismiss();
        if (this._winLosePanelView) this._winLosePanelView.GetComponent<UIPanel>().Dismiss();
        if (this._duelRankUpDownPanelView) this._duelRankUpDownPanelView.GetComponent<UIPanel>().Dismiss();

        _isSkipReport = true;
        this.CheckNextReport();
    }

    private void FinishBattle()
    {
        if (IsChainDuel)
        {
            FinishChainDuelBattle();
        }
        else
        {
            screenTapButton.Text = TermDefinition.Instance.TapTheScreenToSeeNext;
        }
    }

    private void FinishChainDuelBattle()
    {
        // 残りの戦闘が存在する場合
        if (chainDuelBattles.Count > 0)
        {
            HideVersusSprite();

            // 正面に表示されている側のカードを非表示にする
            if (_currentChainDuelBattle.IsVictory)
            {
                duelOpponentUserView.DeckView.StartHidingAnimation();
            }
            else
            {
                duelOwnUserView.DeckView.StartHidingAnimation();
            }
        }

        // The streak count is cast straight to the image type, so it selects which win or lose
        // image plays.
        winOrLoseSprite.SetImage((ChainDuelEffectWinOrLoseView.Type)chainDuelConsecutiveWinCount);
        // After the image animation, the next battle starts by itself unless skipping or no
        // battles remain. Otherwise the tap text changes, and the next tap reaches the win or lose
        // panel.
        winOrLoseSprite.StartAnimation(() =>
        {
            // 残りの戦闘が存在する場合
            if (!_isSkipReport && chainDuelBattles.Count > 0)
            {
                ShowNextChainDuelBattle();
            }
            else
            {
                screenTapButton.Text = TermDefinition.Instance.TapTheScreenToSeeNext;
            }
        });
    }

    private void ShowNextChainDuelBattle()
    {
        // Re-enters _ShowChainDuel with the same chain report; the existing non-empty queue makes
        // it take the next battle rather than rebuild.
        _ShowChainDuel(_currentReport.chainDuelReport);
    }
}
