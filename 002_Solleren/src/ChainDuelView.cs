/*
 * Top chain-duel screen view. It passes initialization and model updates to the info and
 * entry-unit panels, sends the duel button to the duel scene, and builds a duel report panel on
 * first request. UpdateEntryUnit refreshes only the entry panel, from the current game model's
 * chain duel.
 */
using Solleren.TSS.Models;
using UnityEngine;

public class ChainDuelView : MonoBehaviour
{
	[SerializeField] ChainDuelInfoView ChainDuelInfoView;
	[SerializeField] ChainDuelEntryUnitView ChainDuelEntryUnitView;
	[SerializeField] UIButton duelButton;
	[SerializeField] GameObject duelReportPanelPrefab;

	DuelReportPanelView duelReportPanel;

	#region Initializing

	public void Initialize(ChainDuelController controller, CardModel cardModel)
	{
		ChainDuelInfoView.Initialize();
		ChainDuelEntryUnitView.Initialize(controller, cardModel);
		duelButton.Text = TermDefinition.Instance.Duel;
		duelButton.SetInputDelegate( OnDuelButton );
	}

	#endregion
	#region Updating

	public void SetParams(Solleren.TSS.RPC.ChainDuel chainDuelModel)
    {
		ChainDuelInfoView.SetParams(chainDuelModel);
		ChainDuelEntryUnitView.SetParams(chainDuelModel);
	}

	#endregion  
	#region Duel report

	public void ShowDuelReportPanel()
	{
		if(duelReportPanel == null)
		{
			// The panel is created under this object only once, placed at z -400 and dismissed
			// right after it is created. Later calls skip this block and only call ShowReport.
			duelReportPanel = Utility.Instantiate(gameObject, duelReportPanelPrefab).GetComponent<DuelReportPanelView> ();
			duelReportPanel.transform.localPosition = new Vector3 (0f, 0f, -400f);

			var panel = duelReportPanel.GetComponent<UIPanel>();
			panel.Dismiss();
		}
		duelReportPanel.ShowReport(null);

	}

	#endregion
	public void UpdateEntryUnit() {
		var chainDuelModel = GameModel.Current.Duel.ChainDuel;
		ChainDuelEntryUnitView.SetParams(chainDuelModel);
	}

	#region Handling of button events

	void OnDuelButton( ref POINTER_INFO ptr ) {
		if( ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ) {
			GameModel.Current.SceneChanger.Change("Duel");
		}
	}

	#endregion
}
