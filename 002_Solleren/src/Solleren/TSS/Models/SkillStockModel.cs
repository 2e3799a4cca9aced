/*
 * Wraps the server calls for skill stocks and keeps a client-side copy of the stock list and its
 * count. GetSkillStock fetches the list only while isStockListLoaded is false and otherwise hands
 * back the cached list. ReserveSkillStock and UnionAddSkillStock clear that flag on success, so
 * the next GetSkillStock asks the server again. DeleteSkillStock instead replaces the list with
 * the one the server returns and raises OnUpdateSkillStock.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models
{
	public class SkillStockModel : ModelBase
	{
		public SkillStockModel(GameModel game) : base(game)
		{
			this.stockSkillList = new List<SkillStock>();
		}

		/// <summary>
		/// Holds whichever count arrived last: the list length from GetSkillStock or
		/// DeleteSkillStock, or the server's StockQuantity from CheckSkillStock.
		/// </summary>
		public int SkillStockCount { get; private set; }

		/// <summary>
		/// False means stockSkillList may be stale; reserve and union-add reset it so the next
		/// GetSkillStock reloads from the server.
		/// </summary>
		private bool isStockListLoaded = false;

		private List<SkillStock> stockSkillList = new List<SkillStock>();

		public int GetMaxStockNum()
		{
			return this.Game.Master.SmallMasters.Data.SkillStockLimit;
		}

		/// <summary>
		/// On success, each non-null card in the response replaces its entry in cardModel.Cards,
		/// and null entries are skipped. The task is returned after it starts, so callers can
		/// attach their own completion handlers.
		/// </summary>
		public Solleren.IteratorTasks.Task<ReserveSkillStockResponse> ReserveSkillStock(CardModelBase cardModel, int cardId, int skillId) {
			var t = this.Game.Api.ReserveSkillStockAsync(cardId, skillId);
			t.OnComplete(
				(Solleren.IteratorTasks.Task<ReserveSkillStockResponse> t2) => {
					if (t2.Error == null) {
						this.isStockListLoaded = false;
						foreach (CardCharacter changedCard in t2.Result.Cards) {
							if (changedCard == null) {
								continue;
							}
							cardModel.Cards.Replace(changedCard);
						}
					}
				}
			);
			this.Game.StartTask(t);

			return t;
		}

		public Solleren.IteratorTasks.Task<UnionAddSkillStockResponse> UnionAddSkillStock(int cardId, int stockId) {
			var t = this.Game.Api.UnionAddSkillStockAsync(cardId, stockId);
			t.OnComplete(
				(Solleren.IteratorTasks.Task<UnionAddSkillStockResponse> t2) => {
					if (t2.Error == null) {
						this.isStockListLoaded = false;
					}
				}
			);
			this.Game.StartTask(t);
			return t;
		}

		/// <summary>
		/// 技ストック一覧取得
		/// </summary>
		/// <param name="callback">コールバック</param>
		public void GetSkillStock(System.Action<List<SkillStock>> callback)
		{
			// If the request fails, the callback is never called and the flag stays false, so the
			// next call retries.
			if (this.isStockListLoaded == false) {
				Solleren.IteratorTasks.Task<GetSkillStockResponse> t = this.Game.Api.GetSkillStockAsync();
				t.OnComplete(
					(Solleren.IteratorTasks.Task<GetSkillStockResponse> t2) => {
						if (t2.Error == null) {
							this.isStockListLoaded = true;
							this.stockSkillList = t2.Result.SkillStock;
							this.SkillStockCount = this.stockSkillList.Count;
							callback(this.stockSkillList);
						}
					}
				);
				this.Game.StartTask(t);
			} else {
				callback(this.stockSkillList);
			}
		}

		/// <summary>
		/// スキルストック数取得
		/// </summary>
		/// <param name="cardId">カードID</param>
		/// <param name="skillId">スキルID</param>
		/// <param name="callback">コールバック</param>
		public void CheckSkillStock(int cardId, int skillId, System.Action<CheckSkillStockResponse> callback) {
			Solleren.IteratorTasks.Task<CheckSkillStockResponse> t = this.Game.Api.CheckSkillStockAsync(cardId, skillId);
			t.OnComplete(
				(Solleren.IteratorTasks.Task<CheckSkillStockResponse> t2) => {
					if (t2.Error == null) {
						this.SkillStockCount = t2.Result.StockQuantity;
						callback(t2.Result);
					}
				}
			);

			this.Game.StartTask(t);
		}

		/// <summary>
		/// スキルストック破棄
		/// </summary>
		/// <param name="stockId">Stock identifier.</param>
		public Solleren.IteratorTasks.Task<DeleteSkillStockResponse> DeleteSkillStock(int stockId )
		{
		    // EndIndicator runs in the completion handler whether or not the call failed, so each
		    // BeginIndicator is matched.
		    GameModel.Current.IndicatorController.BeginIndicator();

			Solleren.IteratorTasks.Task<DeleteSkillStockResponse> t = this.Game.Api.DeleteSkillStockAsync(stockId);
			
			t.OnComplete(
				(Solleren.IteratorTasks.Task<DeleteSkillStockResponse> t2) => {
					GameModel.Current.IndicatorController.EndIndicator();
					if (t2.Error == null) {
						// Replaces the cache with the server's list but leaves isStockListLoaded
						// unchanged.
						this.stockSkillList = t2.Result.SkillStock;
						this.SkillStockCount = this.stockSkillList.Count;

						if (this.OnUpdateSkillStock != null) {
							this.OnUpdateSkillStock(this.stockSkillList);
						}
					}
				}
			);
		    
		    this.Game.StartTask(t);
			return t;
		}

		public Action<List<SkillStock>> OnUpdateSkillStock;
	}
}
