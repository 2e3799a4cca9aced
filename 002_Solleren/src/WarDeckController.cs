/*
 * Sets up the war deck editing screen over the war card and map models and picks between the war
 * and strife synchronize checks. Initialize resets an editing unit that is not in the current
 * village. It stops with a RESTART error when the active mode is not synchronized, and otherwise
 * validates units, builds the deck, unit and war card views in order and fades the scene in.
 */
using UnityEngine;
using Solleren.TSS.Constant;
using Solleren.TSS.Extensions;
using Solleren.TSS.Models.Card;

public class WarDeckController : DeckControllerBase
{
	[SerializeField]
	public WarCardDeckView warCardDeckView;

	protected override void SetModels()
	{
		CardModel = Solleren.TSS.Models.GameModel.Current.War.Card;
		MapModel = Solleren.TSS.Models.GameModel.Current.War.MapModel;

		CardDetailViewStatus = new CardDetailViewStatus(CardDetailType.War, deckUnitView.CheckAndSave);
	}

	protected override void Initialize()
	{
		base.Initialize();

		var unitList = CardModel.Units.GetByVillageId(MapModel.Village.CurrentVillageId);
		if (unitList.Find(x => x.UnitId == CardModel.EditingUnitId) == null)
		{
			CardModel.ResetEditingUnitId();
		}

		// Strife mode checks the strife state and other wars check the war state; if that state is
		// not synchronized, setup stops before any view is built.
		if ((Solleren.TSS.Models.GameModel.Current.War.IsStrife) 
			? !Solleren.TSS.Models.GameModel.Current.Strife.IsStrifeSynchronizeState 
			: !Solleren.TSS.Models.GameModel.Current.War.IsWarSynchronizeState)
		{
			var wardeckSyncGuardException = new Solleren.TSS.Models.Tasks.RpcoderException(
				"RESTART", string.Empty, null);
			Solleren.TSS.Models.GameModel.Current.HandleRpcoderException(new Solleren.TSS.Models.Tasks.RpcoderException[] { wardeckSyncGuardException });
			return;
		}

		CardModel.Units.Validate(CardModel.BattleQueue);

		deckView.SortConf = CreateSortConfig();
		deckView.BeginDeckView(DeckView.DeckType.WARDECK, CardModel, MapModel, OnTapCardCallBack);
		deckUnitView.Initialize(this, deckView, true, true);
		deckUnitView.BalloonText = TermDefinition.Instance.DragHereToSetWarCards;
		warCardDeckView.Initialize(this, deckUnitView);
        Solleren.TSS.Models.GameModel.Current.SceneChanger.FadeIn();
	}

	public override bool IsUnitValid(int cardId, out string message)
	{
		// The checks short-circuit, so message comes from the first one that fails and the later
		// checks are skipped.
		return CheckCardType(cardId, out message) && CheckUnitCanEdit(out message) && CheckCardHp(cardId, out message);
	}

	private SortConfig CreateSortConfig()
	{
		return new SortConfig
		{
			ProfKey = "SortWarDeck",
			OrderList = new[] {
				new OrderSetting { Type = 6 },
				new OrderSetting { Type = 14 },
				new OrderSetting { Type = 7 },
				new OrderSetting { Type = 8 },
				new OrderSetting { Type = 3 },
			},
		};
	}
}
