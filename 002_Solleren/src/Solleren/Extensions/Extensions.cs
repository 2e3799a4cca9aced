/*
 * Small helpers: HP interpolation for duel report cards, a list copy, an index-aware ForEach, a
 * lazy Zip and enum-to-index conversion.
 */
namespace Solleren.Extensions {
	using System;
	using System.Collections.Generic;
	using Solleren.TSS.Models;
	using Solleren.TSS.RPC;
using Solleren.TSS.Infrastructure;
using UnityEngine;
using System.Linq.Expressions;
using UniRx;

static internal class Extensions {
	public static float GetHP(this IDuelReportCard cardAndHp, float percetage) {
		// Interpolates linearly from StartHp at 0 to EndHp at 1, then divides by MaxHp; for
		// example, 80, 40 and 100 at 0.5 give 0.6.
		return (cardAndHp.StartHp - (cardAndHp.StartHp - cardAndHp.EndHp) * percetage) / cardAndHp.MaxHp;
	}
}


public static class ListExtensions {
  public static List<T> Clone<T>(this List<T> list) {
    // Returns a new list holding the same element references.
    return new List<T>(list);
  }
}


public static class IEnumerableExtensions {
	public static void ForEach<T>(this IEnumerable<T> ie, Action<T> action) {
		foreach (var i in ie) {
			action(i);
		}
	}

	public static void ForEach<T>(this IEnumerable<T> ie, Action<T, int> action) {
		int i = 0;
    foreach (var e in ie) {
      // The index counts from 0 in enumeration order.
      action(e, i++);
    }
  }

	public static IEnumerable<V> Zip<T, U, V>(this IEnumerable<T> list1, IEnumerable<U> list2, Func<T, U, V> selector) {
		using (var e1 = list1.GetEnumerator()) {
      using (var e2 = list2.GetEnumerator()) {
         // Stops at the end of the shorter sequence, and produces values lazily as the result is
         // enumerated.
         while (e1.MoveNext() && e2.MoveNext()) {
					var t = e1.Current;
					var u = e2.Current;
					var v = selector(t, u);
					yield return v;
				}
      }
    }
  }
}

public static class EnumExtensions {
  /// <summary>
  /// Subtracts 1 from the enum value, so a value of 1 maps to index 0.
  /// </summary>
  public static int    Index(this Rarity rarity)   { return (int)rarity   - 1; }
  public static int    Index(this Element element) { return (int)element - 1; }
}
}
