/*
 * Converts BoxLotMaster lists to and from text for the cache serializer interface: ToString joins
 * each item's ToString with commas inside square brackets, so an empty list gives [], and Parse
 * delegates to BoxLotMaster.ParseList.
 */
using System.Linq;
using System.Collections.Generic;
using Solleren.RPC;
using Solleren.RPC.Types;
using UnityEngine;
using Solleren.UnhandledException;

namespace Solleren.TSS.RPC { 
	#region clientside implementation

	public class BoxLotMasterSerializer : Solleren.TSS.Models.Tasks.IToStringSerializer<List<BoxLotMaster>> {
		public string ToString(List<BoxLotMaster> value) {
			return "[" + string.Join(",", value.Select(x => x.ToString()).ToArray()) + "]";
		}

		public List<BoxLotMaster> Parse(string serialized) {
			return BoxLotMaster.ParseList(serialized);
		}
	}
	#endregion
}
