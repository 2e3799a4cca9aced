/*
 * Keeps the city's resource status and notifies listeners of it. Outside war mode it registers two
 * interval callbacks with an interval of 30: one re-raises the resource event and checks whether
 * the fame date has passed, and the other advances the facility queue. The status starts null, so
 * UpdateResource must run before AddMana or before ResourceUpdated carries data. It also answers
 * village questions from the world map: facility presence, the next village index against the fame
 * list, and a pending territory entry for the current village.
 */
using System;
using Solleren.TSS.RPC;
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.Models
{
    public class CityModel : ModelBase
    {
        private FacilityQueue _facilityQueue;

        /// <summary>
        /// 施設建設キュー
        /// </summary>
        public FacilityQueue FacilityQueue
        {
            get
            {
                // Created on first access from the current village set, so the world map must be
                // available by then; later accesses reuse the same instance.
                if (_facilityQueue == null)
                {
                    _facilityQueue = new FacilityQueue(GameModel.Current.WorldMap.Village.Villages, GameModel.Current);
                }
                return _facilityQueue;
            }
        }

        public CityModel(GameModel game) : base(game)
        {
        }

        public bool CheckHasFacirity(int villageId, int facilityId)
        {
            Village village = GameModel.Current.WorldMap.Village.Villages.GetById<Village>(villageId);
            // A village id that is not found gives false rather than an error.
            return village != null && village.Facility.Any(x => x.FacilityId == facilityId);
        }
        public int? GetNextVillageIndex()
        {
            List<int> requireFameList = GameModel.Current.Master.RequireFameForVillageMaster;
            int villageCount = 0;
            foreach (Village village in GameModel.Current.WorldMap.Village.Villages.GetList<Village>())
            {
                if (village.VillageType == (int)VillageMaster.VillageType.CODE_VILLAGE_TYPE_VILLAGE)
                {
                    villageCount++;
                }
            }
            foreach (QueueTerritory territory in GameModel.Current.WorldMap.TerritoryQueue.GetOwnTerritoryToVillageQueue())
            {
                if (territory.OperationKindId == (int)OperationKindMaster.OperationKindId.CODE_OPERATION_KIND_CHANGE_VILLAGE_TO_TERRITORY)
                {
                    villageCount++;
                }
            }
            // Counts villages of village type plus queued entries of the given operation kind, and
            // returns that count only while it is below the fame list's length. Example: 2
            // villages and 1 queued entry give 3; a list of 5 returns 3, and a list of 3 returns
            // null.
            if (villageCount < requireFameList.Count)
            {
                return villageCount;
            }
            return null;
        }

        protected override IEnumerable<IDisposable> RegisterIntervalUpdate(IUpdater updater)
        {
            // In war mode nothing is registered; otherwise the two returned handles are yielded
            // for the caller to dispose.
            if (!(Game as IGameModelInitializer).IsWar())
            {
                yield return updater.RegisterIntervalUpdate(30, Update);
                yield return updater.RegisterIntervalUpdate(30, () => this.FacilityQueue.Update( this.Game.Now));
            }
        }

        public event Action<ResourceStatus> ResourceUpdated;

        private ResourceStatus _resourceStatus;

        /// <summary>
        /// 自都市のリソース情報
        /// </summary>
        public ResourceStatus ResourceStatus
        {
            get { return _resourceStatus; }
        }

        /// <summary>
        /// 獲得魔力の加算
        /// </summary>
        /// <param name="mana"></param>
        public void AddMana(int mana)
        {
            // Raises ResourceUpdated after changing the mana, and relies on UpdateResource having
            // already set a status.
            _resourceStatus.CurrentResource.Mana += mana;
            RaiseUpdateResource();
        }

        public void UpdateResource(ResourceStatus resource)
        {
            _resourceStatus = resource;
            // A null status is stored silently: no event is raised and the fame date is left
            // unchanged.
            if (_resourceStatus != null)
            {
                _resourceStatus.Touch(GameModel.Current.Now);
                RaiseUpdateResource();
                // Fame.NextTime is read as seconds counted from the current game time.
                updateFameDate = Game.Now.AddSeconds(resource.Fame.NextTime);
            }
        }

        public void RaiseUpdateResource()
        {
            // The delegate is copied to a local before the null check, so an unsubscribe between
            // the check and the call cannot leave it null.
            Action<ResourceStatus> func = ResourceUpdated;
            if (func != null && _resourceStatus != null)
            {
                func(_resourceStatus);
            }
        }

        DateTime? updateFameDate;

        private void Update()
        {
            RaiseUpdateResource();

            UpdateFame();
        }

        /// <summary>
        /// 名声値の増減処理
        /// </summary>
        private void UpdateFame()
        {
            if (!Game.LoginInfo.IsLogin)
            {
                return;
            }
            if (!updateFameDate.HasValue)
            {
                return;
            }
            DateTime now = Game.Now;
            int i = DateTime.Compare(now, updateFameDate.Value);
            // Once the game clock passes the fame date, the date is cleared, so Synchronize runs
            // only once until UpdateResource sets a new date.
            if (i > 0)
            {
                updateFameDate = null;
                Game.Synchronize(1f);
            }
        }

        /// <summary>
        /// 指定のLocationDataIdに拠点化要請がないかを確認する
        /// </summary>
        /// <returns>要請があれば、QueueTerritoryを返す、無ければnull</returns>
        public QueueTerritory GetVillageToTerritoryQueue()
        {
            QueueTerritory q = GameModel.Current.WorldMap.TerritoryQueue.GetByVillageID(GameModel.Current.WorldMap.Village.CurrentVillageId);
            // Only an entry of the territory-to-village kind for the current village is returned;
            // any other kind gives null.
            if(q != null && q.OperationKindId == (int)OperationKindMaster.OperationKindId.CODE_OPERATION_KIND_CHANGE_TERRITORY_To_VILLAGE)
            {
                return q;
            }
            return null;
        }
    }
}
