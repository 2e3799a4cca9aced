/*
 * Drives a three-slot deck editing panel. It places card objects at fixed slot positions and,
 * every frame, handles drags between the card list and the slots. It also keeps the cost, troop
 * and combat-power readouts in step with what the slots hold. Initialize must run first: it stores
 * the controller and deck view, builds the UI, loads the editing unit's cards with a staggered
 * drop-in and subscribes to model, sync and card-change events. With villages in use, totals cover
 * every unit in the current village, and switching unit or village first goes through
 * CheckAndSave, which checks the village-wide cost and writes the slot cards back to the model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;
using Solleren.TSS.Serialization;
using Solleren.TSS.Views;
using UnityEngine;

public class DeckUnitView : GameEventDrivenBehavior {
  /// <summary>
  /// Text for the navigation balloon shown while the deck is empty; the property setter pushes
  /// every change straight to the balloon label.
  /// </summary>
  private string balloonText = string.Empty;

  public string BalloonText {
    get { return balloonText; }
    set {
      balloonText = value;
      UpdateBalloonText();
    }
  }

  [SerializeField] private UIButton toggleUnitButton;
  [SerializeField] private UIButton selectVillageButton;
  [SerializeField] private UIButton formationChangeButton;
  [SerializeField] private UIButton formationEffectDetailButton;
  
  [SerializeField] private UIPanelManager panelManager;
  [SerializeField] private UIBistateInteractivePanel unitSelectPanel;
  [SerializeField] private GameObject navigationBalloon;
  [SerializeField] private GameObject dispatchInfomationPrefab;
  [SerializeField] private SpriteText unitText;
  [SerializeField] private SpriteText headerVillage;

  /// <summary>
  /// Optional readout groups; each needs children named "Header" and "Value" that carry a
  /// SpriteText, and an unassigned group makes its readout update a no-op.
  /// </summary>
  [SerializeField] private GameObject CostField;
  [SerializeField] private GameObject TroopField;
  [SerializeField] private GameObject CombatPowerField;
  [SerializeField] private GameObject formationGuardBelts;
  
  [SerializeField] private GameObject formationEffectDescriptionViewPrefab;
  [SerializeField] private GameObject formationEffectDetailViewPrefab;

  /// <summary>
  /// Wired only in the chain-duel layout; its presence is what IsChainDuel tests.
  /// </summary>
  [SerializeField] private SpriteText currentUnitChangeLabel;
  [SerializeField] private UIButton currentUnitChangeButton;
  

  private SpriteText costHeader;
  private SpriteText troopHeader;
  private SpriteText combatPowerHeader;
  
  private SpriteText costValue;
  private SpriteText troopValue;
  private SpriteText combatPowerValue;

  /// <summary>
  /// Local target positions of the three slots, indexed by slot; InitializeUI copies them into
  /// deckStruct, and new slot cards start 20 units higher.
  /// </summary>
  private Vector3[] deckPosTable = new Vector3[3] {
    new Vector3(-96.0f, -108.0f, -0.3f),
    new Vector3(-28.0f, -108.0f, -0.3f),
    new Vector3(40.0f, -108.0f, -0.3f)
  };

  private DeckControllerBase controller;
  private DeckView deckView;

  private FormationEffectDescriptionView formationEffectDescriptionView;
  private FormationEffectDetailView formationEffectDetailView;

  /// <summary>
  /// One entry per slot, in the same order as deckPosTable; GetCurrentCardIds and the Update loop
  /// rely on exactly three entries.
  /// </summary>
  public DeckView.DeckStruct[] deckStruct = new DeckView.DeckStruct[3];

  private bool useTroop;
  /// <summary>
  /// Cost ceiling of the current village; UpdateCost shows it as the limit minus the cost bonus,
  /// with the bonus printed separately.
  /// </summary>
  private double deckCostLimit;
  private int deckTroopsMax;

  private string deckBonusColorTag = "[#009999]";

  /// <summary>
  /// Gates the drag handling in Update; set at the end of Initialize and toggled by each
  /// InitializeDeckPosition coroutine.
  /// </summary>
  private bool _initialized = false;

  /// <summary>
  /// When true, cost and troop totals span all units of the current village and the village
  /// selector is shown.
  /// </summary>
  private bool hasVillage;

  private DispatchInformation dispatchInfomation;

  /// <summary>
  /// Setting the limit redraws the cost text at once, so controller must already be assigned.
  /// </summary>
  public double DeckCostLimit {
    get { return this.deckCostLimit; }
    set {
      this.deckCostLimit = value;
      List<int?> ids = this.GetTotalCards();
      this.UpdateCost(ids, this.controller.GetCostBonus());
    }
  }

  public Action OnCurrentUnitChange;

  /// <summary>
  /// Persisted as 1 or 0. When the key is absent the getter first stores true, so the first read on
  /// a fresh install returns true; Initialize clears it after showing the description dialog.
  /// </summary>
  private bool IsFirstFormationEffectDescriptionDialog {
    get {
      if (!PlayerPrefs.HasKey("IsFirstFormationEffectDescriptionDialog")) {
        this.IsFirstFormationEffectDescriptionDialog = true;
      }
      return PlayerPrefs.GetInt("IsFirstFormationEffectDescriptionDialog") == 1;
    }
    set {
      PlayerPrefs.SetInt("IsFirstFormationEffectDescriptionDialog", value ? 1 : 0);
      PlayerPrefs.Save();
    }
  }

  /// <summary>
  /// Chain-duel mode is inferred from whether the chain-duel unit label was wired in the scene.
  /// </summary>
  private bool IsChainDuel {
    get { return this.currentUnitChangeLabel != null; }
  }

  /// <summary>
  /// Uses the chain-duel model's flag in chain-duel mode. Otherwise it uses the regular duel deck,
  /// where the flag is stored as an ON or OFF formation ID.
  /// </summary>
  private bool IsRunFormation {
    get {
      if (IsChainDuel) {
        return GameModel.Current.Duel.ChainDuel.IsRunFormation;
      }
      return GameModel.Current.Duel.Deck.IsRunFormation();
    }
    set {
      if (IsChainDuel) {
        GameModel.Current.Duel.ChainDuel.IsRunFormation = value;
      } else {
        // 既存の実装に合わせてループで and だけやるとかなり無駄なことやることになるので値を直接変更します
        DuelModel.FormationType type = value ? DuelModel.FormationType.ON : DuelModel.FormationType.OFF;
        GameModel.Current.Duel.Deck.ChangeFormationID(type);
      }
    }
  }

  /// <summary>
  /// Reads this.controller, so controller must be assigned before subscription; Initialize sets it
  /// before calling SetGame.
  /// </summary>
  protected override void SubscribeModel(GameModel.ChildModels model) {
    this.controller.CardModel.TroopQueue.Updated += OnTroopUpdated;
    this.controller.CardModel.EditingUnitIdUpdated += OnCurrentUnitIDUpdated;
    this.controller.CardModel.CardStatusUpdated += UpdateCombatPower;
  }

  /// <summary>
  /// Must remove exactly the three handlers added in SubscribeModel.
  /// </summary>
  protected override void UnsubscribeModel(GameModel.ChildModels model) {
    this.controller.CardModel.TroopQueue.Updated -= OnTroopUpdated;
    this.controller.CardModel.EditingUnitIdUpdated -= OnCurrentUnitIDUpdated;
    this.controller.CardModel.CardStatusUpdated -= UpdateCombatPower;
  }

  private void OnTroopUpdated(QueueUpdateType type, IEnumerable<QueueTroop> items) {
    this.UpdateUIText();
  }

  /// <summary>
  /// The editing unit changed, so reload the slot cards from the model and refresh the card list.
  /// </summary>
  private void OnCurrentUnitIDUpdated() {
    this.UpdateCardDeck();
    this.deckView.UpdateCardList();
  }

  /// <summary>
  /// After a sync, a vanished village falls back to the home base with the editing unit reset.
  /// Otherwise the slots reload only when NeedToSyncDeckView says so, and the card list is
  /// refreshed in every branch.
  /// </summary>
  private void OnSynchronized() {
    if (this.hasVillage && this.controller.MapModel.Village.Villages.GetById(this.controller.MapModel.Village.CurrentVillageId) == null) {
      this.SetEditingVillage(this.controller.MapModel.Village.HomeBaseVillageId, true);
      this.UpdateCardDeck();
      this.deckView.UpdateCardList();
    } else if (this.NeedToSyncDeckView(this.controller.CardModel, this.deckView.TypeOfDeck)) {
      this.UpdateCardDeck();
      this.deckView.UpdateCardList();
    } else {
      this.deckView.UpdateCardList();
    }
  }

  /// <summary>
  /// Decides whether slots reload from the model after a sync. DECK reloads only when the editing
  /// unit exists and holds at least one card, and WARDECK only when the unit exists but cannot be
  /// edited. The listed duel and selector types never reload; any other type reloads.
  /// </summary>
  private bool NeedToSyncDeckView(CardModelBase cardModel, DeckView.DeckType type) {
    bool result = true;
    switch (type) {
      case DeckView.DeckType.DECK:
        Unit unit = cardModel.GetEditingUnit();
        result = unit != null && unit.CardIds.Any(x => x != null);
        break;
    case DeckView.DeckType.WARDECK:
      Unit warUnit = cardModel.GetEditingUnit();
      result = warUnit != null && !warUnit.CanEdit();
      break;
    case DeckView.DeckType.UNION:
    case DeckView.DeckType.DUEL:
    case DeckView.DeckType.CARD_SELECTOR:
    case DeckView.DeckType.WAR_CARD_SELECTOR:
    case DeckView.DeckType.CHAIN_DUEL:
      result = false;
      break;
    }
    return result;
  }

  /// <summary>
  /// Each frame, a released slot card is moved, swapped or removed, each slot card is eased toward
  /// its position, and then a card dropped from the card list is placed.
  /// </summary>
  private void Update() {
    if (!_initialized) return;
    for (int i = 0; i < this.deckStruct.Length; i++) {
      DeckView.DeckStruct deckStr = this.deckStruct[i];
      if (this.deckView.isDrop(deckStr)) {
        this.ChangeCardFromDeck(this.deckStruct, i);
      }
      this.deckView.UpdatePosition(deckStr);
    }

    if (this.deckView.isDrop()) {
      GameObject dragCardPrefab = deckView.GetCardListDragCard();
      this.SetCardInDeck(dragCardPrefab);
    }
  }

  /// <summary>
  /// Refreshes the readouts and shows the navigation balloon only while all three slots are empty.
  /// </summary>
  private void OnCardChanged() {
    this.UpdateUIText();
    bool isDeckSet = this.IsDeckSet();
    Utility.SetActiveRecursively(this.navigationBalloon, isDeckSet == false);
    if (isDeckSet == false) {
      this.UpdateBalloonText();
    }
  }

  /// <summary>
  /// Drops references to scene objects after the base teardown.
  /// </summary>
  protected override void OnDestroy() {
    base.OnDestroy();
    this.toggleUnitButton = null;
    this.selectVillageButton = null;
    this.formationChangeButton = null;
    this.formationEffectDetailButton = null;
    this.unitSelectPanel = null;
    this.panelManager = null;
    this.unitText = null;
    this.headerVillage = null;
    this.navigationBalloon = null;
    this.dispatchInfomation = null;
    this.CostField = null;
    this.TroopField = null;
    this.CombatPowerField = null;
    this.costHeader = null;
    this.troopHeader = null;
    this.combatPowerHeader = null;
    this.costValue = null;
    this.troopValue = null;
    this.combatPowerValue = null;
    this.deckView = null;
  }

  /// <summary>
  /// Resets slot structs and limits, looks up the readout labels, and wires button texts and
  /// handlers; each optional reference is null-checked before use.
  /// </summary>
  private void InitializeUI() {
    for (int i = 0; i < this.deckStruct.Length; i++) {
      this.deckStruct[i] = new DeckView.DeckStruct();
      this.deckStruct[i].posIndex = i;
      this.deckStruct[i].targetPos = this.deckPosTable[i];
    }
    this.deckCostLimit = 0.0;
    this.deckTroopsMax = 0;
    if (this.CostField != null) {
      this.costHeader = CostField.transform.FindChild("Header").GetComponent<SpriteText>();
      this.costValue = CostField.transform.FindChild("Value").GetComponent<SpriteText>();
      this.costHeader.Text = TermDefinition.Instance.Cost;
    }
    if (this.TroopField != null) {
      this.troopHeader = TroopField.transform.FindChild("Header").GetComponent<SpriteText>();
      this.troopValue = TroopField.transform.FindChild("Value").GetComponent<SpriteText>();
      this.troopHeader.Text = TermDefinition.Instance.Servant;
    }
    if (this.CombatPowerField != null) {
      this.combatPowerHeader = CombatPowerField.transform.FindChild("Header").GetComponent<SpriteText>();
      this.combatPowerValue = CombatPowerField.transform.FindChild("Value").GetComponent<SpriteText>();
      this.combatPowerHeader.Text = TermDefinition.Instance.TotalCombatPower;
    }

    if (toggleUnitButton != null) {
      this.toggleUnitButton.Text = TermDefinition.Instance.UnitSwitching;
      this.toggleUnitButton.SetInputDelegate(this.OnToggleUnitButton);
    }
    
    if (formationChangeButton != null) {
      // Formation button text and guard belts start from the current formation state.
      bool isRunningFormation = IsRunFormation;
      this.ChangeFormationButtonText(isRunningFormation);
      this.ChangeActiveFormationSlotBelt(isRunningFormation);
      this.formationChangeButton.SetInputDelegate(this.OnFormationChangeButton);
    }
    
    if (formationEffectDetailButton != null) {
      this.formationEffectDetailButton.Text = TermDefinition.Instance.FormationEffectDetail;
      this.formationEffectDetailButton.SetInputDelegate(this.OnFormationEffectDetailButton);
      this.formationEffectDetailButton.controlIsEnabled = IsRunFormation;
    }

    if (this.currentUnitChangeButton != null) {
      currentUnitChangeButton.Text = TermDefinition.Instance.ChainDuelUnitChangeButton;
      this.currentUnitChangeButton.SetInputDelegate(this.OnCurrentUnitChangeButton);
    }
  }

  /// <summary>
  /// Order matters: controller and deckView are stored before SetEditingVillage and
  /// InitializeDeckCard use them. The village is set before cards load so limits and unit lookups
  /// use it. Event handlers are attached after the first draw, each paired with an AddDisposable
  /// that detaches it.
  /// </summary>
  public void Initialize(DeckControllerBase controller, DeckView deckView, bool useTroop, bool hasVillage) {
    this.controller = controller;
    this.deckView = deckView;
    this.useTroop = useTroop;
    this.hasVillage = hasVillage;

    this.InitializeUI();

    // Village header and selector appear only when villages are in use.
    this.headerVillage.Text = (hasVillage == false ? string.Empty : TermDefinition.Instance.TerritoryBase + TermDefinition.Instance.Infomation);
    this.selectVillageButton.SetInputDelegate(this.OnSelectVillageButton);
    this.selectVillageButton.Hide(hasVillage == false);

    // A dispatch information panel is created under this transform at a fixed local position and
    // bound to the card model.
    Vector3 pos = new Vector3(-49, -98, -0.4f);
    this.dispatchInfomation = (Instantiate(this.dispatchInfomationPrefab) as GameObject).GetComponent<DispatchInformation>();
    this.dispatchInfomation.transform.parent = this.transform;
    this.dispatchInfomation.transform.localPosition = pos;
    this.dispatchInfomation.Initialize(controller.CardModel);

    if (hasVillage) {
      this.SetEditingVillage(controller.MapModel.Village.CurrentVillageId);
    }
    this.InitializeDeckCard();
    this.UpdateCombatPower();
    this.OnCardChanged();

    GameModel.Current.Synchronized += OnSynchronized;
    this.AddDisposable(GameModel.Current, x => {
      x.Synchronized -= OnSynchronized;
    });

    deckView.OnCardChanged += OnCardChanged;
    this.AddDisposable(deckView, x => {
      x.OnCardChanged -= OnCardChanged;
    });

    this.SetGame(GameModel.Current);

    // The flag is cleared before opening, so the description dialog shows once and later calls
    // skip it.
    if (this.formationChangeButton != null && this.IsFirstFormationEffectDescriptionDialog) {
      this.IsFirstFormationEffectDescriptionDialog = false;
      if (this.formationEffectDescriptionView == null) {
        this.formationEffectDescriptionView = Utility.InstantiateGetComponent<FormationEffectDescriptionView>(gameObject, this.formationEffectDescriptionViewPrefab);
      }
      this.formationEffectDescriptionView.Open();
    }

    // Enables the drag loop; the slot coroutines started above have already run up to their first
    // wait by this point.
    this._initialized = true;
  }

  /// <summary>
  /// Label text is a color tag followed by BalloonText; nothing happens if the balloon has no
  /// SpriteText child.
  /// </summary>
  private void UpdateBalloonText() {
    SpriteText s = this.navigationBalloon.GetComponentInChildren<SpriteText>();
    if (s) {
      s.Text = "[#24162A]" + BalloonText;
    }
  }

  /// <summary>
  /// Cost and troop totals use GetTotalCards, which may span the whole village, while combat power
  /// counts only the three slots.
  /// </summary>
  private void UpdateUIText() {
    List<int?> ids = this.GetTotalCards();
    this.UpdateCost(ids, this.controller.GetCostBonus());
    this.UpdateCombatPower();
    this.UpdateTroopCount(ids);
    this.UpdateChainDuelUnitName();
  }

  /// <summary>
  /// Builds "cost/limit(+bonus)", and the cost turns to the warning color once it exceeds the full
  /// limit. Example: cost 18, deckCostLimit 20, bonus 3 gives 18 in the normal color, "/17", then
  /// "(+3)" in the bonus color; a cost of 21 would be tinted as over.
  /// </summary>
  private void UpdateCost(List<int?> ids, int costBonus) {
    if (this.costValue == null) return;
    double cost = this.controller.CardModel.GetTotalCost(ids);
    string text = (cost > deckCostLimit ? "[#FF3C3C]" : "[#675B6B]") + cost;
    text += "[#675B6B]/";
    text += deckCostLimit - costBonus;
    if (costBonus > 0) { // 隊長ボーナスがきいてる場合は緑色にして表示
      text += deckBonusColorTag + "(+" + costBonus + ")";
    }
    this.costValue.Text = text;
  }

  /// <summary>
  /// Example: 12 troops against a maximum of 10 shows "12/10" in the warning color. deckTroopsMax
  /// stays 0 unless useTroop is set and a village was found.
  /// </summary>
  private void UpdateTroopCount(List<int?> ids) {
    if (this.troopValue == null) return;
    int troopCount = this.controller.CardModel.GetTotalTroopCount(ids);
    this.troopValue.Text = (troopCount > deckTroopsMax ? "[#FF3C3C]" : "[#675B6B]") + troopCount + "/" + deckTroopsMax;
  }

  /// <summary>
  /// Counts only the three slot cards and passes useTroop through to the model's calculation.
  /// </summary>
  private void UpdateCombatPower() {
    if (this.combatPowerValue == null) return;
    int combatPower = this.controller.CardModel.CalculateTotalCombatPower(this.GetCurrentCardIds(), this.useTroop);
    this.combatPowerValue.Text = "[#675B6B]" + combatPower;
  }

  /// <summary>
  /// EditingDeckIndex indexes OrderNames directly and is shown one-based, so index 0 appears as 1.
  /// </summary>
  private void UpdateChainDuelUnitName() {
    if (this.currentUnitChangeLabel != null) {
      var editingIndex = GameModel.Current.Duel.ChainDuel.EditingDeckIndex;
      var index = editingIndex + 1;
      var name = GameModel.Current.Duel.ChainDuel.OrderNames[editingIndex];
      this.currentUnitChangeLabel.Text = string.Format(TermDefinition.Instance.ChainDuelDeckLabelWithName, index, name);
    }
  }

  /// <summary>
  /// Destroys each slot card object, clears its slot reference, then refreshes the readouts for the
  /// now-empty deck.
  /// </summary>
  private void ClearDeckSturct() {
    for (int i = 0; i < this.deckStruct.Length; i++) {
      if (this.deckStruct[i].gameObject) {
        this.deckView.DestroyCard(this.deckStruct[i].gameObject);
        this.deckStruct[i].gameObject = null;
      }
    }
    this.OnCardChanged();
  }

  /// <summary>
  /// Reloads the slots from the controller's deck cards. With villages, an editing unit missing
  /// from the current village is reset and the unit label shows 0; a found unit shows its one-based
  /// position. Old slot cards are destroyed before new ones are created, and each slot animates in
  /// its own coroutine.
  /// </summary>
  private void InitializeDeckCard() {
    int?[] ids = this.controller.GetDeckCards();

    if (this.hasVillage) {
      var units = this.controller.CardModel.Units.GetByVillageId(this.controller.MapModel.Village.CurrentVillageId);
      int targetUnitIndex = units.FindIndex(x => x.UnitId == this.controller.CardModel.EditingUnitId);
      if (targetUnitIndex == -1) {
        this.controller.CardModel.ResetEditingUnitId();
        targetUnitIndex = -1;
      }
      this.unitText.Text = TermDefinition.Instance.Unit + (targetUnitIndex + 1);
      
      var village = this.controller.MapModel.Village.CurrentVillage;
      this.selectVillageButton.Text = village.VillageName;
    }

    ClearDeckSturct();
    for (int i = 0; i < this.deckStruct.Length; i++) {

      // GetDeckCards must return at least three entries, one per slot; a null entry leaves the
      // slot empty.
      int? cardId = ids[i];
      StartCoroutine(InitializeDeckPosition(cardId, i));

    }
    
    this.dispatchInfomation.SetData(this.controller.CardModel.Units.GetById(this.controller.CardModel.EditingUnitId));
    
    ChangeUnitButtonState();
    
  }

  /// <summary>
  /// Creates the card 20 units above its slot, waits i × 0.07 seconds so the slots settle one after
  /// another (slot 0 at 0 s, slot 2 at 0.14 s), then moves it into place. Clears _initialized while
  /// it runs and sets it again after its wait.
  /// </summary>
  private IEnumerator InitializeDeckPosition(int? cardId, int i)
  {
    _initialized = false;
    if (cardId != null) {
      Vector3 pos = this.deckPosTable[i];
      pos.y += 20.0f;
      this.deckView.CreateDeckCard((int)cardId, deckStruct[i], pos);
    }
    
    yield return new WaitForSeconds(i * 0.07f);
    
    if (cardId != null)
    {
      this.deckView.UpdatePosition(deckStruct[i]);
    }
    
    _initialized = true;
  }

  /// <summary>
  /// Selecting a village this way keeps the current editing unit id.
  /// </summary>
  private void SetEditingVillage(int villageId) {
    this.SetEditingVillage(villageId, false);
  }

  /// <summary>
  /// Stores the new village id first, and with isReset clears the editing unit only if the id
  /// actually changed. Limits come from that village, or from the home base if it is missing. If
  /// neither exists, a reload exception goes to the game model and the limits stay as they were.
  /// </summary>
  public void SetEditingVillage(int villageId, bool isReset) {
    var oldVillageId = this.controller.MapModel.Village.CurrentVillageId;
    this.controller.MapModel.Village.CurrentVillageId = villageId;
    if (isReset && oldVillageId != this.controller.MapModel.Village.CurrentVillageId) {
      this.controller.CardModel.ResetEditingUnitId();
    }

    IVillage village = this.controller.MapModel.Village.Villages.GetById(villageId);
    if (village == null) {
      village = this.controller.MapModel.Village.Villages.GetById(this.controller.MapModel.Village.HomeBaseVillageId);
    }
    if (village == null) {
      RpcoderException e = new RpcoderException(
        "RELOAD",
        TermDefinition.Instance.VillageNotFound, 
        null
      );
      GameModel.Current.HandleRpcoderException(e);
      return;
    }

    this.deckCostLimit = village.CardCostLimit;
    // The troop maximum changes only when troops are tracked.
    if (this.useTroop) {
      this.deckTroopsMax = village.VillageTroopMax;
    }
    this.UpdateCombatPower();
  }

  /// <summary>
  /// Slot-ordered ids with null for empty slots, the same shape as GetCurrentCardIds.
  /// </summary>
  public List<int?> GetEditingCardList() {
    List<int?> EditingDeckCardIDs = new List<int?>();
    foreach (DeckView.DeckStruct deckStr in this.deckStruct) {
      if (deckStr.gameObject != null) {
        EditingDeckCardIDs.Add(this.GetCardId(deckStr.gameObject));
      } else {
        EditingDeckCardIDs.Add(null);
      }
    }
    return EditingDeckCardIDs;
  }

  /// <summary>
  /// Handles a card dropped from the card list. If it lands on a slot and the controller accepts
  /// it, that slot's card is replaced; a rejected card shows the controller's message. The drag
  /// ends in every case.
  /// </summary>
  public void SetCardInDeck(GameObject dragCardPrefab) {
    int outOverrideIndex;
    if (this.deckView.isBehindDeck(dragCardPrefab, this.deckStruct, out outOverrideIndex)) {

      CardThumbnailView thumbnail = dragCardPrefab.GetComponent<CardThumbnailView>();
      string message;
      if (controller.IsUnitValid(thumbnail.CardId.Value, out message)) {
        this.deckView.OverrideDeck(dragCardPrefab, this.deckStruct[outOverrideIndex]);
        this.UpdateCombatPower();
      } else {
        GameModel.Current.ShowOkDialog(message);
      }
    }
    this.deckView.DragEnd();
  }

  /// <summary>
  /// Handles a released slot card. Over another slot and valid, it is moved through ChangeDeck with
  /// tmp as the target index; if invalid or released elsewhere, it is removed from the deck.
  /// </summary>
  private void ChangeCardFromDeck(DeckView.DeckStruct[] deckStructList, int index) {
    int tmp;
    DeckView.DeckStruct deckStruct = deckStructList[index];
    if (this.deckView.isBehindDeck(deckStruct.gameObject, deckStructList, out tmp)) {

      int cardId = GetCardId(deckStruct.gameObject);
      string message;
      if (controller.IsUnitValid(cardId, out message)) {
        this.deckView.ChangeDeck(deckStructList, index, tmp, deckStruct.gameObject.transform.position);
      } else {
        this.deckView.RemoveCard(deckStruct);
        GameModel.Current.ShowOkDialog(message);
      }
    } else {
      this.deckView.RemoveCard(deckStruct);
    }
    this.deckView.DragEnd();
  }

  /// <summary>
  /// Reloads the slots and ends any drag in progress.
  /// </summary>
  private void UpdateCardDeck() {
    this.InitializeDeckCard();
    this.deckView.DragEnd();
  }

  /// <summary>
  /// Clears the deck-set flag on every slot thumbnail once the cards have been sent for saving.
  /// </summary>
  private void RefreshCardDeck(DeckView.DeckStruct[] deckStructList) {
    foreach (DeckView.DeckStruct str in deckStructList) {
      if (str != null && str.gameObject != null) {
        CardThumbnailView art = str.gameObject.GetComponent<CardThumbnailView>();
        art.isDeckSet = false;
      }
    }
  }


  /// <summary>
  /// Collects the card ids counted toward village limits: cards in the other units of the current
  /// village, skipping the editing unit and any card already in a slot, then the slot cards.
  /// Example: another unit holds 5 and 7 and the slots hold 7 and 9; the result is 5, 9, 7, so 7
  /// counts once. Without villages only slot cards are returned.
  /// </summary>
  private List<int?> GetTotalCards() {
    List<int?> result = new List<int?>();
    if (this.hasVillage) {
      var units = this.controller.CardModel.Units.GetByVillageId(controller.MapModel.Village.CurrentVillageId);
      foreach (var unit in units) {
        if (unit.UnitId == this.controller.CardModel.EditingUnitId) { // カードデッキ部分は除外するためスキップ
          continue;
        }
        foreach (int? id in unit.CardIds) {
          if (id != null) {
            // ユニットで登録しているカードと編集中のカードに重複を出させないように
            if (this.IsDeckSetCard(id) == false) {
              result.Add((int)id);
            }
          }
        }
      }
    }
    foreach (int? id in this.GetCurrentCardIds()) {
      if (id != null) {
        result.Add((int)id);
      }
    }
    return result;
  }

  /// <summary>
  /// Assumes the thumbnail has a CardId; casting a null nullable throws InvalidOperationException.
  /// </summary>
  private int GetCardId(GameObject card) {
    var cardPart = card.GetComponent<CardThumbnailView>();
    return (int)cardPart.CardId;
  }

  /// <summary>
  /// Returns three entries indexed by slot, with null where a slot struct or its card is missing.
  /// </summary>
  public int?[] GetCurrentCardIds() {
    int?[] currentCardIds = new int?[3];
    for (int i = 0; i < 3; i++) {
      int? c = null;
      if (this.deckStruct[i] != null) {
        GameObject obj = this.deckStruct[i].gameObject;
        if (obj != null) {
          c = this.GetCardId(obj);
        }
      }
      currentCardIds[i] = c;
    }
    return currentCardIds;
  }

  /// <summary>
  /// True when a non-null id matches one of the current slot cards.
  /// </summary>
  private bool IsDeckSetCard(int? cardId) {
    if (cardId != null) {
      foreach (int? id in this.GetCurrentCardIds()) {
        if (cardId == id && id != null) {
          return true;
        }
      }
    }
    return false;
  }

  /// <summary>
  /// True when at least one slot holds a card.
  /// </summary>
  public bool IsDeckSet() {
    foreach (int? id in this.GetCurrentCardIds()) {
      if (id != null) {
        return true;
      }
    }
    return false;
  }

  /// <summary>
  /// On tap, opening the village list is passed to CheckAndSave as its success callback. When the
  /// cost check fails, nothing is saved and the cost-over warning is shown.
  /// </summary>
  private void OnSelectVillageButton(ref POINTER_INFO ptr) {
    if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
      bool isSaved = CheckAndSave(delegate {
        controller.HideTutorial();
        DeckVillageListView villageListView = unitSelectPanel.GetComponent<DeckVillageListView>();
        villageListView.Initialize(controller, this.SetEditingVillage);
        villageListView.InitializeTutorial(controller.ShowTutorial, controller.HideTutorial);
        panelManager.BringIn(unitSelectPanel);
      });
      if (isSaved == false) {
        this.controller.WarningCostOverDialogWindow();
      }
    }
  }

  /// <summary>
  /// Same save-then-act flow as the village button, here cycling to the next unit.
  /// </summary>
  private void OnToggleUnitButton(ref POINTER_INFO ptr) {
    if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
      bool isSaved = CheckAndSave(delegate {
        this.ChangeUnit();
      });
      if (isSaved == false) {
        this.controller.WarningCostOverDialogWindow();
      }
    }
  }

  /// <summary>
  /// Confirm text reflects the current state. On confirmation the flag flips, and the button text,
  /// detail button and guard belts update from the new value.
  /// </summary>
  private void OnFormationChangeButton(ref POINTER_INFO ptr) {
    if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
      var text = IsRunFormation ? TermDefinition.Instance.FormationConfirmCancel : TermDefinition.Instance.FormationConfirmInvokeText;      
      GameModel.Current.ShowConfirmDialog(text, () => {
        IsRunFormation = !IsRunFormation;
        ChangeFormationButtonText(IsRunFormation);
        ChangeFormationDetailButtonControlEnabled(IsRunFormation);
        ChangeActiveFormationSlotBelt(IsRunFormation);
      });
    }
  }

  private void ChangeFormationButtonText(bool isRunningFormation) {
    var text = isRunningFormation ? TermDefinition.Instance.FormationOnEffectText : TermDefinition.Instance.FormationOffEffectText;
    this.formationChangeButton.Text = text;
  }

  private void ChangeFormationDetailButtonControlEnabled(bool isRunningFormation) {
    this.formationEffectDetailButton.controlIsEnabled = isRunningFormation;
  }

  private void ChangeActiveFormationSlotBelt(bool isRunningFormation) {
    Utility.SetActiveRecursively(this.formationGuardBelts, isRunningFormation);
  }

  /// <summary>
  /// The detail view is created once and reused. Its positions come from the formation master entry
  /// of the chain-duel editing deck or of the regular duel deck.
  /// </summary>
  private void OnFormationEffectDetailButton(ref POINTER_INFO ptr) {
    if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
      if (this.formationEffectDetailView == null) {
        this.formationEffectDetailView = Utility.InstantiateGetComponent<FormationEffectDetailView>(gameObject, this.formationEffectDetailViewPrefab);
        this.formationEffectDetailView.Initialize();
      }
      this.formationEffectDetailView.Open();
      var duelModel = GameModel.Current.Duel;
      var formations = GameModel.Current.Master.SmallMasters.Data.FormationMaster;
      var formationId = IsChainDuel ? duelModel.ChainDuel.GetCurrentEditingDeck().FormationId : duelModel.Deck.FormationId;
      this.formationEffectDetailView.SetParams(formations[formationId].FormationPositions);
    }
  }

  /// <summary>
  /// Leaves the chain-duel unit switch to whoever set OnCurrentUnitChange.
  /// </summary>
  private void OnCurrentUnitChangeButton(ref POINTER_INFO ptr) {
    if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
      if (this.OnCurrentUnitChange != null) {
        this.OnCurrentUnitChange.Invoke();
      }
    }
  }

  /// <summary>
  /// Order matters: the slot cards are written to the chain-duel model before advancing, because
  /// the reload that follows destroys the slot cards and would discard unsaved edits.
  /// </summary>
  public void ChangeCurrentEditingDeck() {
    var chainDuel = GameModel.Current.Duel.ChainDuel;
    // 現在の編集デッキに上書きしておく
    UpdateChainDuelEditingDeck();
    // 次の編集デッキに移行
    chainDuel.MoveToNextEditingDeck();
    // 次のデッキに表示も更新する
    UpdateCardDeck();
    this.deckView.UpdateCardList();
  }

  public void UpdateChainDuelEditingDeck() {
    var chainDuel = GameModel.Current.Duel.ChainDuel;
    chainDuel.SetEditingDeckCards(GetCurrentCardIds().ToList());
  }

  /// <summary>
  /// Cycles to the next unit in the current village, wrapping to the first. Example: with 3 units
  /// and the editing unit at index 2, the next is index 0; an editing unit not in the list (index
  /// -1) also moves to index 0.
  /// </summary>
  private void ChangeUnit() {
    var units = this.controller.CardModel.Units.GetByVillageId(controller.MapModel.Village.CurrentVillageId);
    this.ChangeUnitButtonState();
    int currentUnitIndex = units.FindIndex(x => x.UnitId == this.controller.CardModel.EditingUnitId);
    int nextUnitIndex = units.Count - 1 > currentUnitIndex ? currentUnitIndex + 1 : 0;
    int nextUnitId = units[nextUnitIndex].UnitId;
    this.controller.CardModel.EditingUnitId = nextUnitId;
  }

  /// <summary>
  /// Unit switching is enabled only when the village has more than one unit; a hidden button is
  /// left alone.
  /// </summary>
  private void ChangeUnitButtonState() {
    if (toggleUnitButton != null && !toggleUnitButton.IsHidden()) {
      var units = this.controller.CardModel.Units.GetByVillageId(controller.MapModel.Village.CurrentVillageId);
      toggleUnitButton.controlIsEnabled = units.Count > 1;
    }
  }

  /// <summary>
  /// pos must be 0 to 2.
  /// </summary>
  public Vector3 GetDeckPos(int pos) {
    return this.deckPosTable[pos];
  }

  /// <summary>
  /// Checks village-wide cost and troops only when the editing unit exists and can be edited;
  /// otherwise the save proceeds as valid. When valid, the slot ids and onSuccess go to
  /// SetUnitCardCharacter and the slot thumbnails are unflagged. Returns whether the check passed.
  /// </summary>
  public bool CheckAndSave(Action onSuccess) {
    bool isValidCost = true;
    var unit = this.controller.CardModel.GetEditingUnit();
    if (unit != null && unit.CanEdit()) {
      var cardIdList = this.GetTotalCards();
      double totalCost = this.controller.CardModel.GetTotalCost(cardIdList);
      var totalTroopCount = this.controller.CardModel.GetTotalTroopCount(cardIdList);
      var villageCost = this.controller.MapModel.Village.CurrentVillage;
      isValidCost = villageCost.ValidateCost(totalCost, totalTroopCount);
    }
    if (isValidCost) {
      int?[] listIds = this.GetCurrentCardIds();
      this.controller.CardModel.SetUnitCardCharacter(this.controller.MapModel.Village.CurrentVillageId, this.controller.CardModel.EditingUnitId, listIds, onSuccess);
      this.RefreshCardDeck(this.deckStruct);
    }
    return isValidCost;
  }
}
