/*
 * Projects a player's money and mana forward in time from a snapshot and checks whether a cost can
 * be paid. CurrentResource and MaxResource hold the snapshot and the caps, the six hourly figures
 * give the income, and lastUpdateTime marks when the snapshot was valid; Touch moves that mark.
 * GetCurrentMoney and GetCurrentMana both feed the shared CalculateCurrentResource.
 * CheckSufficiency combines those two projections with the crystal count, which is not projected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    // resource_status
    public class ResourceStatus : IJsonLoadable<ResourceStatus>
    {
        /// <summary>
        /// The field initializer sets this to the local time. Every projection measures elapsed
        /// time from here, so it must match the moment CurrentResource was true, otherwise income
        /// is counted twice or lost.
        /// </summary>
        System.DateTime lastUpdateTime = DateTime.Now;

        #region Constructor
        public ResourceStatus()
        {
        }
        public ResourceStatus(Fame fame, ResourceSet currentResource, ResourceSet maxResource, int hourMoney, int hourMana, int bonusHourMoney, int bonusHourMana, int chargeBonusHourMoney, int chargeBonusHourMana)
        {
            Fame = fame;
            CurrentResource = currentResource;
            MaxResource = maxResource;
            HourMoney = hourMoney;
            HourMana = hourMana;
            BonusHourMoney = bonusHourMoney;
            BonusHourMana = bonusHourMana;
            ChargeBonusHourMoney = chargeBonusHourMoney;
            ChargeBonusHourMana = chargeBonusHourMana;
        }
        #endregion

        #region  タイムスタンプ
        /// <summary>
        /// 最終更新日時をセットします。
        /// </summary>
        /// <param name="time">更新日時</param>
        internal void Touch(DateTime time)
        {
            lastUpdateTime = time;
        }
        /// <summary>
        /// 指定した時刻における金、マナを再計算する。
        /// </summary>
        /// <param name="time">現在時刻</param>
        private int CalculateCurrentResource(DateTime time, int current, int max, int hour, int bounus, int charge)
        {
            // A time earlier than lastUpdateTime gives a negative span, so the projected amount
            // falls below current.
            TimeSpan elapsed = (time - lastUpdateTime);
            double hours = elapsed.TotalHours;
            // The three rates are summed and scaled by elapsed hours, and the cast truncates
            // toward zero. Example: 30 minutes with hour 100, bonus 20 and charge 0 gives 0.5 ×
            // 120 = 60.
            int sec = (int)(hours * ((hour + bounus) + charge));
            // Continuing the example, current 500 becomes 560, and current 980 with max 1000 caps
            // 1040 to 1000. A current value already above max drops to max.
            return Math.Min(current + sec, max);
        }

        /// <summary>
        /// Passes the money snapshot, the money cap and the three money rates.
        /// </summary>
        public int GetCurrentMoney(DateTime time)
        {
            return CalculateCurrentResource(time, CurrentResource.Money, MaxResource.Money, HourMoney, BonusHourMoney, ChargeBonusHourMoney);
        }

        public int GetCurrentMana(DateTime time)
        {
            return CalculateCurrentResource(time, CurrentResource.Mana, MaxResource.Mana, HourMana, BonusHourMana, ChargeBonusHourMana);
        }

        /// <summary>
        /// Short-circuits, so money is not computed when mana already falls short. Crystal is
        /// compared against the snapshot alone because it has no hourly rate here. An amount equal
        /// to the holding counts as enough.
        /// </summary>
        public bool CheckSufficiency(DateTime time, int mana, int money, int rareMetal)
        {
            return
                (mana <= GetCurrentMana(time)) &&
                (money <= GetCurrentMoney(time)) &&
                (rareMetal <= CurrentResource.Crystal);
        }

        #endregion

        #region Instance Properties
        public Fame Fame { get; set; }
        public ResourceSet CurrentResource { get; set; }
        public ResourceSet MaxResource { get; set; }
        public int HourMoney { get; set; }
        public int HourMana { get; set; }
        public int BonusHourMoney { get; set; }
        public int BonusHourMana { get; set; }
        public int ChargeBonusHourMoney { get; set; }
        public int ChargeBonusHourMana { get; set; }
        #endregion

        #region Instance Methods
        /// <summary>
        /// Emits the nine properties only. lastUpdateTime is not written out.
        /// </summary>
        public override string ToString()
        {
            var items = new string[] { 
                "\"fame\":" + Fame.ToJson(),
                "\"current_resource\":" + CurrentResource.ToJson(),
                "\"max_resource\":" + MaxResource.ToJson(),
                "\"hour_money\":" + HourMoney.ToJson(),
                "\"hour_mana\":" + HourMana.ToJson(),
                "\"bonus_hour_money\":" + BonusHourMoney.ToJson(),
                "\"bonus_hour_mana\":" + BonusHourMana.ToJson(),
                "\"charge_bonus_hour_money\":" + ChargeBonusHourMoney.ToJson(),
                "\"charge_bonus_hour_mana\":" + ChargeBonusHourMana.ToJson(),
            }
            ;
            return "{" + string.Join(",", items) + "}";
        }
        #endregion

        #region IJsonLoadable メンバ

        /// <summary>
        /// Returns Parse(json) and leaves this instance as it is.
        /// </summary>
        public ResourceStatus LoadJson(JsonData json)
        {
            return Parse(json);
        }

        #endregion

        #region Static Methods
        public static ResourceStatus Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        public static ResourceStatus Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, (ResourceStatus)null);
        }
        public static List<ResourceStatus> ParseList(string json)
        {
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<ResourceStatus>)null);
        }
        #endregion
    }
}
