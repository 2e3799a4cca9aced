/*
 * Shows a card's current troop count and production state, and drives the one button that starts
 * or cancels troop production. SetDetail stores the card, model and view status, and
 * SetEditingCardList must follow it because its refresh reads them. Queue updates from the
 * subscribed model refresh the view when they include the selected card. While training, Update
 * refreshes the counts and remaining time every eleventh frame. Starting production passes a chain
 * of checks and possibly a save of the edited deck, then opens a TroopProductView panel loaded on
 * first use; cancelling asks for confirmation and shows the mana refund.
 */
using Solleren.IteratorTasks;
using Solleren.TSS.Constant;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.ViewModels;
using System;
using System.Collections.Generic;
using UnityEngine;

public class CardTroopView : GameEventDrivenBehavior, ICardTroopView
{
	[SerializeField]
	private SpriteText troopLabel;

	[SerializeField]
	private SpriteText troopNum;

	[SerializeField]
	private GameObject productionView;

	[SerializeField]
	private SpriteText productionAmount;

	[SerializeField]
	private SpriteText productionTime;

	[SerializeField]
	private UIButton troopButton;

	private CardModelBase cardModel;

	private CardMasterPair pair;

	private Solleren.TSS.RPC.QueueTroop queueTroop;

	private TroopProductView productView;

	private List<int?> editingCardList;

	private CardDetailViewStatus viewStatus;

	/// <summary>
	/// Set by SetProductionView from the queue. It decides the production panel's visibility and
	/// whether the button cancels.
	/// </summary>
	private bool isTraining;

	/// <summary>
	/// Counts frames, not time.
	/// </summary>
	private uint RateUpdateTime;

	/// <summary>
	/// These delegates are combined by SetTutorialDelegate, so each call adds handlers instead of
	/// replacing them.
	/// </summary>
	private Action<GameObject> OnCreateProductView;

	private Action<Tutorial, Vector3> TroopProductionTutorialChanged;

	private const float MaxParamPosX = 50f;

	private const float NormalParamPosX = 70f;

	public event Action OnTroopCountUpdated;

	public int SelectCardID
	{
		get;
		private set;
	}

	protected override void SubscribeModel(GameModel.ChildModels model)
	{
		model.Card.TroopQueue.Updated += new Action<QueueUpdateType, IEnumerable<Solleren.TSS.RPC.QueueTroop>>(TroopQueueUpdated);
	}

	protected override void UnsubscribeModel(GameModel.ChildModels model)
	{
		// A new delegate instance still removes the handler, because delegate equality compares
		// target and method.
		model.Card.TroopQueue.Updated -= new Action<QueueUpdateType, IEnumerable<Solleren.TSS.RPC.QueueTroop>>(TroopQueueUpdated);
	}

	private void Start()
	{
		base.SetGame(GameModel.Current);
		this.troopLabel.Text = TermDefinition.Instance.ServantCount;
	}

	private void Update()
	{
		if (this.isTraining && this.queueTroop != null)
		{
			// After 11 increments the counter passes 10, resets to 0 and refreshes.
			this.RateUpdateTime += 1u;
			if (this.RateUpdateTime > 10u)
			{
				this.RateUpdateTime = 0u;
				this.UpdateTroopsParameters();
			}
		}
	}

	private void OnDisable()
	{
		// Destroying the panel on disable is safe for reuse: Unity's null check then fails, so
		// ShowTroopProduct recreates the panel.
		if (this.productView)
		{
			UnityEngine.Object.Destroy(this.productView.gameObject);
		}
	}

	public void SetDetail(CardMasterPair pair, CardModelBase cardModel, CardDetailViewStatus viewStatus)
	{
		this.pair = pair;
		this.cardModel = cardModel;
		this.viewStatus = viewStatus;
		// Fixes the card id that every later queue lookup, check and event filter uses.
		this.SelectCardID = pair.Card.CardId;
		this.SetProductionView();
		// A panel left from an earlier card is hidden, not destroyed.
		if (this.productView)
		{
			this.productView.Hide();
		}
	}

	public void SetEditingCardList(List<int?> editCardList)
	{
		this.editingCardList = editCardList;
		this.UpdateTroopsParameters();
		this.UpdateTroopButton();
	}

	private void SetProductionView()
	{
		// When production is not allowed in this view, the panel is hidden and isTraining keeps
		// its old value.
		if (!this.viewStatus.TroopProduction)
		{
			Utility.SetActiveRecursively(this.productionView.gameObject, false);
			return;
		}
		this.isTraining = this.cardModel.TroopQueue.CheckTraining(this.SelectCardID);
		Utility.SetActiveRecursively(this.productionView.gameObject, this.isTraining);
	}

	private void UpdateTroopsParameters()
	{
		int nowTroops = this.cardModel.GetNowTroops(this.pair.Card.CardId);
		this.troopNum.Text = nowTroops.ToString();
		this.queueTroop = this.cardModel.TroopQueue.GetByCardID(this.SelectCardID);
		// With nothing queued, the production texts keep their previous values; queueTroop becomes
		// null.
		if (this.queueTroop != null)
		{
			this.productionAmount.Text = Constants.DefaultFontColor + this.queueTroop.TroopCount.ToString() + TermDefinition.Instance.InProductionAmount;
			this.productionTime.Text = Constants.DefaultFontColor + Solleren.TSS.RPC.IQueueItemExtensions.GetRemainingTimeString(this.queueTroop, GameModel.Current.Now);
		}
		this.SetMaxIcon(nowTroops, this.cardModel.GetTrainTroopCountMax());
	}

	/// <summary>
	/// Reacts only when the update contains the selected card, and the first match is enough.
	/// Listeners are notified before the view refreshes.
	/// </summary>
	private void TroopQueueUpdated(QueueUpdateType type, IEnumerable<Solleren.TSS.RPC.QueueTroop> items)
	{
		Solleren.TSS.RPC.QueueTroop queueTroop = null;
		foreach (Solleren.TSS.RPC.QueueTroop current in items)
		{
			if (current.CardId == this.SelectCardID)
			{
				queueTroop = current;
				break;
			}
		}
		if (queueTroop != null)
		{
			if (this.OnTroopCountUpdated != null)
			{
				this.OnTroopCountUpdated.Invoke();
			}
			this.UpdateTroopsParameters();
			this.UpdateTroopButton();
		}
	}

	private void OnTroopCancelButtonTap()
	{
		this.UpdateTroopButton();
	}

	private void OnTroopProductionButton(int useMana, int productNum)
	{
		// The button stays disabled until the request completes; UpdateTroopButton then decides
		// whether to enable it.
		this.troopButton.controlIsEnabled = false;
		this.cardModel.TroopQueue.TrainTroop(this.SelectCardID, productNum, useMana).OnComplete(delegate
		{
			this.UpdateTroopButton();
		});
	}

	private void OnStartProduction(ref POINTER_INFO ptr)
	{
		bool isMaterialExclusiveCard = this.cardModel.Cards.IsMaterialExclusiveCard(this.SelectCardID);
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			return;
		}
		// The checks run in order, and each failure shows its own message and stops: a unit
		// holding the card has a non-zero move type, a sortie view, a union material, neither
		// training nor trainable, or a material-exclusive card.
		Solleren.TSS.RPC.Unit byCardId = this.cardModel.Units.GetByCardId(this.SelectCardID);
		bool canTrain = this.cardModel.TroopQueue.CanTrain(this.SelectCardID);
		if (byCardId != null && byCardId.MoveType != 0)
		{
			this.SimpleMessageDialog(TermDefinition.Instance.TroopProductErrorMessage);
			return;
		}
		if (this.viewStatus.ViewType == Solleren.TSS.Models.Card.CardDetailType.Sortie)
		{
			this.SimpleMessageDialog(TermDefinition.Instance.TroopProductSortieErrorMessage);
			return;
		}
		if (this.viewStatus.IsUnionMaterial)
		{
			this.SimpleMessageDialog(TermDefinition.Instance.TroopProductUnionErrorMessage);
			return;
		}
		if (!this.isTraining && !canTrain)
		{
			this.SimpleMessageDialog(TermDefinition.Instance.TroopProductUnionQueueErrorMessage);
			return;
		}
		if (isMaterialExclusiveCard)
		{
			this.SimpleMessageDialog(TermDefinition.Instance.MaterialCardNotProductionMessage);
			return;
		}
		// Outside deck editing, or when the edited unit already equals the stored one, the panel
		// opens at once. Otherwise the deck must be saved first, and the panel opens from the save
		// callback.
		if (!this.HasOpenedFromDeckEdit() || this.cardModel.Units.UnitEquals(this.cardModel.EditingUnitId, this.editingCardList.ToArray()))
		{
			this.ShowTroopProduct();
			return;
		}
		if (this.viewStatus.CheckAndSaveAction == null)
		{
			return;
		}
		bool saved = this.viewStatus.CheckAndSaveAction(delegate
		{
			this.ShowTroopProduct();
		});
		// A false result from the save action shows the over-cost message.
		if (!saved)
		{
			this.SimpleMessageDialog(TermDefinition.Instance.CardOverCostAndTroopMessage);
		}
	}

	private bool HasOpenedFromDeckEdit()
	{
		return this.editingCardList != null;
	}

	/// <summary>
	/// Builds a confirmation text of current mana/max, an arrow, then mana after refund/max.
	/// Example: current 900, max 1000 and 5 queued troops at 30 mana give a refund of 150. Since
	/// 1050 exceeds 1000, the warning line is added and 1050 is coloured red.
	/// </summary>
	private void OnCancelProduction(ref POINTER_INFO ptr)
	{
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			return;
		}
		string text = TermDefinition.Instance.TroopProductCancel + "\n";
		GameModel current = GameModel.Current;
		// Relies on queueTroop having been set by UpdateTroopsParameters; the button is wired to
		// this handler only while isTraining.
		Solleren.TSS.RPC.CardCharacter byId = this.cardModel.Cards.GetById(this.queueTroop.CardId);
		Solleren.TSS.RPC.CardCharacterMaster cardMaster = current.Master.GetCardMaster(byId.CardNumber);
		int troopCount = this.cardModel.TroopQueue.GetById(this.queueTroop.QueueId).TroopCount;
		int refundMana = troopCount * this.cardModel.GetRequiredMana(cardMaster);
		Solleren.TSS.RPC.ResourceStatus resourceStatus = current.City.ResourceStatus;
		Terms instance = TermDefinition.Instance;
		string manaText = string.Concat(new object[]
		{
			resourceStatus.GetCurrentMana(current.Now),
			"/",
			resourceStatus.MaxResource.Mana,
			instance.RightArrow
		});
		if (resourceStatus.GetCurrentMana(current.Now) + refundMana > resourceStatus.MaxResource.Mana)
		{
			text = text + "[#FF3C3C]" + TermDefinition.Instance.TroopProductionCancelWarningMessage + "\n[#24162A]";
			manaText += "[#FF3C3C]";
		}
		manaText += (refundMana + resourceStatus.GetCurrentMana(current.Now) + "[#24162A]/" + resourceStatus.MaxResource.Mana);
		text = text + instance.Mana + ":" + manaText;
		GameModel.Current.ShowConfirmDialog(text, delegate
		{
			// Reads queueTroop when the dialog is confirmed, not when it was tapped.
			this.cardModel.TroopQueue.CancelTrainTroop(this.queueTroop.QueueId);
		});
	}

	private void ShowTroopProduct()
	{
		if (!this.cardModel.CanTroop(this.SelectCardID))
		{
			this.SimpleMessageDialog(TermDefinition.Instance.TroopCantProduct);
			return;
		}
		// The panel is created lazily and kept for later calls.
		if (this.productView == null)
		{
			this.CreateProductView();
		}
		this.productView.Show(this.SelectCardID);
	}

	private void CreateProductView()
	{
		if (this.productView)
		{
			return;
		}
		UnityEngine.Object @object = Resources.Load("Card/Prefabs/TroopProductionPanel");
		GameObject gameObject = null;
		gameObject = (UnityEngine.Object.Instantiate(@object) as GameObject);
		gameObject.transform.parent = base.transform;
		// Parented to this view and placed at z -12 relative to it.
		gameObject.transform.localPosition = new Vector3(0f, 0f, -12f);
		this.productView = gameObject.GetComponent<TroopProductView>();
		this.productView.SetModel(this.cardModel);
		this.productView.SetProductButtonDelegate(new TroopProductView.TroopButtonDelegate(this.OnTroopProductionButton));
		this.productView.SetCancelButtonDelegate(new TroopProductView.CancelButtonDelegate(this.OnTroopCancelButtonTap));
		if (this.OnCreateProductView != null)
		{
			// The tutorial handler receives the new panel.
			this.OnCreateProductView(this.productView.gameObject);
		}
	}

	/// <summary>
	/// Hides the button when the view status forbids it or the card is a material, and disables it
	/// first. Trainable wires start and enables it; training wires cancel and enables it. Otherwise
	/// start is wired but left disabled, and queueTroop is cleared.
	/// </summary>
	public void UpdateTroopButton()
	{
		this.troopButton.Hide(!this.viewStatus.ProductionButton || this.pair.Master.IsMaterial);
		this.troopButton.controlIsEnabled = false;
		if (!this.viewStatus.TroopProduction)
		{
			return;
		}
		this.SetProductionView();
		bool canTrain = this.cardModel.TroopQueue.CanTrain(this.SelectCardID);
		if (canTrain)
		{
			this.troopButton.SetInputDelegate(new EZInputDelegate(this.OnStartProduction));
			this.troopButton.Text = TermDefinition.Instance.ProduceServant;
			this.troopButton.controlIsEnabled = true;
			return;
		}
		if (this.isTraining)
		{
			this.troopButton.SetInputDelegate(new EZInputDelegate(this.OnCancelProduction));
			this.troopButton.Text = TermDefinition.Instance.CancelProduction;
			this.troopButton.controlIsEnabled = true;
			return;
		}
		this.troopButton.SetInputDelegate(new EZInputDelegate(this.OnStartProduction));
		this.troopButton.Text = TermDefinition.Instance.ProduceServant;
		this.queueTroop = null;
	}

	public void SetTutorialDelegate(Action<GameObject> onCreateProductView, Action<Tutorial, Vector3> troopProductionTutorialChanged)
	{
		this.OnCreateProductView += onCreateProductView;
		this.TroopProductionTutorialChanged += troopProductionTutorialChanged;
	}

	public void SetTutorial(Tutorial tutorial, Vector3 pos)
	{
		// Forwards only in the scene named "Deck".
		if (Application.loadedLevelName == "Deck" && this.TroopProductionTutorialChanged != null)
		{
			this.TroopProductionTutorialChanged(tutorial, pos);
		}
	}

	private void SimpleMessageDialog(string message)
	{
		GameModel.Current.ShowDialog(message, new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Ok, delegate(string f)
		{
			GameModel.Current.CloseDialog();
		}, null), null);
	}

	/// <summary>
	/// At or above the maximum, the count moves to x 50 and the "Max" child is shown; below it, the
	/// count moves to x 70 and the child is hidden. For a max of 20, 20 shows the icon and 19 hides
	/// it.
	/// </summary>
	private void SetMaxIcon(int troopCount, int maxTroopCount)
	{
		bool hide = false;
		Transform transform = base.gameObject.transform.FindChild("Max");
		Vector3 localPosition = this.troopNum.transform.localPosition;
		if (maxTroopCount <= troopCount)
		{
			localPosition.x = 50f;
			hide = false;
		}
		else
		{
			localPosition.x = 70f;
			hide = true;
		}
		this.troopNum.transform.localPosition = localPosition;
		if (transform != null)
		{
			transform.GetComponent<SimpleSprite>().Hide(hide);
		}
	}
}
