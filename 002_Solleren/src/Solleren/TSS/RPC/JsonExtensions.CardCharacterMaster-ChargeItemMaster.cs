/*
 * Converts between LitJson JsonData trees and card, rarity, chain-duel, lot and charge-item model
 * objects, in both directions. Reading goes through Create overloads that are told apart only by
 * the static type of their unused second argument. The object overloads copy each known key into a
 * new instance and recurse into nested objects and lists. The list overloads map a JSON array
 * element by element through the object overload. Writing goes the other way: ToJson returns the
 * item's ToString text, ToJsonData parses that text back into JsonData, and the collection form
 * applies that to each element. All methods are static extension methods and share no state.
 */
namespace Solleren.TSS.RPC
{
    public static partial class JsonExtensions
    {
        /// <summary>
        /// Builds a CardCharacterMaster from a JSON object. The dummy argument is never read; it
        /// exists only so a caller can pick this overload by passing a typed null, as the list
        /// overload below does. Keys that are missing leave their field at whatever the constructor
        /// set, except for the optional fields whose else branches reset them to null.
        /// </summary>
        public static CardCharacterMaster Create(this LitJson.Solleren.JsonData jsonData, CardCharacterMaster dummy)
        {
            // Anything that is not a JSON object, such as an array, string or number, gives null
            // rather than an empty item, so callers must check the result.
            if (jsonData == null || !jsonData.IsObject) return null;
            var item = new CardCharacterMaster();
            if (jsonData.TryGetValue("card_number", out var cardNumber))
            {
                // The explicit cast uses JsonData's conversion to int. Unlike cost, no type check
                // comes before it.
                item.CardNumber = (int)cardNumber;
            }
            if (jsonData.TryGetValue("character_id", out var characterId))
            {
                item.CharacterId = (int)characterId;
            }
            if (jsonData.TryGetValue("card_type", out var cardType))
            {
                item.CardType = (int)cardType;
            }
            if (jsonData.TryGetValue("character_name", out var characterName))
            {
                item.CharacterName = (string)characterName;
            }
            if (jsonData.TryGetValue("rarity", out var rarity))
            {
                // Passing Rarity.ZERO selects the Rarity overload of Create by its argument type,
                // in the same way the typed nulls select overloads elsewhere in this method.
                item.Rarity = rarity.Create(Rarity.ZERO);
            }
            if (jsonData.TryGetValue("cost", out var cost))
            {
                // Cost accepts both integer and fractional JSON numbers. A double token is read as
                // double and anything else goes through the int conversion, so 4 becomes 4 and 4.5
                // stays 4.5.
                if (cost != null && cost.IsDouble)
                {
                    item.Cost = (double)cost;
                }
                else
                {
                    item.Cost = (int)cost;
                }
            }
            if (jsonData.TryGetValue("element", out var element))
            {
                item.Element = element.Create(Element.None);
            }
            if (jsonData.TryGetValue("illustrator_name", out var illustratorName))
            {
                item.IllustratorName = (string)illustratorName;
            }
            // From here on, most optional fields have an else branch that sets null when the key
            // is absent. A missing key therefore always leaves the field null, whatever the
            // constructor's default.
            if (jsonData.TryGetValue("cv_name", out var cvName))
            {
                item.CvName = (string)cvName;
            }
            else
            {
                item.CvName = null;
            }
            if (jsonData.TryGetValue("image_path", out var imagePath))
            {
                item.ImagePath = (string)imagePath;
            }
            else
            {
                item.ImagePath = null;
            }
            if (jsonData.TryGetValue("publication_date", out var publicationDate))
            {
                item.PublicationDate = (string)publicationDate;
            }
            else
            {
                item.PublicationDate = null;
            }
            if (jsonData.TryGetValue("base_status", out var baseStatus))
            {
                // If the key is present but its value is null, the assignment is skipped and the
                // field keeps its constructor value; only an absent key sets it to null. The list
                // is rebuilt by writing the node back to JSON text and mapping that text into
                // List<double?>, so the array may contain null entries.
                if (baseStatus != null)
                {
                    item.BaseStatus = LitJson.Solleren.JsonMapper.ToObject<System.Collections.Generic.List<double?>>(baseStatus.ToJson());
                }
            }
            else
            {
                item.BaseStatus = null;
            }
            if (jsonData.TryGetValue("limit_status", out var limitStatus))
            {
                if (limitStatus != null)
                {
                    item.LimitStatus = LitJson.Solleren.JsonMapper.ToObject<System.Collections.Generic.List<double?>>(limitStatus.ToJson());
                }
            }
            else
            {
                item.LimitStatus = null;
            }
            if (jsonData.TryGetValue("limit_break_max_level", out var limitBreakMaxLevel))
            {
                // Optional numbers like this one use the int? conversion, while required ones such
                // as CardNumber and CardType use int.
                item.LimitBreakMaxLevel = (int?)limitBreakMaxLevel;
            }
            else
            {
                item.LimitBreakMaxLevel = null;
            }
            if (jsonData.TryGetValue("limit_break", out var limitBreak))
            {
                if (limitBreak != null)
                {
                    item.LimitBreak = LitJson.Solleren.JsonMapper.ToObject<System.Collections.Generic.List<double?>>(limitBreak.ToJson());
                }
            }
            else
            {
                item.LimitBreak = null;
            }
            if (jsonData.TryGetValue("limit_break_target_rarity", out var limitBreakTargetRarity))
            {
                // The typed null selects the List<Rarity?> overload, so this key is read as an
                // array of rarities, not the single rarity read above.
                item.LimitBreakTargetRarity = limitBreakTargetRarity.Create((System.Collections.Generic.List<Rarity?>)null);
            }
            else
            {
                item.LimitBreakTargetRarity = null;
            }
            if (jsonData.TryGetValue("limit_break_target_element", out var limitBreakTargetElement))
            {
                // default(Element?) selects the nullable Element overload, not the Element.None
                // overload used for the plain element field.
                item.LimitBreakTargetElement = limitBreakTargetElement.Create(default(Element?));
            }
            else
            {
                item.LimitBreakTargetElement = null;
            }
            if (jsonData.TryGetValue("arousal_card_number", out var arousalCardNumber))
            {
                item.ArousalCardNumber = (int?)arousalCardNumber;
            }
            else
            {
                item.ArousalCardNumber = null;
            }
            if (jsonData.TryGetValue("base_element_resistance", out var baseElementResistance))
            {
                if (baseElementResistance != null)
                {
                    // Resistances map to int? elements, whereas the status and limit-break lists
                    // above map to double?.
                    item.BaseElementResistance = LitJson.Solleren.JsonMapper.ToObject<System.Collections.Generic.List<int?>>(baseElementResistance.ToJson());
                }
            }
            else
            {
                item.BaseElementResistance = null;
            }
            if (jsonData.TryGetValue("base_state_resistance", out var baseStateResistance))
            {
                if (baseStateResistance != null)
                {
                    item.BaseStateResistance = LitJson.Solleren.JsonMapper.ToObject<System.Collections.Generic.List<int?>>(baseStateResistance.ToJson());
                }
            }
            else
            {
                item.BaseStateResistance = null;
            }
            if (jsonData.TryGetValue("skill_id", out var skillId))
            {
                // SkillId has no else branch, so it keeps its default when absent. The fields
                // around it, SkillLevel, AbilityId and CollaboId, are reset to null instead.
                item.SkillId = (int)skillId;
            }
            if (jsonData.TryGetValue("skill_level", out var skillLevel))
            {
                item.SkillLevel = (int?)skillLevel;
            }
            else
            {
                item.SkillLevel = null;
            }
            if (jsonData.TryGetValue("ability_id", out var abilityId))
            {
                item.AbilityId = (int?)abilityId;
            }
            else
            {
                item.AbilityId = null;
            }
            if (jsonData.TryGetValue("collabo_id", out var collaboId))
            {
                item.CollaboId = (int?)collaboId;
            }
            else
            {
                item.CollaboId = null;
            }
            return item;
        }
        /// <summary>
        /// Maps a JSON array to a list by index, passing each element through the object overload.
        /// An element that is not an object becomes a null entry, so the list's length always
        /// equals the array's Count. An empty array gives an empty list, and a non-array gives
        /// null.
        /// </summary>
        public static System.Collections.Generic.List<CardCharacterMaster> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<CardCharacterMaster> dummy)
        {
            if (jsonData == null || !jsonData.IsArray) return null;
            var items = new System.Collections.Generic.List<CardCharacterMaster>();
            for (var i = 0; i < jsonData.Count; ++i)
            {
                // The cast to CardCharacterMaster is what makes overload resolution pick the
                // single-object Create instead of this list overload.
                items.Add(jsonData[i].Create((CardCharacterMaster)null));
            }
            return items;
        }
        /// <summary>
        /// Serializing relies on the item's ToString producing JSON text. A null item gives the
        /// literal text "null", so the result is still valid JSON.
        /// </summary>
        public static string ToJson(this CardRarityCollaboPointBonus item)
        {
            return item != null ? item.ToString() : "null";
        }
        public static LitJson.Solleren.JsonData ToJsonData(this CardRarityCollaboPointBonus item)
        {
            // Goes through text: the item's ToString output is parsed back into a JsonData tree by
            // JsonMapper.ToObject, so that output must be well-formed JSON.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }
        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<CardRarityCollaboPointBonus> list)
        {
            // Hands off to a generic ToJsonData overload that takes a selector, turning each
            // element into JsonData with the single-item method above.
            return list.ToJsonData(x => x.ToJsonData());
        }
        /// <summary>
        /// Reads a rarity and an integer bonus percentage. With no else branches, either field
        /// keeps its default when its key is absent.
        /// </summary>
        public static CardRarityCollaboPointBonus Create(this LitJson.Solleren.JsonData jsonData, CardRarityCollaboPointBonus dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            var item = new CardRarityCollaboPointBonus();
            if (jsonData.TryGetValue("rarity", out var rarity))
            {
                item.Rarity = rarity.Create(Rarity.ZERO);
            }
            if (jsonData.TryGetValue("bonus_percent", out var bonusPercent))
            {
                item.BonusPercent = (int)bonusPercent;
            }
            return item;
        }
        public static System.Collections.Generic.List<CardRarityCollaboPointBonus> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<CardRarityCollaboPointBonus> dummy)
        {
            // Same array mapping as the other list overloads: a non-object element becomes a null
            // entry, and a non-array input gives null.
            if (jsonData == null || !jsonData.IsArray) return null;
            var items = new System.Collections.Generic.List<CardRarityCollaboPointBonus>();
            for (var i = 0; i < jsonData.Count; ++i)
            {
                items.Add(jsonData[i].Create((CardRarityCollaboPointBonus)null));
            }
            return items;
        }
        public static string ToJson(this CardRarityMaster item)
        {
            return item != null ? item.ToString() : "null";
        }
        public static LitJson.Solleren.JsonData ToJsonData(this CardRarityMaster item)
        {
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }
        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<CardRarityMaster> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }
        /// <summary>
        /// Reads per-rarity settings: a union bonus, a price, and two per-cost tables. None of
        /// these fields is reset when its key is absent.
        /// </summary>
        public static CardRarityMaster Create(this LitJson.Solleren.JsonData jsonData, CardRarityMaster dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            var item = new CardRarityMaster();
            if (jsonData.TryGetValue("rarity", out var rarity))
            {
                item.Rarity = rarity.Create(Rarity.ZERO);
            }
            if (jsonData.TryGetValue("union_bonus", out var unionBonus))
            {
                // Same number handling as Cost: 1.5 is read as double, and 2 goes through the int
                // conversion and is stored as 2.
                if (unionBonus != null && unionBonus.IsDouble)
                {
                    item.UnionBonus = (double)unionBonus;
                }
                else
                {
                    item.UnionBonus = (int)unionBonus;
                }
            }
            if (jsonData.TryGetValue("price", out var price))
            {
                item.Price = (int)price;
            }
            if (jsonData.TryGetValue("required_mana_by_cost", out var requiredManaByCost))
            {
                if (requiredManaByCost != null)
                {
                    // The per-cost tables map to List<int> with non-nullable elements, unlike the
                    // int? lists on CardCharacterMaster. An absent key or a null value leaves the
                    // field untouched.
                    item.RequiredManaByCost = LitJson.Solleren.JsonMapper.ToObject<System.Collections.Generic.List<int>>(requiredManaByCost.ToJson());
                }
            }
            if (jsonData.TryGetValue("required_time_by_cost", out var requiredTimeByCost))
            {
                if (requiredTimeByCost != null)
                {
                    item.RequiredTimeByCost = LitJson.Solleren.JsonMapper.ToObject<System.Collections.Generic.List<int>>(requiredTimeByCost.ToJson());
                }
            }
            return item;
        }
        /// <summary>
        /// Turns an array of rarity rows into a list in array order; nothing is sorted or looked up
        /// by rarity here.
        /// </summary>
        public static System.Collections.Generic.List<CardRarityMaster> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<CardRarityMaster> dummy)
        {
            if (jsonData == null || !jsonData.IsArray) return null;
            var items = new System.Collections.Generic.List<CardRarityMaster>();
            for (var i = 0; i < jsonData.Count; ++i)
            {
                items.Add(jsonData[i].Create((CardRarityMaster)null));
            }
            return items;
        }
        public static string ToJson(this ChainDuel item)
        {
            return item != null ? item.ToString() : "null";
        }
        public static LitJson.Solleren.JsonData ToJsonData(this ChainDuel item)
        {
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }
        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<ChainDuel> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }
        /// <summary>
        /// Reads chain-duel state. This is the root of the nesting this file parses: ChainDuel
        /// holds ChainDuelReport entries, each of those holds ChainDuelBattle entries, each battle
        /// holds two ChainDuelReportDeck values, and each deck holds ChainDuelReportCard entries.
        /// </summary>
        public static ChainDuel Create(this LitJson.Solleren.JsonData jsonData, ChainDuel dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            var item = new ChainDuel();
            if (jsonData.TryGetValue("banner_image_name", out var bannerImageName))
            {
                item.BannerImageName = (string)bannerImageName;
            }
            // Duel and match times are kept as raw strings; nothing here parses them.
            if (jsonData.TryGetValue("next_duel_time", out var nextDuelTime))
            {
                item.NextDuelTime = (string)nextDuelTime;
            }
            else
            {
                item.NextDuelTime = null;
            }
            if (jsonData.TryGetValue("next_match_time", out var nextMatchTime))
            {
                item.NextMatchTime = (string)nextMatchTime;
            }
            else
            {
                item.NextMatchTime = null;
            }
            // Win, loss, remaining-match, rating and rank counters are required ints. Each keeps
            // its default if its key is missing.
            if (jsonData.TryGetValue("record_win", out var recordWin))
            {
                item.RecordWin = (int)recordWin;
            }
            if (jsonData.TryGetValue("record_lose", out var recordLose))
            {
                item.RecordLose = (int)recordLose;
            }
            if (jsonData.TryGetValue("remain_match_count", out var remainMatchCount))
            {
                item.RemainMatchCount = (int)remainMatchCount;
            }
            if (jsonData.TryGetValue("rating", out var rating))
            {
                item.Rating = (int)rating;
            }
            if (jsonData.TryGetValue("rank", out var rank))
            {
                item.Rank = (int)rank;
            }
            if (jsonData.TryGetValue("decks", out var decks))
            {
                // The typed null selects the List<DuelDeck> overload for the player's own decks.
                // The opponent's decks further down use OpponentDuelDeck instead.
                item.Decks = decks.Create((System.Collections.Generic.List<DuelDeck>)null);
            }
            if (jsonData.TryGetValue("next_opponent", out var nextOpponent))
            {
                // Because of the else branch, an absent next_opponent gives null. The
                // ChainDuelOpponent overload also returns null when the value is present but not
                // an object.
                item.NextOpponent = nextOpponent.Create((ChainDuelOpponent)null);
            }
            else
            {
                item.NextOpponent = null;
            }
            if (jsonData.TryGetValue("card_was_lost", out var cardWasLost))
            {
                item.CardWasLost = (bool)cardWasLost;
            }
            if (jsonData.TryGetValue("order_names", out var orderNames))
            {
                if (orderNames != null)
                {
                    // OrderNames is mapped from text into a List<string>. An absent key or a null
                    // value leaves the field untouched, since there is no else branch.
                    item.OrderNames = LitJson.Solleren.JsonMapper.ToObject<System.Collections.Generic.List<string>>(orderNames.ToJson());
                }
            }
            if (jsonData.TryGetValue("chain_duel_report", out var chainDuelReport))
            {
                // The ChainDuelReport list overload returns null for a non-array value, so this
                // field can be null even when the key exists.
                item.ChainDuelReport = chainDuelReport.Create((System.Collections.Generic.List<ChainDuelReport>)null);
            }
            else
            {
                item.ChainDuelReport = null;
            }
            if (jsonData.TryGetValue("card_rarity_collabo_point_bonus_list", out var cardRarityCollaboPointBonusList))
            {
                item.CardRarityCollaboPointBonusList = cardRarityCollaboPointBonusList.Create((System.Collections.Generic.List<CardRarityCollaboPointBonus>)null);
            }
            else
            {
                item.CardRarityCollaboPointBonusList = null;
            }
            if (jsonData.TryGetValue("collabo_bonus_unit_flags", out var collaboBonusUnitFlags))
            {
                if (collaboBonusUnitFlags != null)
                {
                    // Flags map to bool? elements. An absent key sets null, while a present null
                    // value leaves the field as constructed.
                    item.CollaboBonusUnitFlags = LitJson.Solleren.JsonMapper.ToObject<System.Collections.Generic.List<bool?>>(collaboBonusUnitFlags.ToJson());
                }
            }
            else
            {
                item.CollaboBonusUnitFlags = null;
            }
            return item;
        }
        /// <summary>
        /// Builds a list of ChainDuel records, one per array element, with null for any element
        /// that is not an object.
        /// </summary>
        public static System.Collections.Generic.List<ChainDuel> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<ChainDuel> dummy)
        {
            if (jsonData == null || !jsonData.IsArray) return null;
            var items = new System.Collections.Generic.List<ChainDuel>();
            for (var i = 0; i < jsonData.Count; ++i)
            {
                items.Add(jsonData[i].Create((ChainDuel)null));
            }
            return items;
        }
        public static string ToJson(this ChainDuelBattle item)
        {
            return item != null ? item.ToString() : "null";
        }
        public static LitJson.Solleren.JsonData ToJsonData(this ChainDuelBattle item)
        {
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }
        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<ChainDuelBattle> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }
        /// <summary>
        /// Reads one battle inside a report: the outcome plus two deck snapshots, both parsed with
        /// the same ChainDuelReportDeck overload.
        /// </summary>
        public static ChainDuelBattle Create(this LitJson.Solleren.JsonData jsonData, ChainDuelBattle dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            var item = new ChainDuelBattle();
            if (jsonData.TryGetValue("is_victory", out var isVictory))
            {
                item.IsVictory = (bool)isVictory;
            }
            if (jsonData.TryGetValue("own", out var own))
            {
                // The own and opponent sides use the same overload, so any change to
                // ChainDuelReportDeck parsing affects both.
                item.Own = own.Create((ChainDuelReportDeck)null);
            }
            if (jsonData.TryGetValue("opponent", out var opponent))
            {
                item.Opponent = opponent.Create((ChainDuelReportDeck)null);
            }
            return item;
        }
        public static System.Collections.Generic.List<ChainDuelBattle> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<ChainDuelBattle> dummy)
        {
            if (jsonData == null || !jsonData.IsArray) return null;
            var items = new System.Collections.Generic.List<ChainDuelBattle>();
            for (var i = 0; i < jsonData.Count; ++i)
            {
                items.Add(jsonData[i].Create((ChainDuelBattle)null));
            }
            return items;
        }
        public static string ToJson(this ChainDuelOpponent item)
        {
            return item != null ? item.ToString() : "null";
        }
        public static LitJson.Solleren.JsonData ToJsonData(this ChainDuelOpponent item)
        {
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }
        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<ChainDuelOpponent> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }
        /// <summary>
        /// Reads the upcoming opponent: a name and a list of decks. Neither field is reset when its
        /// key is absent.
        /// </summary>
        public static ChainDuelOpponent Create(this LitJson.Solleren.JsonData jsonData, ChainDuelOpponent dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            var item = new ChainDuelOpponent();
            if (jsonData.TryGetValue("name", out var name))
            {
                item.Name = (string)name;
            }
            if (jsonData.TryGetValue("decks", out var decks))
            {
                item.Decks = decks.Create((System.Collections.Generic.List<OpponentDuelDeck>)null);
            }
            return item;
        }
        public static System.Collections.Generic.List<ChainDuelOpponent> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<ChainDuelOpponent> dummy)
        {
            if (jsonData == null || !jsonData.IsArray) return null;
            var items = new System.Collections.Generic.List<ChainDuelOpponent>();
            for (var i = 0; i < jsonData.Count; ++i)
            {
                items.Add(jsonData[i].Create((ChainDuelOpponent)null));
            }
            return items;
        }
        public static string ToJson(this ChainDuelReport item)
        {
            return item != null ? item.ToString() : "null";
        }
        public static LitJson.Solleren.JsonData ToJsonData(this ChainDuelReport item)
        {
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }
        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<ChainDuelReport> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }
        /// <summary>
        /// Reads one finished duel: id, date string, result, title, both users, an optional present
        /// message, the ratings before and after, and the list of battles.
        /// </summary>
        public static ChainDuelReport Create(this LitJson.Solleren.JsonData jsonData, ChainDuelReport dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            var item = new ChainDuelReport();
            if (jsonData.TryGetValue("duel_id", out var duelId))
            {
                item.DuelId = (int)duelId;
            }
            if (jsonData.TryGetValue("date", out var date))
            {
                item.Date = (string)date;
            }
            if (jsonData.TryGetValue("is_victory", out var isVictory))
            {
                item.IsVictory = (bool)isVictory;
            }
            if (jsonData.TryGetValue("title", out var title))
            {
                item.Title = (string)title;
            }
            if (jsonData.TryGetValue("own", out var own))
            {
                // Both users are parsed as ChainDuelUser, which keeps only grade and name.
                item.Own = own.Create((ChainDuelUser)null);
            }
            if (jsonData.TryGetValue("opponent", out var opponent))
            {
                item.Opponent = opponent.Create((ChainDuelUser)null);
            }
            // PresentMessage is the only optional field here; the else branch makes it null when
            // absent.
            if (jsonData.TryGetValue("present_message", out var presentMessage))
            {
                item.PresentMessage = (string)presentMessage;
            }
            else
            {
                item.PresentMessage = null;
            }
            // The ratings before and after are stored as two separate ints. This code computes no
            // difference between them.
            if (jsonData.TryGetValue("rating_from", out var ratingFrom))
            {
                item.RatingFrom = (int)ratingFrom;
            }
            if (jsonData.TryGetValue("rating_to", out var ratingTo))
            {
                item.RatingTo = (int)ratingTo;
            }
            // The battles list goes through the ChainDuelBattle list overload, which gives null
            // for a non-array value.
            if (jsonData.TryGetValue("battles", out var battles))
            {
                item.Battles = battles.Create((System.Collections.Generic.List<ChainDuelBattle>)null);
            }
            return item;
        }
        public static System.Collections.Generic.List<ChainDuelReport> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<ChainDuelReport> dummy)
        {
            if (jsonData == null || !jsonData.IsArray) return null;
            var items = new System.Collections.Generic.List<ChainDuelReport>();
            for (var i = 0; i < jsonData.Count; ++i)
            {
                items.Add(jsonData[i].Create((ChainDuelReport)null));
            }
            return items;
        }
        public static string ToJson(this ChainDuelReportCard item)
        {
            return item != null ? item.ToString() : "null";
        }
        public static LitJson.Solleren.JsonData ToJsonData(this ChainDuelReportCard item)
        {
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }
        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<ChainDuelReportCard> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }
        /// <summary>
        /// Reads one card's state in a battle report: its card number and three HP values. No
        /// ordering between start, end and max HP is checked here.
        /// </summary>
        public static ChainDuelReportCard Create(this LitJson.Solleren.JsonData jsonData, ChainDuelReportCard dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            var item = new ChainDuelReportCard();
            if (jsonData.TryGetValue("card_number", out var cardNumber))
            {
                item.CardNumber = (int)cardNumber;
            }
            if (jsonData.TryGetValue("max_hp", out var maxHp))
            {
                item.MaxHp = (int)maxHp;
            }
            if (jsonData.TryGetValue("start_hp", out var startHp))
            {
                item.StartHp = (int)startHp;
            }
            if (jsonData.TryGetValue("end_hp", out var endHp))
            {
                item.EndHp = (int)endHp;
            }
            return item;
        }
        public static System.Collections.Generic.List<ChainDuelReportCard> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<ChainDuelReportCard> dummy)
        {
            if (jsonData == null || !jsonData.IsArray) return null;
            var items = new System.Collections.Generic.List<ChainDuelReportCard>();
            for (var i = 0; i < jsonData.Count; ++i)
            {
                items.Add(jsonData[i].Create((ChainDuelReportCard)null));
            }
            return items;
        }
        public static string ToJson(this ChainDuelReportDeck item)
        {
            return item != null ? item.ToString() : "null";
        }
        public static LitJson.Solleren.JsonData ToJsonData(this ChainDuelReportDeck item)
        {
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }
        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<ChainDuelReportDeck> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }
        /// <summary>
        /// Reads a deck snapshot: combat power, formation id, order name and the card list. The
        /// card list goes through the ChainDuelReportCard list overload.
        /// </summary>
        public static ChainDuelReportDeck Create(this LitJson.Solleren.JsonData jsonData, ChainDuelReportDeck dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            var item = new ChainDuelReportDeck();
            if (jsonData.TryGetValue("combat_power", out var combatPower))
            {
                item.CombatPower = (int)combatPower;
            }
            if (jsonData.TryGetValue("formation_id", out var formationId))
            {
                item.FormationId = (int)formationId;
            }
            if (jsonData.TryGetValue("order_name", out var orderName))
            {
                item.OrderName = (string)orderName;
            }
            if (jsonData.TryGetValue("card", out var card))
            {
                // The key is the singular "card", but it is read as a list of ChainDuelReportCard
                // values.
                item.Card = card.Create((System.Collections.Generic.List<ChainDuelReportCard>)null);
            }
            return item;
        }
        public static System.Collections.Generic.List<ChainDuelReportDeck> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<ChainDuelReportDeck> dummy)
        {
            if (jsonData == null || !jsonData.IsArray) return null;
            var items = new System.Collections.Generic.List<ChainDuelReportDeck>();
            for (var i = 0; i < jsonData.Count; ++i)
            {
                items.Add(jsonData[i].Create((ChainDuelReportDeck)null));
            }
            return items;
        }
        public static string ToJson(this ChainDuelUser item)
        {
            return item != null ? item.ToString() : "null";
        }
        public static LitJson.Solleren.JsonData ToJsonData(this ChainDuelUser item)
        {
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }
        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<ChainDuelUser> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }
        /// <summary>
        /// Reads a user summary with only grade and name. Both keep their defaults when their keys
        /// are missing.
        /// </summary>
        public static ChainDuelUser Create(this LitJson.Solleren.JsonData jsonData, ChainDuelUser dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            var item = new ChainDuelUser();
            if (jsonData.TryGetValue("grade", out var grade))
            {
                item.Grade = (int)grade;
            }
            if (jsonData.TryGetValue("name", out var name))
            {
                item.Name = (string)name;
            }
            return item;
        }
        public static System.Collections.Generic.List<ChainDuelUser> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<ChainDuelUser> dummy)
        {
            if (jsonData == null || !jsonData.IsArray) return null;
            var items = new System.Collections.Generic.List<ChainDuelUser>();
            for (var i = 0; i < jsonData.Count; ++i)
            {
                items.Add(jsonData[i].Create((ChainDuelUser)null));
            }
            return items;
        }
        public static string ToJson(this ChanceLotInfo item)
        {
            return item != null ? item.ToString() : "null";
        }
        public static LitJson.Solleren.JsonData ToJsonData(this ChanceLotInfo item)
        {
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }
        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<ChanceLotInfo> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }
        /// <summary>
        /// Reads lot-draw state. Lot type and gauge are required ints, while up_level and
        /// drawn_card are reset to null when absent.
        /// </summary>
        public static ChanceLotInfo Create(this LitJson.Solleren.JsonData jsonData, ChanceLotInfo dummy)
        {
            if (jsonData == null || !jsonData.IsObject) return null;
            var item = new ChanceLotInfo();
            if (jsonData.TryGetValue("lot_type", out var lotType))
            {
                item.LotType = (int)lotType;
            }
            if (jsonData.TryGetValue("chance_gauge", out var chanceGauge))
            {
                item.ChanceGauge = (int)chanceGauge;
            }
            if (jsonData.TryGetValue("up_level", out var upLevel))
            {
                item.UpLevel = (int?)upLevel;
            }
            else
            {
                item.UpLevel = null;
            }
            if (jsonData.TryGetValue("drawn_card", out var drawnCard))
            {
                // The typed null selects the DrawnLotCard overload to read the drawn card as a
                // nested object.
                item.DrawnCard = drawnCard.Create((DrawnLotCard)null);
            }
            else
            {
                item.DrawnCard = null;
            }
            return item;
        }
        /// <summary>
        /// Same element-by-element mapping as the other list overloads, keeping array order.
        /// </summary>
        public static System.Collections.Generic.List<ChanceLotInfo> Create(this LitJson.Solleren.JsonData jsonData, System.Collections.Generic.List<ChanceLotInfo> dummy)
        {
            if (jsonData == null || !jsonData.IsArray) return null;
            var items = new System.Collections.Generic.List<ChanceLotInfo>();
            for (var i = 0; i < jsonData.Count; ++i)
            {
                items.Add(jsonData[i].Create((ChanceLotInfo)null));
            }
            return items;
        }
        /// <summary>
        /// Uses the same ToString-based serialization as the other types, with a null item written
        /// as the literal "null".
        /// </summary>
        public static string ToJson(this ChargeItemMaster item)
        {
            return item != null ? item.ToString() : "null";
        }
        public static LitJson.Solleren.JsonData ToJsonData(this ChargeItemMaster item)
        {
            // Parses the ChargeItemMaster's ToString output back into a JsonData tree, so that
            // output must be JSON text.
            return LitJson.Solleren.JsonMapper.ToObject(item.ToString());
        }
        public static LitJson.Solleren.JsonData ToJsonData(this System.Collections.Generic.IEnumerable<ChargeItemMaster> list)
        {
            // Converts each charge item with the single-item ToJsonData through the shared
            // selector-based overload.
            return list.ToJsonData(x => x.ToJsonData());
        }
    }
}
