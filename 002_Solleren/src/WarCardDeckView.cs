using UnityEngine;
using Solleren.TSS.Models;

/// <summary>
/// The war part of the war deck screen: the button to the war card selection, which saves the
/// unit being edited first.
/// </summary>
public class WarCardDeckView : MonoBehaviour
{
	[SerializeField]
	private UIButton warCardSelectButton = null;	// 出撃カード設定へ

	private WarDeckController controller;
	private DeckUnitView deckUnitView;

	public void Initialize(WarDeckController controller, DeckUnitView deckUnitView)
	{
		this.controller = controller;
		this.deckUnitView = deckUnitView;
		this.warCardSelectButton.Text = GameModel.Current.War.IsStrife
			? TermDefinition.Instance.StrifeDeckSettingsTitle
			: TermDefinition.Instance.WarDeckSettingsTitle;
		this.warCardSelectButton.SetInputDelegate(this.OnWarCardSelectButton);
	}

	private void OnWarCardSelectButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && this.controller != null)
		{
			// The scene changes once the edited unit is saved.
			this.deckUnitView.CheckAndSave(() => GameModel.Current.SceneChanger.Change("WarCardSelector"));
		}
	}
}
