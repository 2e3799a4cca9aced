/*
 * Tracks the player's villages and which one is current. The current id starts at -1 and is
 * resolved lazily to the home base, normally the first castle in the list. Setting the id raises
 * CurrentVillegeChanged with the resolved village. When the village set reloads and the current
 * village is no longer found, the home base replaces it and an error is reported.
 */
using System;
using System.Collections;
using System.Linq;
using Solleren.IteratorTasks;
using UnityEngine;
using Solleren.TSS.Models.Tasks;
using System.Collections.Generic;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models
{
	public class VillageModel
		: ModelBase
	{
		public VillageModel(GameModel game)
			: base(game)
		{
			Villages = new VillageSet();
			Villages.Loaded += OnVillageLoaded;
			// Registers the matching unsubscribe with Disposer, so the Loaded handler is removed
			// along with the model's other cleanup.
			Disposer.Add(() => { Villages.Loaded -= OnVillageLoaded; });
		}

		public event Action<IVillage> CurrentVillegeChanged;

		public VillageSet Villages { get; private set; }

		private int _currentVillageId = -1;
		public int CurrentVillageId
		{
			get
			{
				// -1 means unresolved. With no villages the home base is also -1, so the value
				// stays -1 and no event fires.
				if (_currentVillageId == -1)
				{
					CurrentVillageId = HomeBaseVillageId;
				}
				return _currentVillageId;
			}
			set
			{
				_currentVillageId = value;

				if (_currentVillageId == -1)
				{
					return;
				}

				var changedevent = CurrentVillegeChanged;

				if (changedevent != null)
				{
					changedevent( CurrentVillage );
				}
			}
		}

		public IVillage CurrentVillage { get { return Villages.GetById(CurrentVillageId); } }

		public int HomeBaseVillageId
		{
			get
			{
				// A village that is not an RPC.Village is returned at once; otherwise the first
				// castle wins, and -1 comes back when there is none.
				if (Villages.FirstOrDefault() != null)
				{
					foreach (var v in Villages.GetList<IVillage>())
					{
						var vv = v as RPC.Village;
						if (vv == null) return v.VillageId;
						if (vv.IsCastle) return vv.VillageId;
					}
				}
				return -1;
			}
		}

		private void OnVillageLoaded(IEnumerable<IVillage> villages)
		{
			if (CurrentVillage == null)
			{
				CurrentVillageId = HomeBaseVillageId;

				var error = new RpcoderException("RETENTION", TermDefinition.Instance.IsMissingVillage, null);
				Game.HandleRpcoderException(error);
			}
			
			// Unlocks the extension advice if the home base is in the loaded batch and its
			// ExtensionFlg is set.
			var homeBase = villages.FirstOrDefault(x => x.VillageId == HomeBaseVillageId) as RPC.Village;
			if (homeBase != null && homeBase.ExtensionFlg)
			{
				GameModel.Current.Advice.UnlockVillageExtension();
			}
		}

		/// <summary>
		/// Picks the village with the smallest squared distance, and a tie keeps the earlier
		/// village. From (0,0), villages at (3,4) and (5,0) are both at 25, so the first is chosen.
		/// An empty set leaves ret null, and the last line throws.
		/// </summary>
		public void SetCurrentVillageToNearest(int x, int y)
		{
			double? distance = null;
			IVillage ret = null;
			
		    foreach (var village in Villages)
			{
			    var d = System.Math.Pow(x - village.VillageX, 2) + System.Math.Pow(y - village.VillageY, 2);
			    if (distance == null || d < distance.Value)
				{
					distance = d;
					ret = village;
			    }
			}
			
			CurrentVillageId = ret.VillageId;
		}

		/// <summary>
		/// The indicator is ended before the result is handled. On success the server's village
		/// replaces its entry in the world map's VillageSet. callback gets true only when there was
		/// no error.
		/// </summary>
		public void SetVillageName(int villageId, string villageName, Action<bool> callback)
		{
			GameModel.Current.IndicatorController.BeginIndicator();
			Game.StartTask(
				Game.Api.SetVillageNameAsync(villageId,villageName)
				.OnComplete(
					t =>
					{
						GameModel.Current.IndicatorController.EndIndicator();

						if (t.Error == null)
						{
							GameModel.Current.WorldMap.Village.Villages.Replace(t.Result.Village);
						}

						callback(t.Error == null);
					})
				);
		}
	}
}
