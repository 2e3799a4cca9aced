/*
 * Coordinates the three collaboration child views: CP lot, point lot and point balance. Initialize
 * hands the controller to the two lot views. Open marks the view active, shows everything and
 * pushes the current LotInfo. LotInfoUpdated events then refresh the children only while the view
 * is active. Subscription is handled through the base class via SetGame and the two overrides.
 */
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

/// <summary>
/// コラボ抽選ビュー
/// </summary>
public class CollaboLotView : GameEventDrivenBehavior
{
    /// <summary>
    /// コラボCP抽選
    /// </summary>
    [SerializeField]
    CollaboCpLotView cpLotView;

    /// <summary>
    /// コラボポイント抽選
    /// </summary>
    [SerializeField]
    CollaboPointLotView pointLotView;

    /// <summary>
    /// コラボ抽選：コラボポイント
    /// </summary>
    [SerializeField]
    CollaboLotPointView pointView;

    /// <summary>
    /// 初期化フラグ
    /// </summary>
    public bool IsInitialized { get; private set; }

    /// <summary>
    /// 開いているフラグ
    /// </summary>
    public bool Active { get; private set; }

    /// <summary>
    /// 起動時
    /// </summary>
    void Awake()
    {
        // Stays false until Initialize has passed the controller on to the children.
        this.IsInitialized = false;
    }

    /// <summary>
    /// 開始時
    /// </summary>
    void Start()
    {
        // The current GameModel is handed to the base class, and the overrides below attach and
        // detach the handler.
        this.SetGame(GameModel.Current);
    }

    /// <summary>
    /// モデルにサブスクライブする
    /// </summary>
    protected override void SubscribeModel(GameModel.ChildModels model)
    {
        // The handler is attached to GameModel.Current.Lot rather than to the passed model.
        GameModel.Current.Lot.LotInfoUpdated += LotInfoUpdate;
    }

    /// <summary>
    /// モデルのサブスクライブを解除する
    /// </summary>
    protected override void UnsubscribeModel(GameModel.ChildModels model)
    {
        GameModel.Current.Lot.LotInfoUpdated -= LotInfoUpdate;
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public void Initialize(LotController lotController)
    {
        this.IsInitialized = true;

        this.cpLotView.Initialize(lotController);
        this.pointLotView.Initialize(lotController);
        this.pointView.Initialize();
    }

    /// <summary>
    /// 開く
    /// </summary>
    public void Open()
    {
        // Active must be set before the refresh at the end of Open; otherwise the guard in
        // LotInfoUpdate would skip it.
        this.Active = true;
        Utility.SetActive(this.gameObject, true);

        this.cpLotView.Open();
        this.pointLotView.Open();
        this.pointView.Open();
        
        // The children are filled at once instead of waiting for the next update event.
        this.LotInfoUpdate(GameModel.Current.Lot.LotInfo);
    }

    /// <summary>
    /// 閉じる
    /// </summary>
    public void Close()
    {
        // Clearing Active makes later update events no-ops while the view is closed.
        this.Active = false;
        Utility.SetActive(this.gameObject, false);

        this.cpLotView.Close();
        this.pointLotView.Close();
        this.pointView.Close();
    }

    /// <summary>
    /// ロット情報の更新
    /// </summary>
    void LotInfoUpdate(LotInfo info)
    {
        // The null check uses the event argument, but the children are fed from the model's
        // current LotInfo.
        if (info.CollaboLotInfo != null && this.Active)
        {
            this.cpLotView.SetParams(GameModel.Current.Lot.LotInfo.CollaboLotInfo);
            this.pointLotView.SetParams(GameModel.Current.Lot.LotInfo.CollaboLotInfo);
            // The point balance comes from the user model, not from the lot info.
            this.pointView.SetParams(GameModel.Current.User.UserPoint);
        }
    }
}
