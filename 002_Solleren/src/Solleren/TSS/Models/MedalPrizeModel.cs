/*
 * Caches the medal prize list from Game.Api, fetching it on the first GetMedalPrizeList call and
 * serving later calls from memory. ExchangeMedalPrize calls the exchange API and, on success,
 * stores the returned user points, swaps the exchanged item into the cache, drops items whose
 * exchange count reached zero and re-sorts by the remembered order. GetMedalPrizeSorted filters
 * the same cache, sorts it only when the requested order differs from the remembered one, and
 * returns one page. The cache is empty until a fetch succeeds, so paging before that returns
 * nothing.
 */
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.Models
{
    /// <summary>
    /// メダル交換情報を取り扱うモデルクラス。
    /// </summary>
    public class MedalPrizeModel : ModelBase
    {
        /// <summary>
        /// Set only after a successful fetch, so a failed fetch leaves it false and the next call
        /// fetches again.
        /// </summary>
        private bool isMedalPrizeListLoaded;
        /// <summary>
        /// Remembers the order the cached list is in; while it is None, no sort has been applied.
        /// </summary>
        private MedalPrizeSortOrder sortOrder = MedalPrizeSortOrder.None;

        /// <summary>
        /// メダルソートオーダー。
        /// </summary>
        public enum MedalPrizeSortOrder
        {
            Cost_Id_Ascending,
            Cost_Id_Descending,
            Exchange_Ascending,
            Card_Cost_Ascending,
            Ticket_Cost_Ascending,
            Recent_Id,
            /// <summary>
            /// The comparer has no branch for None and returns 0 for every pair.
            /// </summary>
            None,
            // Names the medal shop's sort list uses for the orders above. As aliases they leave
            // None the last value. NewPrizeDesc, the shop's initial value, is none of its orders.
            Cost = Cost_Id_Ascending,
            Cost_Desc = Cost_Id_Descending,
            NewPrize = Recent_Id,
            NewPrizeDesc = None
        }

        /// <summary>
        /// メダル交換品の種類。
        /// </summary>
        public enum PrizeType
        {
            /// <summary>
            /// Compared with the int PrizeType of each item in the Card_ and Ticket_ sorts.
            /// </summary>
            Card = 0,
            Ticket = 1
        }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public MedalPrizeModel(GameModel game)
            : base(game)
        {
            // Starting empty lets paging and sorting run before the first fetch without a null
            // list.
            MedalPrizeList = new List<MedalPrizeItem>();
        }

        /// <summary>
        /// 現在のソート状態。
        /// </summary>
        public MedalPrizeSortOrder SortOrder
        {
            get { return this.sortOrder; }
            private set { sortOrder = value; }
        }

        /// <summary>
        /// メダル交換品リスト。
        /// </summary>
        private List<MedalPrizeItem> MedalPrizeList { get; set; }

        /// <summary>
        /// メダル交換品リストを取得して、コールバック。
        /// </summary>
        /// <param name="callback"></param>
        public void GetMedalPrizeList(Action<List<MedalPrizeItem>> callback)
        {
            // Calls made before the first fetch completes each start their own request and each
            // get their own callback.
            if (!this.isMedalPrizeListLoaded)
            {
                var task = Game.Api.GetMedalPrizeListAsync()
                    .OnComplete(t =>
                    {
                        // On error the callback is never invoked and the loaded flag stays false.
                        if (t.Error != null)
                            return;

                        isMedalPrizeListLoaded = true;
                        MedalPrizeList = t.Result.MedalPrizes;
                        callback(MedalPrizeList);
                    });

                // Callers get the result only through the callback; no task is handed back.
                Game.StartTask(task);
            }
            else
            {
                callback(MedalPrizeList);
            }
        }

        /// <summary>
        /// メダル交換所交換APIを返却。
        /// </summary>
        /// <param name="prizeId"></param>
        public Task<ExchangeMedalPrizeResponse> ExchangeMedalPrize(int prizeId)
        {
            var task = Game.Api.ExchangeMedalPrizeAsync(prizeId)
                .OnComplete(t =>
                {
                    // On error neither the user points nor the cached list change.
                    if (t.Error != null)
                        return;

                    // 交換後のユーザーポイントを反映
                    GameModel.Current.User.UserPoint = t.Result.UserPoint;

                    // 交換したアイテムを反映
                    var medalPrizeItem = MedalPrizeList.Where(mp => mp.PrizeId.Equals(t.Result.MedalPrize.PrizeId)).SingleOrDefault();
                    // SingleOrDefault throws if two cached items share the PrizeId, so ids must be
                    // unique; a prize missing from the cache is not added.
                    if (medalPrizeItem != null)
                    {
                        MedalPrizeList.Remove(medalPrizeItem);
                        // The new item goes to the end of the list; the re-sort below moves it
                        // into place unless the order is None.
                        MedalPrizeList.Add(t.Result.MedalPrize);

                        // exchange countが0になったアイテムは削除する
                        MedalPrizeList = MedalPrizeList.FindAll(mp => mp.ExchangeCount == null || mp.ExchangeCount > 0);
                        // Re-sorting with the remembered order keeps the pages served by
                        // GetMedalPrizeSorted consistent after an exchange.
                        SortMedalPrizeList(this.SortOrder);
                    }
                });

            Game.StartTask(task);
            return task;
        }

        /// <summary>
        /// ソートされたメダル交換品リストを返却。
        /// </summary>
        /// <param name="sortOrder"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public List<MedalPrizeItem> GetMedalPrizeSorted(MedalPrizeSortOrder sortOrder, int pageIndex, int pageSize, out int pageCount)
        {
            // exchange countが0になったアイテムは一度削除
            MedalPrizeList = MedalPrizeList.FindAll(t => t.ExchangeCount == null || t.ExchangeCount > 0);

            // ページ数を取得
            pageCount = (int)Math.Ceiling(MedalPrizeList.Count() / (float)pageSize);

            // ページ数を元に、パラメータを算出
            int index = pageIndex * pageSize;

            // Asking again for the current order skips sorting and reuses the list as it stands.
            if (this.SortOrder != sortOrder) 
            {
                this.SortMedalPrizeList(sortOrder);

                // ソーティング動作済の状態として反映
                this.SortOrder = sortOrder;
            }
            // With 23 items and pageSize 10, pageCount is ceil(2.3) = 3; pageIndex 2 gives index
            // 20, so three items come back, and an index past the end returns an empty list.
            return MedalPrizeList.Skip(index).Take(pageSize).ToList();
        }

        private void SortMedalPrizeList(MedalPrizeSortOrder sortOrder)
        {
            // Every branch breaks ties by PrizeId, so with unique ids the result does not depend
            // on the input order.
            MedalPrizeList.Sort(delegate(MedalPrizeItem a, MedalPrizeItem b)
            {
                if (sortOrder == MedalPrizeSortOrder.Cost_Id_Ascending)
                {
                    // Lower cost first; for equal costs 5 and 5 with ids 3 and 7, id 3 comes
                    // first.
                    if (a.PrizeCost != b.PrizeCost)
                        return a.PrizeCost < b.PrizeCost ? -1 : 1;
                    return a.PrizeId < b.PrizeId ? -1 : 1;
                }
                else if (sortOrder == MedalPrizeSortOrder.Cost_Id_Descending)
                {
                    // Higher cost first; for equal costs the higher PrizeId comes first.
                    if (a.PrizeCost != b.PrizeCost)
                        return a.PrizeCost >= b.PrizeCost ? -1 : 1;
                    return a.PrizeId > b.PrizeId ? -1 : 1;
                }
                else if (sortOrder == MedalPrizeSortOrder.Exchange_Ascending)
                {
                    // A null count (no exchange limit) sorts after every limited count.
                    if (a.ExchangeCount != b.ExchangeCount)
                        return b.ExchangeCount == null || a.ExchangeCount < b.ExchangeCount ? -1 : 1;
                    // Equal counts, including two unlimited ones, put the higher PrizeId first.
                    return a.PrizeId > b.PrizeId ? -1 : 1;
                }
                else if (sortOrder == MedalPrizeSortOrder.Card_Cost_Ascending)
                {
                    // Card prizes come before every other type, then lower cost, then lower
                    // PrizeId.
                    if (a.PrizeType != b.PrizeType)
                        return a.PrizeType == (int)PrizeType.Card ? -1 : 1;
                    if (a.PrizeCost != b.PrizeCost)
                        return a.PrizeCost < b.PrizeCost ? -1 : 1;
                    return a.PrizeId < b.PrizeId ? -1 : 1;
                }
                else if (sortOrder == MedalPrizeSortOrder.Ticket_Cost_Ascending)
                {
                    // Ticket prizes come before every other type, then lower cost, then lower
                    // PrizeId.
                    if (a.PrizeType != b.PrizeType)
                        return a.PrizeType == (int)PrizeType.Ticket ? -1 : 1;
                    if (a.PrizeCost != b.PrizeCost)
                        return a.PrizeCost < b.PrizeCost ? -1 : 1;
                    return a.PrizeId < b.PrizeId ? -1 : 1;
                }
                else if (sortOrder == MedalPrizeSortOrder.Recent_Id)
                {
                    // Smaller AddedDay first; on the same day the higher PrizeId comes first.
                    if (a.AddedDay != b.AddedDay)
                        return a.AddedDay < b.AddedDay ? -1 : 1;
                    return a.PrizeId > b.PrizeId ? -1 : 1;
                }

                // Reached for None or any other value, leaving the order unspecified.
                return 0;
            });
        }
    }
}
