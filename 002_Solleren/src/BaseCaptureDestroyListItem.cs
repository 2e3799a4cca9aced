/*
 * One row of the dispatch list, showing a dispatch's arrival and remaining time, its own and the
 * accumulated destroy power, the sender's name and the village coordinates. The owning view calls
 * SetData once and then calls UpdateRemainingTime every second, removing the row when that call
 * returns false. Tapping the coordinates passes the village position to the view's jump action.
 */
using System;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;
using Solleren.TSS.Views;

[RequireComponent(typeof(UIListItemContainer))]
public class BaseCaptureDestroyListItem : MonoBehaviour
{
    [SerializeField]
	private SpriteText arrivalTimeInfoLabel;
    
    [SerializeField]
    private SpriteText arrivalTimeInfoValue;
    
    [SerializeField]
    private SpriteText destroyInfoLabel;
    
    [SerializeField]
    private SpriteText destroyInfoValue;
    
    [SerializeField]
    private SpriteText totalDestroyInfoLabel;
    
    [SerializeField]
    private SpriteText totalDestroyInfoValue;
    
    [SerializeField]
    private SpriteText userName;
    
    [SerializeField]
    private SpriteText villageInfoLabel;
    
    [SerializeField]
    private UIButton villageInfoButton;

    [SerializeField]
    private UISlicedSprite background;

    [SerializeField]
    private Color normalBackgroundColor = Color.green;

    [SerializeField]
    private Color userBackgroundColor = Color.red;

    private Position villagePos;

    private Action<Position> jumpAction;

    private string arrivalTime
    {
        get;
        set;
    }

    public void SetData(BaseCaptureDispatchInfo info, int accumulativeDestroyPower, Action<Position> jumpAction)
    {
        // The arrival time is kept so that UpdateRemainingTime can reformat it later without the
        // dispatch data.
        arrivalTime = info.ArrivalTime;
        this.jumpAction = jumpAction;
        SetArrivalTimeInfo(arrivalTime);

        villagePos = info.VillagePos;
        villageInfoLabel.Text = TermDefinition.Instance.BaseCaptureVillageInfoLabel;

        arrivalTimeInfoLabel.Text = TermDefinition.Instance.BaseCaptureArrivalTimeLabel;

        destroyInfoLabel.Text = TermDefinition.Instance.BaseCaptureDestroyPowerLabel;

        totalDestroyInfoLabel.Text = TermDefinition.Instance.BaseCaptureTotalDestroyPowerLabel;

        // Coordinates are shown as X,Y, for example 12,34.
        villageInfoButton.Text = string.Format("{0},{1}", info.VillagePos.X, info.VillagePos.Y);
        villageInfoButton.SetInputDelegate(OnPositionButton);

        destroyInfoValue.Text = (info.DestroyPower ?? 0).ToString();

        totalDestroyInfoValue.Text = accumulativeDestroyPower.ToString();

        userName.Text = info.UserName;

        // Rows whose user name matches the current user get userBackgroundColor; all others get
        // normalBackgroundColor.
        background.SetColor(info.UserName.Equals(GameModel.Current.User.SimpleUser.UserName) ? userBackgroundColor : normalBackgroundColor);
    }

    public bool UpdateRemainingTime()
    {
        SetArrivalTimeInfo(arrivalTime);
        // Returns true while time remains. The text is refreshed even on the call that returns
        // false.
        return !Utility.RemainingTimeIsZero(arrivalTime, GameModel.Current.Now);
    }

    /// <summary>
    /// 到着時間情報を更新する
    /// </summary>
    private void SetArrivalTimeInfo(string arrivalTime)
    {
        // Fills the term's format string with the parsed arrival date and the remaining-time
        // string.
        arrivalTimeInfoValue.Text = string.Format(TermDefinition.Instance.BaseCaptureArrivalTime,
                                                  Utility.DateTimeParse(arrivalTime),
                                                  Utility.GetRemainingTimeString(arrivalTime, GameModel.Current.Now));
    }

    private void OnPositionButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            if (jumpAction != null)
            {
                jumpAction(villagePos);
            }
        }
    }
}
