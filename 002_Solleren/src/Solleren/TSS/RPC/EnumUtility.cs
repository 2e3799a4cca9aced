/*
 * Each property yields the named enum members one at a time, in the order written, for Rarity,
 * Element, BaseCaptureState and AlliancePost. Callers can loop over these members without
 * reflection. Each read of a property starts a fresh iterator, so repeated enumeration yields the
 * same sequence again.
 */
using System.Collections.Generic;
using Solleren.TSS.ClientModel;

namespace Solleren.TSS.RPC
{
	public static class EnumUtility
		{
			/// <summary>
			/// Yields the six Rarity members in this order; a member added to the enum appears only
			/// if a line is added here.
			/// </summary>
			public static IEnumerable<Rarity> RarityValues {
				get {
					yield return Rarity.Common;
					yield return Rarity.Uncommon;
					yield return Rarity.Rare;
					yield return Rarity.SuperRare;
					yield return Rarity.UltraRare;
					yield return Rarity.GeruRare;
				}
			}

			public static IEnumerable<Element> ElementValues {
				get {
					yield return Element.None;
					yield return Element.Fire;
					yield return Element.Water;
					yield return Element.Wind;
					yield return Element.Earth;
					yield return Element.Light;
					yield return Element.Dark;
				}
			}

		/// <summary>
		/// Yields only the three members listed here.
		/// </summary>
		public static IEnumerable<BaseCaptureState> BaseCaptureStateValues {
				get {
					yield return BaseCaptureState.None;
					yield return BaseCaptureState.NpcStaying;
					yield return BaseCaptureState.Destroying;
				}
			}


		public static IEnumerable<AlliancePost> AlliancePostValues {
				get {
					yield return AlliancePost.None;
					yield return AlliancePost.Leader;
					yield return AlliancePost.SubLeader;
					yield return AlliancePost.Strategist;
					yield return AlliancePost.Diplomat;
				}
			}
	}
}
