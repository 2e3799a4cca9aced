/*
 * A village's unit with three card slots (front, middle, back) and a numeric move type; it can be
 * read from JSON and is written as JSON by ToString. CardIds exposes the slots as an array in that
 * order. IsMoving and CanEdit read MoveType through UnitSet.MoveType: a unit is moving unless it
 * is Stay, StayOther or WarStayOther, and only Stay can be edited. EntityId is the UnitId, which
 * keys the unit in entity sets.
 */
namespace Solleren.TSS.RPC {
    public class Unit: IEntityItem, IJsonLoadable<Unit> {

        public Unit() {}
        public Unit(int unitId, int villageId, int? frontCardId, int? middleCardId, int? backCardId, int moveType) {
            UnitId = unitId;
            VillageId = villageId;
            FrontCardId = frontCardId;
            MiddleCardId = middleCardId;
            BackCardId = backCardId;
            MoveType = moveType;
        }

        public int?[] CardIds {
            get {
                // A new array is built on each get, so changing its elements does not change the
                // unit. Assign CardIds to write slots back.
                return new int?[] {
                    FrontCardId,
                    MiddleCardId,
                    BackCardId,
                };
            }
            set {
                // The setter reads indexes 0 to 2 only. An array shorter than three throws
                // IndexOutOfRangeException, and any extra elements are ignored.
                FrontCardId = value[0];
                MiddleCardId = value[1];
                BackCardId = value[2];
            }
        }

        public bool IsEmpty {
            get {
                // A unit is empty only when all three slots are null. A single card in any slot
                // makes it non-empty.
                return FrontCardId == null && MiddleCardId == null && BackCardId == null;
            }
        }

        public bool IsMoving() {
            Solleren.TSS.Models.UnitSet.MoveType type = (Solleren.TSS.Models.UnitSet.MoveType)MoveType;
            // Any MoveType outside the three stay values, including a number missing from the
            // enum, counts as moving. StayOther is neither moving nor editable, since CanEdit
            // accepts Stay alone.
            return !(type == Solleren.TSS.Models.UnitSet.MoveType.Stay || type == Solleren.TSS.Models.UnitSet.MoveType.StayOther || type == Solleren.TSS.Models.UnitSet.MoveType.WarStayOther);
        }

        public bool CanEdit() {
            return MoveType == (int)Solleren.TSS.Models.UnitSet.MoveType.Stay;
        }

        #region IEntityItem Member

        public int EntityId {
            get {
                return UnitId;
            }
        }

        #endregion

        #region IJsonLoadable<Unit> Members

        public int UnitId {
            get;
            set;
        }

        public int VillageId {
            get;
            set;
        }

        public int? FrontCardId {
            get;
            set;
        }

        public int? MiddleCardId {
            get;
            set;
        }

        public int? BackCardId {
            get;
            set;
        }

        public int MoveType {
            get;
            set;
        }

        /// <summary>
        /// MoveType values by name, numbered as UnitSet.MoveType: Juchu is a unit staying home.
        /// </summary>
        public enum MoveTypes {
            Juchu = (int)Solleren.TSS.Models.UnitSet.MoveType.Stay,
        }


        public override string ToString() {
            // Keys are written in snake_case, and a null card slot is written as the bare literal
            // null.
            string[] results = new string[] {
				"\"unit_id\":" + UnitId.ToJson(),
				"\"village_id\":" + VillageId.ToJson(),
                "\"front_card_id\":" + (FrontCardId == null? "null": FrontCardId.ToJson()),
                "\"middle_card_id\":" + (MiddleCardId == null? "null": MiddleCardId.ToJson()),
                "\"back_card_id\":" + (BackCardId == null? "null": BackCardId.ToJson()),
				"\"move_type\":" + MoveType.ToJson()
			};
            // The pairs are joined with commas and no spaces into one JSON object, in the order
            // unit_id, village_id, the three card ids, then move_type.
            return "{" + string.Join(",", results) + "}";
        }

        #endregion

        #region IJsonLoadable<Unit> Members

        public Unit LoadJson(LitJson.Solleren.JsonData json) {
            return Parse(json);
        }

        public static Unit Parse(string json) {
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }

        public static Unit Parse(LitJson.Solleren.JsonData jsonData) {
            return jsonData.Create<Unit>(null);
        }

        #endregion

        public static System.Collections.Generic.List<Unit> ParseList(string json) {
            // The whole string is parsed as one JSON value and built into a List<Unit>, unlike
            // Parse, which builds a single Unit.
            return LitJson.Solleren.JsonMapper.ToObject(json).Create<System.Collections.Generic.List<Unit>>(null);
        }
    }
}
