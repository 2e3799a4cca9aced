/*
 * Shows the destroy status of a captured base and a scrolling list of dispatches that are still on
 * their way. SetParams fills the summary values and rebuilds the list. The build coroutine sorts
 * dispatches by arrival time and adds one item per pending dispatch, each carrying a running
 * destroy-power total. It then starts a countdown that runs once per second, refreshes each item
 * and removes items whose time has run out. Coroutines are started and stopped by name, so a new
 * build cancels both the previous build and its countdown.
 */
using System;
using System.Collections;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Views;
using UnityEngine;

public class BaseCaptureDestroyInfoView : MonoBehaviour
{
    [SerializeField]
    private SpriteText contributionLabel;

    [SerializeField]
    private SpriteText contributionValue;

    [SerializeField]
    private SpriteText stayingPowerLabel;
    
    [SerializeField]
    private SpriteText stayingPowerValue;

    [SerializeField]
    private SpriteText totalDestroyPowerLabel;
    
    [SerializeField]
    private SpriteText totalDestroyPowerValue;
    
    [SerializeField]
    private SpriteText npcRevivalTimeLabel;
    
    [SerializeField]
    private SpriteText npcRevivalTimeValue;

    [SerializeField]
    private SpriteText targetLevelLabel;
    
    [SerializeField]
    private SpriteText targetLevelValue;

    [SerializeField]
    private GameObject dispatchInfoPrefab;

    [SerializeField]
    private float listItemGenerateInterval = 0.02f;

    [SerializeField]
    private CommonUISlideScrollList list;

    // パラメータ

    private Action<Position> jumpAction;

    public void Initialize()
    {
        contributionLabel.Text = TermDefinition.Instance.BaseCaptureContributionLabel;
        stayingPowerLabel.Text = TermDefinition.Instance.BaseCaptureStayingPowerLabel;
        totalDestroyPowerLabel.Text = TermDefinition.Instance.BaseCaptureTotalDestroyPowerLabel;
        targetLevelLabel.Text = TermDefinition.Instance.NPCFortRank;
        npcRevivalTimeLabel.Text = TermDefinition.Instance.BaseCaptureNpcRevivalTimeLabel;
    }

    public void SetParams(BaseCaptureDetail listData, Action<Position> jumpAction)
    {
        this.jumpAction = jumpAction;
        
        // Stops any running build and countdown before the values are replaced.
        StopAllCoroutines();

        // A null value shows the hide-status term instead of a number.
        contributionValue.Text = listData.DestroyInfo.ContributionNeedDestroy != null ?
                                 listData.DestroyInfo.ContributionNeedDestroy.ToString() :
                                 TermDefinition.Instance.BaseCaptureHideStatus;
        stayingPowerValue.Text = listData.DestroyInfo.Durability != null ?
                                 listData.DestroyInfo.Durability.ToString() :
                                 TermDefinition.Instance.BaseCaptureHideStatus;
        totalDestroyPowerValue.Text = listData.DestroyInfo.TotalDestroy.ToString();
        targetLevelValue.Text = listData.NpcFortRank.ToString();
        npcRevivalTimeValue.Text = DateTime.Parse(listData.DestroyInfo.NpcRevivalDate).
            ToString("MM/dd HH:mm:ss");

        BuildDispatchList(listData);
    }

    /// <summary>
    /// 一覧表示を構築する
    /// </summary>
    public void BuildDispatchList(BaseCaptureDetail listData)
    {
        if (listData == null)
        {
            return;
        }

        // Unity cannot run coroutines on an inactive object, so nothing is built while the view is
        // hidden. Open activates the object before calling this.
        if (Utility.IsActiveInHierarchy(gameObject))
        {
            // Stopping by name works because both coroutines are started with their string names.
            StopCoroutine("Countdown");
            StopCoroutine("StartBuildDispatchListTask");
            StartCoroutine("StartBuildDispatchListTask", listData);
        }
    }

    /// <summary>
    /// 一覧表示を構築するタスク
    /// </summary>
    public IEnumerator StartBuildDispatchListTask(BaseCaptureDetail listData)
    {
        // 並びを到着時間順に変更する
        listData.DispatchInfo.Sort((t1, t2) =>
                                   DateTime.Compare(DateTime.Parse(t1.ArrivalTime),
                                                    DateTime.Parse(t2.ArrivalTime)));

        // The sort above reorders the caller's DispatchInfo list in place. The list is cleared
        // only after this end-of-frame wait.
        yield return new WaitForEndOfFrame();
        
        // 現在リストを全破棄し先頭に移動
        list.ClearList(true);
        list.ScrollListTo(0f);

        // The running total starts from the model's landed destroy power. For example, 100 with
        // pending dispatches of 30, null and 20 gives totals of 130, 130 and 150, because null
        // counts as zero.
        var accumulativeDestroyPower = GameModel.Current.BaseCaptureModel.CalculateLandedDestroyPower(listData);

        foreach (var info in listData.DispatchInfo)
        {
            // Despite its name, isArrival is true while the remaining time is not zero, so only
            // dispatches that have not yet arrived get an item.
            var isArrival = !Utility.RemainingTimeIsZero(info.ArrivalTime, GameModel.Current.Now);
            if (isArrival)
            {
                var item = Utility.InstantiateGetComponent<BaseCaptureDestroyListItem>(gameObject, dispatchInfoPrefab);
                
                // 破壊力を加算
                accumulativeDestroyPower += info.DestroyPower ?? 0;

                item.SetData(info, accumulativeDestroyPower, jumpAction);
                list.AddItem(item.gameObject);               
                
                // Items are added one per interval instead of all in one frame.
                yield return new WaitForSeconds(listItemGenerateInterval);
            }
        }

        // The countdown starts only after every item has been added.
        StartCoroutine("Countdown");
    }

    public void Open(BaseCaptureDetail listData)
    {
        Utility.SetActiveSelf(gameObject, true);
        BuildDispatchList(listData);
    }

    public void Close()
    {
        Utility.SetActiveSelf(gameObject, false);
    }

    private IEnumerator Countdown()
    {
        return RepeatBy1Second(() => UpdateItemPanelDisplayTime());
    }

    /// <summary>
    /// 渡されたアクションを1秒間隔で繰り返す
    /// </summary>
    /// <param name="action">Action.</param>
    private IEnumerator RepeatBy1Second(Action action)
    {
        // Runs until it is stopped by name or by StopAllCoroutines.
        while (true)
        {
            action();
            yield return new WaitForSeconds(1);
        }
    }

    private void UpdateItemPanelDisplayTime()
    {
        var removeItems = new System.Collections.Generic.List<IUIListObject>();
        
        // Expired items are collected first and removed after the loop, so the indices used by
        // GetItem stay valid during the scan.
        for (var i = 0; i < list.Count; i++)
        {
            var obj = list.GetItem(i);
            var item = obj.gameObject.GetComponent<BaseCaptureDestroyListItem>();
            var isTime = item.UpdateRemainingTime();

            if (!isTime)
            {
                removeItems.Add(obj);
            }
        }

        foreach (var item in removeItems)
        {
            list.RemoveItem(item, true);
        }
    }
}
