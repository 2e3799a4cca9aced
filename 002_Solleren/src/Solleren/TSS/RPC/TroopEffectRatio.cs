/*
 * Holds six per-status ratios as doubles and lets card status code pick one by CardParameter. Its
 * field names are written in snake_case when converting to and from JSON.
 */
using System.Collections.Generic;
using System.Linq;

using LitJson.Solleren;

using Solleren.Extensions;
using Solleren.TSS.Models;


namespace Solleren.TSS.RPC
{
    public class TroopEffectRatio : IJsonLoadable<TroopEffectRatio>
    {
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public TroopEffectRatio() { }

        /// <summary>
        /// TroopEffectRatioオブジェクトを生成する
        /// </summary>
        public TroopEffectRatio( double hp, double mp, double attack, double speed, double move, double destroy )
        {
            Hp = hp;
            Mp = mp;
            Attack = attack;
            Speed = speed;
            Move = move;
            Destroy = destroy;
        }

        public double GetStatus( CardCharacterMaster.CardParameter statusParameter )
        {
            // Each of the six card parameters returns its matching ratio.
            switch ( statusParameter )
            {
            case CardCharacterMaster.CardParameter.MAX_HP:
                return this.Hp;
            case CardCharacterMaster.CardParameter.MAX_MP:
                return this.Mp;
            case CardCharacterMaster.CardParameter.ATTACK:
                return this.Attack;
            case CardCharacterMaster.CardParameter.SPEED:
                return this.Speed;
            case CardCharacterMaster.CardParameter.MOVE:
                return this.Move;
            case CardCharacterMaster.CardParameter.DESTROY:
                return this.Destroy;
            }
            // Any other CardParameter value falls through to 0.0, so a caller multiplying by the
            // result gets zero instead of an error.
            return 0.0d;
        }

        /// <summary>
        /// Each ratio is 0.0 when the object comes from the parameterless constructor.
        /// </summary>
        public double Hp { get; set; }
        public double Mp { get; set; }
        public double Attack { get; set; }
        public double Speed { get; set; }
        public double Move { get; set; }
        public double Destroy { get; set; }

        public override string ToString()
        {
            // All six ratios are written, since doubles cannot be null.
            string[] pairs = {
                "\"hp\":" + JsonExtensions.ToJson(this.Hp)
              , "\"mp\":" + JsonExtensions.ToJson(this.Mp)
              , "\"attack\":" + JsonExtensions.ToJson(this.Attack)
              , "\"speed\":" + JsonExtensions.ToJson(this.Speed)
              , "\"move\":" + JsonExtensions.ToJson(this.Move)
              , "\"destroy\":" + JsonExtensions.ToJson(this.Destroy)
            };
            return "{"+string.Join(",", pairs)+"}";
        }

        public TroopEffectRatio LoadJson( JsonData json )
        {
            // Returns a new object from the static Parse and leaves this instance unchanged.
            return Parse( json );
        }

        public static TroopEffectRatio Parse( string json )
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static TroopEffectRatio Parse( JsonData jsonData )
        {
            // The cast null gives the call its target type.
            return JsonExtensions.Create(jsonData, (TroopEffectRatio)null);
        }

        public static List<TroopEffectRatio> ParseList( string json )
        {
            // The cast to a list type makes Create build a list of these records.
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<TroopEffectRatio>)null);
        }
    }
}
