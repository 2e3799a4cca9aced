/*
 * Base for deck screens. Awake defaults the deck type to duel. Start adjusts the screen, asks the
 * subclass for its models, loads cards if needed and then runs StartScene. StartScene first
 * resynchronizes game state when a deck cost boost has expired, and only then calls Initialize,
 * which validates units and begins the deck view. The Check methods back subclass IsUnitValid
 * rules: each returns false with a player message on failure, or an empty message on success. The
 * callbacks handle tapping and selling cards, and GetDeckCards supplies the edited unit's card
 * ids.
 */
using System;
using Solleren.IteratorTasks;
using Solleren.TSS;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Progress;
using Solleren.TSS.RPC;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using Solleren.TSS.Constant;

public abstract class DeckControllerBase : EventDrivenBehavior
{
	public CardModelBase CardModel { get; set; }
	public MapModelBase MapModel { get; set; }
	public CardDetailViewStatus CardDetailViewStatus { get;set; }
	
	[SerializeField]
	protected DeckView deckView;

	[SerializeField]
	protected DeckUnitView deckUnitView;



	protected DeckView.DeckType DeckType { get; set; }
	
	void Awake()
	{
		DeckType = DeckView.DeckType.DUEL;
	}

    ///
	/// 継承したクラスで必ずモデルのセットをしてください。
	///  例：　Card =Models.GameModel.Current.Card;
	///       Map = Models.GameModel.Current.WorldMap
	///
	protected abstract void SetModels();
	
	void Start()
	{
        GameModel.Current.SceneChanger.AdjustScreen();
		// SetModels must run before the task below, because that task reads CardModel.Cards.
		SetModels();


		GameModel.Current.StartTask(new Task(CardModel.Cards.LoadIfInvalid())
             .ContinueWith(StartScene)
        );
	}

    protected IEnumerator StartScene()
    {
        bool isSynchronize = false;

        // Null entries are skipped, and the first entry whose ValidDate has been reached stops the
        // scan.
        for (int i = 0; i < GameModel.Current.User.UpDeckCostStatus.Count; i++)
        {
            ChargeStatus c = GameModel.Current.User.UpDeckCostStatus[i];
            if (c == null)
                continue;

            if (GameModel.Current.Now >= DateTime.Parse(c.ValidDate))
            {
                isSynchronize = true;
                break;
            }
        }

        // When synchronizing, Initialize runs only after synchronization completes, so the views
        // are built from refreshed user data.
        if(isSynchronize)
        {
            //CostUpが切れたよ
            GameModel.Current.Synchronize().OnComplete(res =>
            {
                Initialize();
            });
        }
        else
        {
            Initialize();
        }

        

       
     
     

        yield return null;
    }

	
	 /// <summary>
	 /// Subclasses that override this call it first. It gives the view no map model.
	 /// </summary>
	 protected virtual void Initialize()
	{
        CardModel.Units.Validate(CardModel.BattleQueue);

        deckView.SortConf = CreateSortConfig();

        deckView.BeginDeckView(DeckType, CardModel, null, OnTapCardCallBack);
	}

    SortConfig CreateSortConfig() {
        return new SortConfig()
        {
            ProfKey = "SortDuel",
            OrderList = new OrderSetting[] {
										   new OrderSetting(){Type=OrderType.HpMax,Descending=false},
                                           
										   /*移動力順*/
										   new OrderSetting(){Type=OrderType.Move,Descending=false},
                                           
										   /*移動力タイプ順*/
										   new OrderSetting(){Type=OrderType.MoveType,Descending=false},

										   new OrderSetting(){Type=OrderType.HpMin,Descending=false},

										   new OrderSetting(){Type=OrderType.ObtainedDateOb,Descending=false},

										   new OrderSetting(){Type=OrderType.HpRecoveryRatio,Descending=false}
                                           }
        };
    }


	
	public bool CheckCardType(int cardId,out string message)
	{




		// Cards for which the material-exclusive test is true cannot be placed in a deck.
		bool result = CardModel.Cards.IsMaterialExclusiveCard(cardId);
		
		if (result)
		{
			message = TermDefinition.Instance.NotDeckSetMessage;
			return false;
		}

		message = string.Empty;
		return true;
		
	}

	public bool CheckUnitCanEdit(out string message)
	{
		var unit = CardModel.GetEditingUnit ();
		// A missing editing unit passes. Only an existing unit whose CanEdit returns false is
		// rejected.
		if (unit != null && unit.CanEdit () == false) {
			message = TermDefinition.Instance.CannotSetDeckDuetoDispatchOrProduction;
			return false;
		}

		message = string.Empty;
		return true;
	}

    public bool CheckCardHp(int cardId, out string message)
    {
        int nowHp = CardModel.GetNowHp(cardId);
        int maxHp = CardModel.GetMaxHp(cardId);

        // The cast truncates. A max HP of 101 with a ratio of 0.5 gives 50.5 and a threshold of
        // 50, so a card at 49 HP fails and one at 50 passes.
        int threshold = (int)(maxHp * GameModel.Current.User.RequiredHpRatioForDeck);
        if (nowHp < threshold)
        {

            message = string.Format(TermDefinition.Instance.DeckWarningShortageRequiredHpMessage, threshold);
            return false;
        }
        message = string.Empty;
        return true;
    }
	
	



	public void OnTapCardCallBack(int cardId)
	{


        // The detail view receives this controller's ShowTutorial, including any subclass
        // override.
        deckView.ShowCardDetailFromDeck(cardId
            , deckUnitView.GetEditingCardList()
            , OnSellCardCallBack
            , ShowTutorial
            , CardDetailViewStatus);
		
	}

    public void OnSellCardCallBack()
    {
        // A slot whose card id no longer resolves in CardModel.Cards, such as after a sale, is
        // cleared before the card list is refreshed.
        foreach (DeckView.DeckStruct deck in deckUnitView.deckStruct)
        {
            GameObject old = deck.gameObject;
            if (old != null)
            {
                if (CardModel.Cards.GetById(deckView.GetCardId(old)) == null)
                {
                    deckView.RemoveCard(deck);
                }
            }

        }
        deckView.UpdateCardList();
    }
		
	public virtual int?[] GetDeckCards()
	{
		
		var unitId = CardModel.EditingUnitId;
		var unit = CardModel.Units.GetById(unitId);
        if (unit == null)
        {
            // When the editing unit id is unknown, editing falls back to the first unit of the
            // home base village, and the current village switches to the home base. units[0]
            // requires that village to hold at least one unit.
            List<Unit> units = CardModel.Units.GetByVillageId(MapModel.Village.HomeBaseVillageId);
            CardModel.EditingUnitId = units[0].UnitId;
            MapModel.Village.CurrentVillageId = MapModel.Village.HomeBaseVillageId;
            unit = CardModel.GetEditingUnit();
        }
		if (unit != null)
		{
			return unit.CardIds;
		}
		return null;
	}
	
	
	public abstract bool IsUnitValid(int cardId, out string message);
	
	public void WarningCostOverDialogWindow()
	{
        GameModel.Current.ShowOkDialog(TermDefinition.Instance.CardOverCostAndTroopMessage);
	}
    public virtual int GetCostBonus()
    {
        return 0;
    }

    /// <summary>
    /// These are empty hooks that subclasses override to show or hide their tutorial.
    /// </summary>
    public virtual void ShowTutorial(){}
	public virtual void HideTutorial(){}
}
