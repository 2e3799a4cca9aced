/*
 * Shows the members of the selected sortie unit as card thumbnails on up to three base slots, with
 * a message area for a null or empty unit. DisplayUnit replaces the previous thumbnails each time
 * and enables the unit-edit button only for a non-null unit. Tapping a thumbnail opens a shared
 * card-detail popup, and closing it reloads the selection view. The edit button writes the unit id
 * and dungeon flags into the models, then switches to the Deck scene.
 */
using UnityEngine;
using Solleren.TSS.ViewModels;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class DungeonSimpleUnitView : MonoBehaviour {
	[SerializeField] private GameObject cardThumbnailPrefab;
	[SerializeField] private DungeonUnitSelectionView view;
	[SerializeField] private GameObject messageArea;
	[SerializeField] private SpriteText emptyMessage;
	[SerializeField] private UIButton changeCardSceneButton;
	CardDetailPopupView cardPopupView;
	GameObject cardDetailPanel;
	CardModelBase cardModel;
	MapModelBase mapModel;
	/// <summary>
	/// Each base holds at most one thumbnail. unitMembers keeps the thumbnail made for the same
	/// index so it can be destroyed later.
	/// </summary>
	[SerializeField] private SimpleSprite[] unitBases = new SimpleSprite[3];
	GameObject[] unitMembers = new GameObject[3];

	public void RegisterViewModel(SortieModel vm)
	{
	}

	/// <summary>
	/// Hidden at wake so no message shows before the first DisplayUnit.
	/// </summary>
	void Awake(){
		Utility.SetActiveRecursively (messageArea, false);
	}

	private void Start () {
		// The models are cached here, so the touch handlers depend on Start having run.
		cardModel = GameModel.Current.Card;
		mapModel = GameModel.Current.WorldMap;
		changeCardSceneButton.Text = TermDefinition.Instance.UnitEdit;
		changeCardSceneButton.SetInputDelegate (OnTouchChangeCardSceneButton);
	}

	private void OnTouchChangeCardSceneButton(ref POINTER_INFO ptr) {
		// Acts on press rather than tap. The editing unit id and dungeon flags are written before
		// the scene change is requested.
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS) {
			cardModel.EditingUnitId = view.SortieModel.CurrentUnit.UnitId; // ユニットID指定
			var dungeonModel = GameModel.Current.Dungeon;
			dungeonModel.IsOnDungeonDispatchView = true;
			dungeonModel.IsSortieView = true;
			GameModel.Current.SceneChanger.Change("Deck");
		}
	}

	public void CreateSortieSimpleUnit()
	{
		// Closes any open card popup and hides the message area, resetting the view.
		if (cardPopupView != null) {
			cardPopupView.ClosePopup ();
		}
		cardPopupView = null;
		Utility.SetActiveRecursively (messageArea, false);
	}
	
	private void OnTouchDetailClose()
	{
		if (cardPopupView != null) {
			cardPopupView.ClosePopup ();
		}
		cardPopupView = null;
		// Reload runs only when the selection view exists and is active.
		if (view != null && Utility.IsActive (view.gameObject)) {
			view.Reload();
		}
	}

	private void OnTouchUnitMember(int cardId) {
		CardMasterPair card = GameModel.Current.Card.Cards.GetCardAndMaster (cardId);
		// The panel is loaded once, placed -50 in z from the parent's position, and reused on
		// later taps.
		if (cardDetailPanel == null) {
			var prefab = Resources.Load ("Card/Prefabs/CardDetailPanel");
			cardDetailPanel = Instantiate (prefab) as GameObject;
			cardDetailPanel.transform.position = transform.parent.position + new Vector3 (0, 0, -50);
			cardDetailPanel.name = "CardDetailPanel";
		}

		var viewStatus = new CardDetailViewStatus (Solleren.TSS.Models.Card.CardDetailType.Sortie);
		cardPopupView = cardDetailPanel.GetComponent<CardDetailPopupView>();
		cardPopupView.PopupFromSortie(card, cardModel, mapModel, OnTouchDetailClose, viewStatus);
	}

	public void DisplayUnit(Unit unit){
		// Old thumbnails are removed first, so repeated calls never stack members on a base.
		DestroyUnitMembers ();
		if (unit != null) {
			CreateUnitMembers (unit.CardIds);
			changeCardSceneButton.controlIsEnabled = true;
		} else {
			changeCardSceneButton.controlIsEnabled = false;
		}
		DisplayMessageArea (unit);
	}

	private void DestroyUnitMembers()
	{
		for (int i = 0; i < unitMembers.Length; i++) {
			// Unity's object-to-bool conversion also skips entries whose object was already
			// destroyed.
			if(unitMembers[i])
			{
				Destroy(unitMembers[i]);
				unitMembers[i] = null;
			}
		}
	}
	
	private void CreateUnitMembers(int?[] cardIds)
	{
		// Loops over the three bases and reads cardIds at the same index, so cardIds needs at
		// least that many entries. A null id leaves that base empty.
		for (int i = 0; i < unitBases.Length; i ++) {
			int? cardId = cardIds[i];
			if (!cardId.HasValue) {
				continue;
			}

			var member = Instantiate (cardThumbnailPrefab) as GameObject;
			CardThumbnailView cardThumbnailView = member.gameObject.GetComponent<CardThumbnailView> ();
			cardThumbnailView.SetData (new CardViewModel (GameModel.Current.Card){Card = GameModel.Current.Card.Cards.GetById(cardId.Value)});
			cardThumbnailView.SetInputDelegate (OnTouchUnitMember);
			member.transform.parent = unitBases [i].transform;
			member.transform.localPosition = new Vector3(0, 0, -0.1f);
			unitMembers[i] = member;
		}
	}

	private void DisplayMessageArea(Unit unit)
	{
		// For a null unit, the text is filled only after the unlock messages arrive. The index
		// used is the tab number read at that moment, minus one.
		if (unit == null) {
			// サーバーから持って来たユニット解放メッセージを表示する
			GameModel.Current.Master.AwaitUnitUnlockMessages().OnComplete(delegate {
				int tabNo = view.SortieModel.CurrentTabNo;
				string message = GameModel.Current.Master.UnitUnlockMessages.Data[tabNo - 1].Message;
				emptyMessage.Text	 = message;
				emptyMessage.SetColor(Solleren.TSS.Constant.Constants.RedFontColor);
				Utility.SetActiveRecursively(messageArea, true);
			});
		} else if (unit.IsEmpty) {
			emptyMessage.Text = TermDefinition.Instance.EmptyUnit;
			emptyMessage.SetColor(Solleren.TSS.Constant.Constants.RedFontColor);
			Utility.SetActiveRecursively(messageArea, true);
		} else {
			Utility.SetActiveRecursively(messageArea, false);
		}
	}
}
