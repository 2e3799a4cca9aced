/*
 * Holds the player's present box list, loads it from the server, removes received presents and
 * serves sorted pages of it. GetPresentItemList replaces the whole list and resets SortOrder to
 * None, so the next GetPresentSorted call sorts again. ReceivePresentItem removes only the ids the
 * server reports as received, leaving the current order intact. SortOrder records which order the
 * list is in, so GetPresentSorted sorts in place only when the requested order differs.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Solleren.TSS.RPC;
using Solleren.TSS.TssObject;
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Tasks;

namespace Solleren.TSS.Models
{
	public class PresentBoxModel : ModelBase
	{
		public List<PresentItem> PresentItemList { get; set; }
		/// <summary>
		/// Order the list currently has; None means it has not been sorted since it was loaded.
		/// </summary>
		PresentSortOrder SortOrder { get; set; }
		
		public enum PresentSortOrder
		{
			Received_Date, //受取日（新しい順）
			Rarity,        //カードレアリティ順
			Ticket,        //チケット系
			Resource,      //リソース系
			Other,         //その他
			None,
		}

		public enum PresentTyoe {
			Card,
			Ticket,
			Resource,
			Other
		}

		public int PresentCount {
			get { return PresentItemList.Count; }
		}
		
		public PresentBoxModel (GameModel game) : base(game)
		{
			this.PresentItemList = new List<PresentItem>();
			this.SortOrder = PresentSortOrder.None;
		}

		/// <summary>
		/// プレゼントBOXを取得する
		/// </summary>
		public Task<GetPresentItemListResponse> GetPresentItemList()
		{
			var task = Game.Api.GetPresentItemListAsync()
				.OnComplete(res => {
					if (res.Error == null) {
						this.SortOrder = PresentSortOrder.None;
						this.PresentItemList = res.Result.PresentItems;
					}
				});
			Game.StartTask(task);
			return task;
		}


		/// <summary>
		/// プレゼントを受け取る(非同期)
		/// </summary>
		public Task<ReceivePresentItemResponse> ReceivePresentItem(List<int> presentIds, bool isExcessResourceReceive)
		{
			var task = Game.Api.ReceivePresentItemAsync(presentIds, isExcessResourceReceive)
				.OnComplete(res => {
					if (res.Error == null) {
						// User points are replaced with the value from the response, not added to.
						GameModel.Current.User.UserPoint = res.Result.UserPoint;

						// Ids the server did not return stay in the list, and returned ids not
						// found in the list are ignored.
						foreach (int receivePresentId in res.Result.ReceivedPresentIds) {
							PresentItem target = this.PresentItemList.Find (x => x.PresentId == receivePresentId);
							if( target != null ) 
								this.PresentItemList.Remove (target);
						}
					}
				});
			Game.StartTask(task);
			return task;
		}

		/// <summary>
		/// プレゼント取得順を取得する
		/// </summary>
		public List<PresentItem> GetPresentSorted(PresentSortOrder sortOrder, int pageIndex, int pageSize, out int pageCount)
		{
			if(this.PresentItemList == null) {
				pageCount = 0;
				return new List<PresentItem>();
			}

			// Page count rounds up: 23 items with pageSize 10 gives 3 pages.
			pageCount = (int)Math.Ceiling((float)(this.PresentItemList.Count() / (float)pageSize));;
			// pageIndex is zero-based; index 2 with pageSize 10 skips 20 items and, with 23 items,
			// returns the last 3.
			int skipCount = pageIndex * pageSize;
				
			//現在のソートと内容が異なる場合はリストを並び替え
			if(this.SortOrder != sortOrder) {
				this.SortPresentList(sortOrder);
				this.SortOrder = sortOrder;
			}
			
			return this.PresentItemList.Skip(skipCount).Take(pageSize).ToList();
		}
		
		/// <summary>
		/// プレゼントBOXのリストをソートする
		/// </summary>
		/// <param name="sortOrder">並び替え順</param>
		void SortPresentList(PresentSortOrder sortOrder)
		{
			// Comparator for List.Sort, where a negative result puts a first. Every order falls
			// back to higher PresentId first, so ids 3, 7, 5 become 7, 5, 3.
			this.PresentItemList.Sort((a,b) =>
			{
				//受取日（新しい順）
				if (sortOrder == PresentSortOrder.Received_Date) {
					return b.PresentId - a.PresentId;
					
				} else if (sortOrder == PresentSortOrder.Rarity) {
					//カードレアリティ順
					var cardA = GameModel.Current.Master.GetCardMaster (a.CardNumber.HasValue ? a.CardNumber.Value : -1);
					var cardB = GameModel.Current.Master.GetCardMaster (b.CardNumber.HasValue ? b.CardNumber.Value : -1);

					if (cardA == null && cardB == null) {
						return b.PresentId - a.PresentId;
					} else if (cardA != null && cardB == null) {
						return -1;
					} else if (cardA == null && cardB != null) {
						return 1;
					} else if (cardB.Rarity - cardA.Rarity == 0) {
						return b.PresentId - a.PresentId;
					} else {
						// Higher rarity first: if b has rarity 5 and a has 3, this returns 2,
						// placing b before a.
						return cardB.Rarity - cardA.Rarity;
					}

				} else if (sortOrder == PresentSortOrder.Ticket) {
					// チケット
					if (a.PresentType == (int)PresentTyoe.Ticket && b.PresentType != (int)PresentTyoe.Ticket) {
						return -1;
					} else if (a.PresentType != (int)PresentTyoe.Ticket && b.PresentType == (int)PresentTyoe.Ticket) {
						return 1;
					} else {
						return b.PresentId - a.PresentId;
					}

				} else if (sortOrder == PresentSortOrder.Resource) {
					// リソース
					if (a.PresentType == (int)PresentTyoe.Resource && b.PresentType != (int)PresentTyoe.Resource) {
						return -1;
					} else if (a.PresentType != (int)PresentTyoe.Resource && b.PresentType == (int)PresentTyoe.Resource) {
						return 1;
					} else {
						return b.PresentId - a.PresentId;
					}

				} else if (sortOrder == PresentSortOrder.Other) {
					// その他
					if (a.PresentType == (int)PresentTyoe.Other && b.PresentType != (int)PresentTyoe.Other) {
						return -1;
					} else if (a.PresentType != (int)PresentTyoe.Other && b.PresentType == (int)PresentTyoe.Other) {
						return 1;
					} else {
						return b.PresentId - a.PresentId;
					}
				}
				// Reached for None, which gives the same order as Received_Date.
				return b.PresentId - a.PresentId;
			});
		}
	}
}
