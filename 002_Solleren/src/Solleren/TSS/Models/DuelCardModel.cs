/*
 * Card model for duel decks. Its card list is fetched from the duel-card API, and card limits are
 * read from the main card model. HP, morale and troop queries return fixed values: HP rate 100,
 * the max HP text, a hidden gauge, morale 100 and zero troops.
 */
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models
{
	public class DuelCardModel : CardModelBase  
	{
		public override int MaxCardNum
		{
			get{ return GameModel.Current.Card.MaxCardNum; }
		}

		public override int RewardExtendCardNum
		{
			get{ return GameModel.Current.Card.RewardExtendCardNum; }
		}

		public DuelCardModel(GameModel game, bool isChainDuel) : base(game)
		{
			// The loader gets success and error callbacks, passes the response's Card list to
			// Loaded on success, calls OnError otherwise, and returns the API task.
			this.Cards.LoadAction = (Loaded, OnError) => {
				var api = this.Game.Api;
				return api.GetDuelCardCharacterAsync(isChainDuel).OnComplete((t) => {
					if(t.Error == null ){
						Loaded(t.Result.Card);
					}else{
						OnError();
					}
				});
			};
		}

		public override float GetHpRate(CardMasterPair pair, bool displayBonus) {
			return 100.0f;
		}

		public override string GetHpText(CardMasterPair pair, bool displaysBonus, string maxHpText) {
			return maxHpText;
		}

		public override bool IsHpGaugeHide(bool displaysBonus)
		{
			return true;
		}

		public override int GetNowMorale (int cardId, bool isForceCalc)
		{
			return 100;
		}

		public override int GetNowTroops(int cardId, bool isForceCalc)
		{
			return 0;
		}

		public override int GetTrainTroopCountMax()
		{
			return Game.Master.SmallMasters.Data.TrainTroopCountMax;
		}
	
	}
}
