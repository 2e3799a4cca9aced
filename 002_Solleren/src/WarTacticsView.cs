/*
 * Drives the war tactics panel and the side-panel button that opens it. Initialize creates the
 * button once, shows the current tactics points and refreshes that label on every model sync.
 * ShowWarTacticsList builds one row per available tactic. Invoking a row asks for confirmation;
 * once confirmed, the map model uses the tactic and the caller-supplied dismiss action closes the
 * panels.
 */
using System;
using System.Linq;
using UnityEngine;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class WarTacticsView : EventDrivenBehavior
{
    #region Inspector

    [SerializeField]
    CommonPanelBackground background;
    [SerializeField]
    UIScrollList scrollList;
    [SerializeField]
    GameObject warTacticsListItemPrefab;
    [SerializeField]
    GameObject sidePanelButtons;
    [SerializeField]
    SpriteText tacticsPointLabel;

    #endregion

    #region Variables

    // ボタンとしては2個以上表示できないので、念のためボタンプレハブからCreateする。
    [SerializeField]
    GameObject tacticsButtonPrefab;
    /// <summary>
    /// Created by CreateTacticsButton on its first call only; later calls just show or hide it.
    /// </summary>
    GameObject tacticsButton;
    Action dismissPanelAction;

    UIListItemContainer currentItem;

    #endregion

    #region Properties

    WarMapModel MapModel
    {
        get { return GameModel.Current.War.MapModel; }
    }

    #endregion


    #region MonoBehaviour implementations

    public void Initialize( Vector3 buttonPos, EZInputDelegate buttonPressAction, Action dismissPanelAction )
    {
        this.dismissPanelAction = dismissPanelAction;
        CreateTacticsButton( buttonPos, buttonPressAction );
        UpdateTacticsPointLabel();
        GameModel.Current.Synchronized += OnSynchronized;
        // Pairs the subscription with its matching unsubscribe step through AddDisposable.
        AddDisposable( GameModel.Current, x => x.Synchronized -= OnSynchronized );
    }

    void OnSynchronized()
    {
        UpdateTacticsPointLabel();
    }

    void UpdateTacticsPointLabel()
    {
        tacticsPointLabel.Text = TermDefinition.Instance.WarTacticsPoint + " : " + MapModel.TacticsPoint;
    }

    void Start()
    {
        background.CloseButton.SetInputDelegate( OnCloseButton );
        background.Title = TermDefinition.Instance.WarTacticsList;
    }

    #endregion

    /// <summary>
    /// マップモデルから使用可能な残留の戦術情報を作成します。
    /// </summary>
    public void ShowWarTacticsList()
    {
        // リストアイテムのインスタンス数を調整する。
        var tacticsList = MapModel.AvailableTactics;
        // Rows are reused across calls: surplus rows are removed from the end and destroyed,
        // missing ones are instantiated, and then every row is refilled from the tactic at the
        // same index.
        var listObjectCount = tacticsList.Count();
        if ( listObjectCount < scrollList.Count )
        {
            for ( int i = scrollList.Count; i >= listObjectCount; i-- )
            {
                scrollList.RemoveItem( i, true ); // 破棄
            }
        }
        else
        {
            for ( int i = scrollList.Count; i < listObjectCount; i++ )
            {
                var obj = Instantiate( warTacticsListItemPrefab ) as GameObject;
                var item = obj.GetComponent< UIListItemContainer >();
                scrollList.AddItem( item );
            }
        }

        // 戦術の情報を設定する。
        for ( int i = 0; i < listObjectCount; i++ )
        {
            var uiObject = scrollList.GetItem( i );
            var master = GameModel.Current.War.GetWarTacticsMaster( tacticsList[ i ].TacticsId );
            var item = uiObject.gameObject.GetComponent< WarTacticsListItem >();
            // master is declared inside the loop, so each row's closure confirms its own tactic
            // rather than the last one.
            item.SetData( master, tacticsList[ i ].RemainCount, () => OnTacticsButton( master ) );
        }
    }

    void CreateTacticsButton( Vector3 pos, EZInputDelegate buttonPressAction )
    {
        if ( !tacticsButton )
        {
            tacticsButton = Instantiate( tacticsButtonPrefab ) as GameObject;
            tacticsButton.transform.parent = sidePanelButtons.transform;
            tacticsButton.transform.localPosition = pos;
            tacticsButton.GetComponent< UIButton >().SetInputDelegate( buttonPressAction );
        }

        // マップモデルから使用可能な戦術情報を取得して、ボタン表示を制御する。
        var tacticsList = MapModel.AvailableTactics;
        // Hidden when AvailableTactics is null or empty; the button is created even then, so later
        // calls only toggle its visibility.
        tacticsButton.GetComponent< UIButton >().Hide( tacticsList == null || tacticsList.Count <= 0 );
    }

    void DismissPanels()
    {
        if ( dismissPanelAction != null )
        {
            dismissPanelAction();
        }
    }

    #region UI Event

    void OnTacticsButton( WarTacticsMaster master )
    {
        var currentPoint = MapModel.TacticsPoint;
        // With 10 points and a cost of 4, the dialog receives 10 and 6 as its third and fourth
        // format arguments.
        var remainPoint = currentPoint - master.Cost;
        var message = string.Format(
            TermDefinition.Instance.WarTacticsInvokeConfirmation,
            master.Name,
            master.Description,
            currentPoint,
            remainPoint );

        GameModel.Current.ShowConfirmDialog(
            message,
            () => 
            {
                // Runs only from the dialog's confirm callback: the tactic is used first, and the
                // panels are dismissed afterwards.
                MapModel.UseWarTactics( master.TacticsId );
                    
                DismissPanels();
            } );
    }

    void OnCloseButton( ref POINTER_INFO ptr )
    {
        if ( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP )
        {
            // The close button reuses the caller-supplied dismiss action and does nothing when
            // none was given.
            DismissPanels();
        }
    }

    #endregion
}
