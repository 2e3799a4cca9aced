/*
 * Sets up the deck-editing screen on top of DeckControllerBase. It supplies the card and world-map
 * models. After the base startup runs Initialize, it settles which unit is being edited, rebuilds
 * the deck view with the map model and a deck-specific sort order, and wires the unit view and the
 * card deck view to this controller. Placement checks chain the three base checks, and the cost
 * bonus and tutorial calls are forwarded to the user model and the card deck view.
 */
using UnityEngine;
using Solleren.IteratorTasks;
using Solleren.TSS;
using Solleren.TSS.Constant;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;

public class DeckController : DeckControllerBase
{
    [SerializeField]
    public CardDeckView cardDeckView;

    protected override void SetModels()
    {
        CardModel = GameModel.Current.Card;
        MapModel = GameModel.Current.WorldMap;
        // The detail view is opened in deck mode and receives deckUnitView.CheckAndSave as its
        // callback.
        CardDetailViewStatus = new CardDetailViewStatus(Solleren.TSS.Models.Card.CardDetailType.Deck, deckUnitView.CheckAndSave);
        
    }

    protected override void Initialize()
    {
        base.Initialize();


        // If the unit marked as being edited is not among the current village's units, the editing
        // id is reset so the screen does not open on a unit from another village.
        var list = CardModel.Units.GetByVillageId(MapModel.Village.CurrentVillageId);
        if (list.Find(x => x.UnitId == CardModel.EditingUnitId) == null)
        {
            CardModel.ResetEditingUnitId();
        }

        CardModel.Units.Validate(CardModel.BattleQueue);

        // This sort configuration replaces the one base.Initialize just assigned. The view is then
        // begun a second time with the deck type and the map model.
        deckView.SortConf = CreateSortConfig();

        deckView.BeginDeckView(DeckView.DeckType.DECK, CardModel, MapModel, OnTapCardCallBack);

        deckUnitView.Initialize(this, deckView, true, true);
        deckUnitView.BalloonText = TermDefinition.Instance.DragHereToCard;

        // Runs after deckUnitView is initialized, because the card deck view is handed that view.
        cardDeckView.Initialize(this,deckUnitView);


        GameModel.Current.SceneChanger.FadeIn();
    }

    public override bool IsUnitValid(int cardId, out string message)
    {
        // The checks short-circuit, so message holds the text of the first failing check. When all
        // three pass, the message is empty.
        return CheckCardType(cardId, out message) && CheckUnitCanEdit(out message) && CheckCardHp(cardId, out message);
    }

    public override int GetCostBonus()
    {
        return GameModel.Current.User.GetUpDeckCost();
    }

    public override void ShowTutorial()
    {
        cardDeckView.ShowTutorial();
    }
    public override void HideTutorial()
    {
        cardDeckView.HideTutorial();
    }

    SortConfig CreateSortConfig() { 
        // Level is the only key sorted descending. ProfKey "SortDeck" keeps this order apart from
        // the base class's "SortDuel" configuration.
        return new SortConfig()
        {
            ProfKey = "SortDeck",
            OrderList = new OrderSetting[] {/* レアリティ 高い順 */
								           new OrderSetting(){Type=OrderType.Rarity,Descending=false},
                                            /*種類順*/
                                            new OrderSetting(){Type=OrderType.CardKind,Descending=false},
                                           /*LV 高い順*/
										   new OrderSetting(){Type=OrderType.Level,Descending=true},
                                           /*ステータス 上　高い順*/
										   new OrderSetting(){Type=OrderType.StatusUp,Descending=false},
                                           /*ステータス 下　高い順*/
										   new OrderSetting(){Type=OrderType.StatusDown,Descending=false},
                                           /*HP昇順*/
										   new OrderSetting(){Type=OrderType.HpMin,Descending=false},
										   new OrderSetting(){Type=OrderType.HpRatio,Descending=false},

										   new OrderSetting(){Type=OrderType.HpMax,Descending=false},
                                           /*移動力順*/
										   new OrderSetting(){Type=OrderType.Move,Descending=false},
                                           /*Khaki HI昇順*/
										   new OrderSetting(){Type=OrderType.HI,Descending=false},
                                           /*Khaki PI昇順*/
										    new OrderSetting(){Type=OrderType.PI,Descending=false},
                                            /*Khaki PhysicalP*/
										   new OrderSetting(){Type=OrderType.PhysicalP,Descending=false},
                                           /*Khaki MagicP*/
										   new OrderSetting(){Type=OrderType.MagicP,Descending=false},
										   
                                            /*Z　登場順*/
										   new OrderSetting(){Type=OrderType.ObtainedDateOj,Descending=false},
                                           new OrderSetting(){Type=OrderType.ObtainedDateOb,Descending=false}
                                           }
        };

    }

}
