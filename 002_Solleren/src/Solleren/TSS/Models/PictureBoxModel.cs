/*
 * Keeps the picture-box state: the card numbers the player has registered and the rewards not yet
 * claimed. Both are loaded by GetPictureBoxList and changed by AcquirePictureBoxReward once each
 * request succeeds. It also builds list filters for rarity, element, cost and collabo. Each filter
 * turns a candidate list into OrderSettings, restores its chosen entry from a PlayerPrefs key, and
 * tests cards through a lambda that receives the chosen entry's Type code.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Solleren.IteratorTasks;
using Solleren.TSS.RPC;
using Solleren.TSS.Models.Tasks;

namespace Solleren.TSS.Models
{
    public class PictureBoxModel : ModelBase
    {
        /// <summary>
        /// A selectable list of order settings plus a test; the choice persists in PlayerPrefs
        /// under playerPrefsKeyName only when SaveOrderSetting is called.
        /// </summary>
        public class Filter<Type, Source>
        {
            private Func<int, Source, bool> predicate;
            private string playerPrefsKeyName;

            public Filter(string prefsKey,
                          IEnumerable<Type> candidates,
                          Func<Type, Constant.OrderSetting> converter,
                          Func<int, Source, bool> predicate)
                : this(prefsKey, -1, candidates, converter, predicate)
            {
            }

            public Filter(string prefsKey,
                          int defaultPrefsKey,
                          IEnumerable<Type> candidates,
                          Func<Type, Constant.OrderSetting> converter,
                          Func<int, Source, bool> predicate)
            {
                playerPrefsKeyName = prefsKey;
                OrderSettings = candidates.Select(converter).ToList();
                this.predicate = predicate;

                // Runs after OrderSettings is built, because the restore step searches that list.
                SetCurrentOrderFromPrefs(defaultPrefsKey);
            }

            public List<Constant.OrderSetting> OrderSettings { get; private set; }
            public Constant.OrderSetting CurrentOrderSetting { get; set; }

            private void SetCurrentOrderFromPrefs(int defaultPrefsKey)
            {
                var type = UnityEngine.PlayerPrefs.HasKey(playerPrefsKeyName) ? UnityEngine.PlayerPrefs.GetInt(playerPrefsKeyName) : defaultPrefsKey;

                // A stored or default code that matches no entry falls back to the first entry;
                // with an empty candidate list that indexer throws.
                CurrentOrderSetting = OrderSettings.Find(t => t.Type == type) ?? OrderSettings[0];
            }

            public bool Predicate(Source src)
            {
                // NO_FILTER passes every source without calling the lambda.
                return CurrentOrderSetting.Type == NO_FILTER || predicate(CurrentOrderSetting.Type, src);
            }

            public void SaveOrderSetting()
            {
                UnityEngine.PlayerPrefs.SetInt(playerPrefsKeyName, CurrentOrderSetting.Type);
            }
        }

        public const int NO_FILTER = -1;
        public const int EXCLUDE_COLLABO_FILTER = -2;
        /// <summary>
        /// Rarity codes above this border stand for awakened cards; the card's rarity is the code
        /// minus 100.
        /// </summary>
        public const int AROUSAL_BORDER = 100;

        private const string RarityFilterKeyName = "PictureBoxRarityFilter";
        private const string ElementFilterKeyName = "PictureBoxElementFilter";
        private const string CostFilterKeyName = "PictureBoxCostFilter";
        private const string CollaboFilterKeyName = "PictureBoxCollaboFilter";

        public PictureBoxModel(GameModel game)
            : base(game)
        {
            // Starts empty so HasReward is false until a list is loaded; RegisteredCardNumbers
            // stays null until then.
            rewardItems = new List<PictureBoxRewardItem>();
        }

        /// <summary>
        /// 登録済みカードの一覧
        /// CardStockResponseとはフォーマットが異なることに注意
        /// </summary>
        public List<int> RegisteredCardNumbers { get; private set; }

        private List<PictureBoxRewardItem> rewardItems;
        /// <summary>
        /// 未受け取り報酬の有無
        /// </summary>
        public bool HasReward
        {
            get
            {
                return rewardItems.Count > 0;
            }
        }

        public List<CardCharacterMaster> PublishedCardCharacterMasters
        {
            get
            {
                // Recomputed on each access; a PublicationDate that DateTime.Parse cannot read
                // throws here.
                return GameModel.Current.Master.Cards.Data.FindAll(x =>
                {
                    return x.PublicationDate != null && DateTime.Parse(x.PublicationDate) <= GameModel.Current.Now;
                });
            }
        }

        public Filter<Rarity, CardCharacterMaster> MakeRarityFilter(Func<Rarity, Constant.OrderSetting> converter)
        {
            return new Filter<Rarity, CardCharacterMaster>(RarityFilterKeyName, GetRarityList(), converter,
                                                           (rarity, master) =>
            {
                // For example, code 3 matches cards that are not awakened and have rarity 3, while
                // code 103 matches awakened cards with rarity 3.
                if (rarity <= AROUSAL_BORDER)
                {
                    return !master.HasBeenArousal && (int)master.Rarity == rarity;
                }
                else
                {
                    return master.HasBeenArousal && (int)master.Rarity == (rarity - AROUSAL_BORDER);
                }
            });
        }

        public Filter<Element, CardCharacterMaster> MakeElementFilter(Func<Element, Constant.OrderSetting> converter)
        {
            return new Filter<Element, CardCharacterMaster>(ElementFilterKeyName, GetElementList(), converter,
                                                            (element, master) =>
            {
                return (int)master.Element == element;
            });
        }

        public Filter<int, CardCharacterMaster> MakeCostFilter(Func<int, Constant.OrderSetting> converter)
        {
            return new Filter<int, CardCharacterMaster>(CostFilterKeyName, GetCostList(), converter,
                                                        (cost, master) =>
            {
                return (int)master.Cost == cost;
            });
        }

        public Filter<int, CardCharacterMaster> MakeCollaboFilter(Func<int, Constant.OrderSetting> converter)
        {
            return new Filter<int, CardCharacterMaster>(CollaboFilterKeyName, GetCollaboIdList(), converter,
                                                        (collaboId, master) =>
            {
                // Code -2 keeps only cards with no collabo id; any other code keeps cards whose
                // collabo id equals it.
                if (collaboId == EXCLUDE_COLLABO_FILTER)
                {
                    return master.CollaboId == null;
                }
                else
                {
                    return master.CollaboId == collaboId && master.CollaboId != null;
                }
            });
        }

        public IEnumerable<Rarity> GetRarityList()
        {
            // 絞込みなし
            var filter = new List<Rarity>() { (Rarity)NO_FILTER, Rarity.Legend + AROUSAL_BORDER };
            // Arousal+リミテッド
            return filter.Concat(EnumUtility.RarityValues.Reverse());
        }

        public IEnumerable<Element> GetElementList()
        {
            var elements = new List<Element>();
            // 絞込みなし
            elements.Add((Element)NO_FILTER);
            // 登録可能なElement
            return elements.Concat(EnumUtility.ElementValues.Where(e => e != Element.None));
        }

        public IEnumerable<int> GetCostList()
        {
            // 絞込みなし
            var filter = new List<int>() { NO_FILTER };
            // 登録可能なカードから抽出したリスト
            var collection = filter.Concat(GameModel.Current.Master.Cards.Data.Select(c => (int)c.Cost).Distinct()).ToList();
            collection.Sort();
            return collection;
        }

        public IEnumerable<int> GetCollaboIdList()
        {
            // 絞込みなし
            var filter = new List<int>() { NO_FILTER, EXCLUDE_COLLABO_FILTER };
            // マスター情報から抽出したリスト
            return filter.Concat(GameModel.Current.Master.SmallMasters.Data.CollaboMaster.Select(m => m.CollaboId));
        }

        public Task<GetPictureBoxResponse> GetPictureBoxList()
        {
            var t = Game.Api.GetPictureBoxAsync();
            t.OnComplete(res =>
            {
                if (res.Error == null)
                {
                    // カード図鑑
                    RegisteredCardNumbers = res.Result.CardNumbers.Select(n => n.Value).ToList();
                    // PictureBox
                    rewardItems = res.Result.Rewards;
                }
            });
            Game.StartTask(t);

            return t;
        }

        /// <summary>
        /// 受け取り可能な報酬から１つを返します。
        /// </summary>
        public PictureBoxRewardItem GetFirstRewardItem()
        {
            // 同じタイミング（タスク）だと実装しづらいので、一番目を返している
            return rewardItems[0];
        }

        public Task<AcquirePictureBoxRewardResponse> AcquirePictureBoxReward(PictureBoxRewardItem rewardItem)
        {
            var t = Game.Api.AcquirePictureBoxRewardAsync(rewardItem);
            t.OnComplete(res =>
            {
                if (res.Error == null)
                {
                    // The holder grows by the difference to the reward's target size; for example,
                    // with MaxCardNum 100 and a target of 120, both counters rise by 20.
                    if (rewardItem.CardHolderAfterNum != null)
                    {
                        int holderCurrent = GameModel.Current.Card.MaxCardNum;
                        int holderAfter = (int)rewardItem.CardHolderAfterNum;
                        int cardExtend = holderAfter - holderCurrent;
                        GameModel.Current.Card.RewardExtendCardNum += cardExtend;
                        GameModel.Current.Card.MaxCardNum += cardExtend;
                    }
                    // The claimed item leaves the local list only after the server confirms it, so
                    // HasReward reflects what is still unclaimed.
                    rewardItems.Remove(rewardItem);
                }
            });
            Game.StartTask(t);

            return t;
        }
    }
}
