using System;
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Views;
using UnityEngine;

namespace Solleren.TSS.Constant
{
	/// <summary>
	/// Values and small helpers shared by the screens: scene titles, icon UVs, side-button
	/// positions, text colours and time formatting. The atlas cells and positions are plain grids.
	/// </summary>
	public static class Constants
	{
		#region Scenes

		private static Dictionary<string, SceneTitle> sceneTitleTable;

		/// <summary>
		/// Title and subtitle of each scene, by scene name, from the terms table (built on first use,
		/// once the terms are loaded).
		/// </summary>
		public static Dictionary<string, SceneTitle> SceneTitleTable
		{
			get
			{
				if (sceneTitleTable == null)
				{
					var t = TermDefinition.Instance;
					sceneTitleTable = new Dictionary<string, SceneTitle>
					{
						{ "Title", new SceneTitle(t.Title, string.Empty) },
						{ "WorldSelection", new SceneTitle(t.Title_WorldSelection, t.SubTitle_WorldSelection) },
						{ "WorldSwitching", new SceneTitle(t.Title_WorldSwitching, t.SubTitle_WorldSwitching) },
						{ "City", new SceneTitle(t.City, string.Empty) },
						{ "Map", new SceneTitle(t.Map, string.Empty) },
						{ "WarMap", new SceneTitle(t.WarMap, string.Empty) },
						{ "Deck", new SceneTitle(t.Title_Deck, string.Empty) },
						{ "DuelDeck", new SceneTitle(t.Title_DuelDeck, string.Empty) },
						{ "WarDeck", new SceneTitle(t.Title_WarDeck, string.Empty) },
						{ "Quest", new SceneTitle(t.Quest, string.Empty) },
						{ "Lot", new SceneTitle(t.Title_Lot, string.Empty) },
						{ "Union", new SceneTitle(t.Title_Union, string.Empty) },
						{ "Duel", new SceneTitle(t.Title_Duel, t.SubTitle_Duel) },
						{ "ChainDuel", new SceneTitle(t.Title_ChainDuel, t.SubTitle_ChainDuel) },
						{ "LeagueDuel", new SceneTitle(t.Title_LeagueDuel, t.SubTitle_LeagueDuel) },
						{ "LeagueDuelChangeOrder", new SceneTitle(t.Title_LeagueDuelChangeOrder, string.Empty) },
						{ "Dungeon", new SceneTitle(t.Title_Dungeon, t.SubTitle_Dungeon) },
						{ "WarInformation", new SceneTitle(t.Title_War, t.SubTitle_War) },
						{ "StrifeInformation", new SceneTitle(t.Title_Strife, t.SubTitle_Strife) },
						{ "Alliance", new SceneTitle(t.Alliance, string.Empty) },
						{ "Ranking", new SceneTitle(t.Ranking, string.Empty) },
						{ "Profile", new SceneTitle(t.Profile, string.Empty) },
						{ "Help", new SceneTitle(t.Help, string.Empty) },
						{ "Shop", new SceneTitle(t.Title_Shop, t.SubTitle_Shop) },
						{ "MedalShop", new SceneTitle(t.Title_MedalShop, t.SubTitle_MedalShop) },
						{ "PresentBox", new SceneTitle(t.Title_PresentBox, t.SubTitle_PresentBox) },
						{ "ChargeCP", new SceneTitle(t.Title_ChargeCP, t.SubTitle_ChargeCP) },
						{ "PictureBox", new SceneTitle(t.Title_PictureBox, string.Empty) },
						{ "Option", new SceneTitle(t.Title_Option, t.SubTitle_Option) },
						{ "ForceLogin", new SceneTitle(t.Title_ForceLogin, t.SubTitle_ForceLogin) },
						{ "ClearUserLog", new SceneTitle(t.Title_ClearUserLog, string.Empty) },
						{ "TakeOverWorld", new SceneTitle(t.Title_TakeOverWorld, t.SubTitle_TakeOverWorld) },
						{ "TakeOverCards", new SceneTitle(t.Title_TakeOverCards, string.Empty) },
						{ "Mail", new SceneTitle(t.Mail, string.Empty) },
						{ "Report", new SceneTitle(t.Report, string.Empty) },
						{ "InGameNews", new SceneTitle(t.InGameNews, string.Empty) },
					};
				}
				return sceneTitleTable;
			}
		}

		/// <summary>
		/// Scenes whose controllers fade in themselves, so the footer does not.
		/// </summary>
		public static readonly List<string> IgnoreDefaultFadeInSceneName = new List<string>();

		/// <summary>
		/// Scenes in which the quest-completion dialogs do not send the player elsewhere: the scenes
		/// before login and the quest scene itself.
		/// </summary>
		private static readonly string[] ignoreForceChangeScenes = { "Opening", "Title", "WorldSelection", "UserRegistration", "Quest" };

		public static bool IsIgnoreForceChangeScenes(string sceneName)
		{
			return Array.IndexOf(ignoreForceChangeScenes, sceneName) >= 0;
		}

		#endregion

		#region Icon UVs

		/// <summary>
		/// By Element.Index(): fire, water, wind, earth, light, dark.
		/// </summary>
		public static readonly Rect[] ElementIconUVs = GridRow(0f, 6);

		/// <summary>
		/// By Rarity.Index(): common to geru rare.
		/// </summary>
		public static readonly Rect[] RarityIconUVs = GridRow(0.125f, 6);

		/// <summary>
		/// By (ability rank - 1) / 2.
		/// </summary>
		public static readonly Rect[] AbilityRankIconUVs = GridRow(0.25f, 5);

		/// <summary>
		/// By combat power rank; callers clamp the rank to the last cell.
		/// </summary>
		public static readonly Rect[] CombatPowerRankIconUVs = GridRow(0.375f, 5);

		/// <summary>
		/// Position of each map tile sprite in the tile atlas: eight cells a row, in the order of
		/// MapTileSpriteType.
		/// </summary>
		public static readonly Dictionary<MapTileSpriteType, Rect> MapTileSpritePositionsTable = CreateMapTileSpritePositions();

		/// <summary>
		/// The facility image covers the whole facility texture.
		/// </summary>
		public static Rect GetFacilityUVs(int facilityId)
		{
			return new Rect(0f, 0f, 1f, 1f);
		}

		/// <summary>
		/// Animation frames of the resource facilities, by facility id; a facility with no entry
		/// answers null and uses the default frames.
		/// </summary>
		public static readonly FacilityAnimationTable FacilityAnimationParametersTable = new FacilityAnimationTable();

		public class FacilityAnimationTable
		{
			private readonly Dictionary<int, FacilityAnimationParameters> parameters = new Dictionary<int, FacilityAnimationParameters>();

			public FacilityAnimationParameters this[int facilityId]
			{
				get
				{
					FacilityAnimationParameters found;
					return parameters.TryGetValue(facilityId, out found) ? found : null;
				}
			}
		}

		private static Rect[] GridRow(float v, int count)
		{
			var cells = new Rect[count];
			for (int i = 0; i < count; i++)
			{
				cells[i] = new Rect(i * 0.125f, v, 0.125f, 0.125f);
			}
			return cells;
		}

		private static Dictionary<MapTileSpriteType, Rect> CreateMapTileSpritePositions()
		{
			var table = new Dictionary<MapTileSpriteType, Rect>();
			int i = 0;
			foreach (MapTileSpriteType type in Enum.GetValues(typeof(MapTileSpriteType)))
			{
				table[type] = new Rect((i % 8) * 0.125f, (i / 8) * 0.25f, 0.125f, 0.25f);
				i++;
			}
			return table;
		}

		#endregion

		#region Side buttons

		/// <summary>
		/// Local positions of the side-panel buttons: one column, a button every 60 units down.
		/// </summary>
		public static class SideButtonPosition
		{
			public static readonly Vector3 AttackButtonPos = new Vector3(0f, 0f, 0f);
			public static readonly Vector3 VillageListPanelButtonPos = new Vector3(0f, -60f, 0f);
			public static readonly Vector3 MapPositionButtonPos = new Vector3(0f, -120f, 0f);
			public static readonly Vector3 MapTileLabelButtonPos = new Vector3(0f, -180f, 0f);
			public static readonly Vector3 MailButtonPos = new Vector3(0f, 0f, 0f);
			public static readonly Vector3 ReportButtonPos = new Vector3(0f, -60f, 0f);
			public static readonly Vector3 BaseCaptureButtonPos = new Vector3(0f, -120f, 0f);
			public static readonly Vector3 KeyQuestButtonPos = new Vector3(0f, -180f, 0f);
			public static readonly Vector3 WarHomeButtonPos = new Vector3(0f, 0f, 0f);
			public static readonly Vector3 WarAreaButtonPos = new Vector3(0f, -60f, 0f);
			public static readonly Vector3 WarAttackButtonPos = new Vector3(0f, -120f, 0f);
			public static readonly Vector3 WarDeckButtonPos = new Vector3(0f, -180f, 0f);
			public static readonly Vector3 WarTacticsButtonPos = new Vector3(0f, -240f, 0f);
			public static readonly Vector3 WarReportButtonPos = new Vector3(0f, -300f, 0f);
			public static readonly Vector3 WarRankingButtonPos = new Vector3(0f, -360f, 0f);
		}

		#endregion

		#region Types

		public enum TicketType
		{
			Gold,
			ReamGold,
			Knight,
			Hero,
			Goddess,
			Champion,
		}

		public enum ReportType
		{
			Win,
			Lose,
			Etc,
			Dungeon,
			Defense,
			Back,
			Attack,
			Alliance,
		}

		/// <summary>
		/// A text colour usable both as a Color and, in text, as its colour tag ("[#RRGGBB]").
		/// </summary>
		public struct FontColor
		{
			private readonly string code;

			public FontColor(string code)
			{
				this.code = code;
			}

			public static implicit operator Color(FontColor color)
			{
				return Utility.ColorCodeToColor(color.code);
			}

			public override string ToString()
			{
				return "[" + code + "]";
			}
		}

		#endregion

		#region Colours

		public static readonly FontColor DefaultFontColor = new FontColor("#24162A");

		public static readonly FontColor RedFontColor = new FontColor("#FF3C3C");

		public static readonly string ButtonNormalFontColor = "[#FFFFFF]";

		public static readonly Color mainCameraBackgroundColor = Color.black;

		#endregion

		#region Services

		/// <summary>
		/// Shown in the web view when a page fails to load.
		/// </summary>
		public static readonly string ErrorPageUrl = "about:blank";

		public static readonly string CpServiceId = "tss";

		public static readonly int CpPurchaseStep = 1;

		/// <summary>
		/// Whether the start button first shows the warning against antisocial forces; it always does.
		/// </summary>
		public static bool Noncompliant()
		{
			return true;
		}

		#endregion

		#region Functions

		/// <summary>
		/// A span as "hh:mm:ss" (hours may pass 99), e.g. 90 seconds as "00:01:30".
		/// </summary>
		public static string GetTimeSpanString(this TimeSpan span)
		{
			return GetTimeSpanString(span, false);
		}

		/// <summary>
		/// Same; with clampToZero a negative span (a countdown past its end) shows as "00:00:00".
		/// </summary>
		public static string GetTimeSpanString(this TimeSpan span, bool clampToZero)
		{
			if (clampToZero && span < TimeSpan.Zero)
			{
				span = TimeSpan.Zero;
			}
			var sign = span < TimeSpan.Zero ? "-" : string.Empty;
			span = span.Duration();
			return sign + string.Format("{0:00}:{1:00}:{2:00}", (int)span.TotalHours, span.Minutes, span.Seconds);
		}

		/// <summary>
		/// Compares x and y by whether they equal baseValue: 1 when only x does, -1 when only y does,
		/// else 0.
		/// </summary>
		public static int CompareBaseValue(int x, int y, int baseValue)
		{
			return (x == baseValue).CompareTo(y == baseValue);
		}

		public static int CompareBaseValue(Element x, Element y, Element baseValue)
		{
			return (x == baseValue).CompareTo(y == baseValue);
		}

		/// <summary>
		/// The value cut down (toward negative infinity) to the given number of decimal places.
		/// </summary>
		public static double ToRoundDown(double value, int digits)
		{
			var scale = Math.Pow(10, digits);
			return Math.Floor(value * scale) / scale;
		}

		public static float ToRoundDown(float value, int digits)
		{
			return (float)ToRoundDown((double)value, digits);
		}

		public static string GetRarityText(Terms terms, Rarity rarity)
		{
			switch (rarity)
			{
				case Rarity.Common: return terms.RarityCommon;
				case Rarity.Uncommon: return terms.RarityUnCommon;
				case Rarity.Rare: return terms.RarityRare;
				case Rarity.SuperRare: return terms.RaritySuperRare;
				case Rarity.UltraRare: return terms.RarityUltraRare;
				case Rarity.GeruRare: return terms.RarityGeruRare;
				default: return string.Empty;
			}
		}

		public static string GetElementText(Terms terms, Element element)
		{
			switch (element)
			{
				case Element.Fire: return terms.ElementFire;
				case Element.Water: return terms.ElementWater;
				case Element.Wind: return terms.ElementWind;
				case Element.Earth: return terms.ElementEarth;
				case Element.Light: return terms.ElementLight;
				case Element.Dark: return terms.ElementDark;
				default: return string.Empty;
			}
		}

		/// <summary>
		/// Width over height of the screen.
		/// </summary>
		public static float GetAspectRatio()
		{
			return (float)Screen.width / Screen.height;
		}

		/// <summary>
		/// Whether both lists hold the same values in the same order (two nulls are equal).
		/// </summary>
		public static bool ListEquals<T>(IList<T> x, IList<T> y)
		{
			if (x == null || y == null)
			{
				return x == null && y == null;
			}
			if (x.Count != y.Count)
			{
				return false;
			}
			var comparer = EqualityComparer<T>.Default;
			for (int i = 0; i < x.Count; i++)
			{
				if (!comparer.Equals(x[i], y[i]))
				{
					return false;
				}
			}
			return true;
		}

		#endregion
	}
}
