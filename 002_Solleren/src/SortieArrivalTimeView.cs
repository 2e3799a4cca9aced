/*
 * Shows the arrival time and travel time of the current sortie. Update rebuilds the label every
 * frame from the SortieModel given to SetData, and nothing is drawn until a model with a current
 * troop status is set.
 */
using System;
using UnityEngine;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;

public class SortieArrivalTimeView : MonoBehaviour
{
    [SerializeField]
    private SpriteText timeText;

    private SortieModel _viewModel = null;

    private void Update() {
        if(timeText != null && _viewModel != null && _viewModel.CurrentUnitTroopStatus != null) {
            timeText.Text = GetSortieConfirmationText();
        }
    }

    /*
     * 出撃時間確認ダイアログのテキスト取得
     */
    private string GetSortieConfirmationText()
    {
        // Returns an empty string when the model has no troop status; Update has already checked
        // this before calling.
        if(_viewModel != null && _viewModel.CurrentUnitTroopStatus == null) 
            return string.Empty;
        //移動時間取得
        TimeSpan unitMoveTime = _viewModel.CurrentUnitTroopStatus.GetUnitMoveTime();
        
        //到着予定時刻表示設定
        string arrivalTime = SortieModel.GetArrivalTimeString(unitMoveTime);
        
        //所要時間
        string movementTime = Constants.GetTimeSpanString(unitMoveTime);

        //名前 + 表示文字列
        string arrivalTimeText = string.Format("[#24162A]" + TermDefinition.Instance.ArrivalDispatchTime + ":{0}\n", arrivalTime);
        // Both lines start with the same colour tag, and the combined text gets one more tag at
        // the front.
        string requiredMoveTime = string.Format("[#24162A]" + TermDefinition.Instance.RequiredTime + ": " + movementTime);
        
        //フォント設定色設定
        return "[#24162A]" + arrivalTimeText + requiredMoveTime;
    }
    
    public void SetData(SortieModel viewModel) {
        _viewModel = viewModel;
    }
}
