using UnityEngine;
using System.Collections.Generic;
using Solleren.TSS.Models;

/// <summary>
/// Rows are pooled and reused across calls. Extra rows from an earlier, longer list are not
/// cleared.
/// </summary>
public class LeagueDuelMatchResultListView : MonoBehaviour
{
	const float textHeight = -23f;

	[SerializeField]
	GameObject matchResultItemPrefab;

	readonly List<LeagueDuelMatchResultItem> matchResultList = new List<LeagueDuelMatchResultItem>();

	public void ShowMatchResultList(List<Solleren.TSS.RPC.LeagueDuelMatchInfo> infoList)
	{
		if (infoList == null) return;

		for (int i = 0; i < infoList.Count; i++) {
			var info = infoList[i];
			LeagueDuelMatchResultItem item;
			if (matchResultList.Count > i) {
				item = matchResultList[i];
			} else {
				item = Utility.InstantiateGetComponent<LeagueDuelMatchResultItem>(gameObject, matchResultItemPrefab);
				item.Initialize();
				matchResultList.Add(item);
			}
			item.SetData(info);
			// The offset is assigned, so calling this again on a reused row puts it in the same
			// place. Each row is textHeight (-23) lower than the last, so row 2 sits 46
			// units down.
			item.transform.localPosition = new Vector3(0, i * textHeight, 0);
		}
	}
}
