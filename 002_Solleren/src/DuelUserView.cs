/*
 * Fills one side of the duel report screen with a player's name, grade icon, total combat power,
 * team name or chain order icon, and three card columns. Both SetUserData overloads copy the cards
 * into a shared list and call SetUnitData. SetUnitData creates the columns once under the deck
 * strip, then shows, fills and positions them by formation. SetHpAnimation later redraws each
 * shown card's HP for the interpolation value the report panel passes in.
 */
using UnityEngine;
using System.Collections.Generic;
using Solleren.Extensions;
using Solleren.TSS.Master;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class DuelUserView : MonoBehaviour
{
    /// <summary>
    /// Number of card columns. cards is indexed 0 to 2 directly, so each user must supply at least
    /// this many entries, and a null entry hides its column.
    /// </summary>
    private const int UnitMax = 3;

    [SerializeField]
    private SpriteText teamName;

    /// <summary>
    /// ランクバトル表示
    /// </summary>
    [SerializeField]
    private SimpleSprite rankBattleSprite;

    /// <summary>
    /// デュエルランク
    /// </summary>
    [SerializeField]
    private SimpleSprite duelRankIcon;

    /// <summary>
    /// ユーザー名
    /// </summary>
    [SerializeField]
    private SpriteText userName;

    /// <summary>
    /// 総合戦闘力
    /// </summary>
    [SerializeField]
    private SpriteText combatPower;

    [SerializeField]
    private GameObject duelCardColumnPrefab;

    [SerializeField]
    private DuelReportDeckView deckView;

    [SerializeField]
    private ChainDuelEffectOrderIconView orderIcon;

    private List<DuelCardColumn> cardColumns;

    private List<IDuelReportCard> cards = new List<IDuelReportCard>();

    public DuelReportDeckView DeckView
    {
        get { return deckView; }
    }

    public void SetUserData(DuelUser duelUser, DuelReport report, bool isOwn)
    {
        // Cleared first because the view is reused for every report and chain battle.
        cards.Clear();
        foreach (var cardAndHp in duelUser.Card)
        {
            var card = cardAndHp;
            cards.Add(card);
        }

        SetUnitData(duelUser.FormationId, isOwn);
        // A null battle type hides the rank battle marker; the chain overload passes null.
        this.SetRankUpOrDownSprite(duelUser.BattleType);

        userName.Text = duelUser.Name;
        combatPower.Text = TermDefinition.Instance.TotalCombatPower + " " + duelUser.CombatPower.ToString();

        duelRankIcon.SetUVs(DuelViewModel.GetDuelRankIconUVs(duelUser.Grade));

        Utility.SetActive(orderIcon.gameObject, false);

        var leagueReport = report.LeagueDuelReport;
        // Team names appear only for league reports; other reports blank the label.
        if (leagueReport != null)
        {
            teamName.Text = isOwn ? leagueReport.OwnTeamName : leagueReport.OpponentTeamName;
        }
        else
        {
            teamName.Text = string.Empty;
        }
    }

    public void SetUserData(ChainDuelUser user, ChainDuelReportDeck deck, bool isOwn)
    {
        cards.Clear();
        foreach (var cardAndHp in deck.Card)
        {
            cards.Add(cardAndHp);
        }
        SetUnitData(deck.FormationId, isOwn);
        this.SetRankUpOrDownSprite(null);

        userName.Text = user.Name;
        combatPower.Text = TermDefinition.Instance.TotalCombatPower + " " + deck.CombatPower.ToString();

        duelRankIcon.SetUVs(DuelViewModel.GetDuelRankIconUVs(user.Grade));

        teamName.Text = string.Empty;

        // The deck's order name is looked up in the chain duel's order list. When it is found, its
        // index becomes the icon type, and a list of exactly two names sets isTwoPlayers.
        int index = GameModel.Current.Duel.ChainDuel.OrderNames.IndexOf(deck.OrderName);
        if (index != -1)
        {
            Utility.SetActive(orderIcon.gameObject, true);
            var orderType = (ChainDuelEffectOrderIconView.OrderType)index;
            var directionType = isOwn ? ChainDuelEffectOrderIconView.DirectionType.OWN : ChainDuelEffectOrderIconView.DirectionType.OPPONENT;
            var isTwoPlayers = GameModel.Current.Duel.ChainDuel.OrderNames.Count == 2;
            orderIcon.SetImage(orderType, directionType, isTwoPlayers);
        }
    }

    private void SetRankUpOrDownSprite(int? battleType)
    {
        if (battleType == null)
        {
            rankBattleSprite.Hide(true);
            return;
        }

        rankBattleSprite.Hide(false);
        rankBattleSprite.SetUVs(DuelViewModel.GetRankBattleSpriteUVs(battleType));
    }

    /// <summary>
    /// フォーメーションデータをセットする
    /// </summary>
    private void SetUnitData(int formationId, bool isOwn)
    {
        //Prefabを生成してDuelCardColumnを取得する
        if (cardColumns == null)
        {
            // Columns are built only on the first call and parented to the deck strip so they move
            // with its animations. Example: own columns sit at x -31 and opponent columns at 31,
            // with y 47, -4 and -55 for i 0, 1 and 2.
            cardColumns = new List<DuelCardColumn>();

            for (var i = 0; i < UnitMax; i++)
            {
                var g = Instantiate(this.duelCardColumnPrefab) as GameObject;
                g.transform.parent = deckView.gameObject.transform;
                g.transform.localPosition = new Vector3(isOwn ? -31 : 31, 47f - 51f * i, -0.1f);
                var c = g.GetComponent<DuelCardColumn>();
                if (c != null)
                {
                    cardColumns.Add(c);
                }
            }
        }

        //フォーメーション情報がないなら表示しない
        var isSetFormation = formationId != 0;
        var formationMaster = GameModel.Current.Master.SmallMasters.Data.FormationMaster[formationId];

        for (var i = 0; i < UnitMax; i++)
        {
            if (cards[i] != null)
            {
                this.cardColumns[i].ToggleDisplay(true);
                this.cardColumns[i].SetData(cards[i], isOwn);
                if (isSetFormation)
                {
                    // Entry i of the formation's positions gives the slot for card i.
                    var position = (DuelModel.FormationPositionType)formationMaster.FormationPositions[i].PositionId;
                    this.cardColumns[i].SetFormationPosition(position, isOwn);
                }
            }
            else
            {
                this.cardColumns[i].ToggleDisplay(false);
            }
        }
    }

    /// <summary>
    /// 0~1のdeltaの値からHPを表示する。発光アニメーションもここで再生。
    /// </summary>
    /// <param name="delta">0~1の補間値</param>
    public void SetHpAnimation(float delta)
    {
        for (var i = 0; i < UnitMax; i++)
        {
            // Null card slots were hidden in SetUnitData and are skipped here; each shown column
            // gets the HP its report card gives for delta.
            if (cards[i] != null)
            {
                var columns = this.cardColumns[i];
                columns.SetHp(columns.DuelReportCard.GetHP(delta));
            }
        }
    }
}
