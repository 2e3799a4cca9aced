/*
 * Splits a square map, addressed by coordinates centred on 0, into a grid of MapOutlinePanel
 * blocks. Each block loads its tile words on demand through a loader that is given panel indices.
 * Tile reads turn a coordinate into a panel plus an offset inside it. LoadAsync loads the panel
 * holding a position and raises Loaded with that panel's range when the load completes.
 */
using System;
using Solleren.IteratorTasks;

namespace Solleren.TSS.Models
{
	public class MapOutline
	{
		public MapOutline(int mapSize, Func<int, int, Task<ushort[]>> loader)
		{
			_mapSize = mapSize;

			int width = PanelWidth;
			_panels = new MapOutlinePanel[width,width];
			for (int px = 0; px < width; ++px)
			{
				for (int py = 0; py < width; ++py)
				{
					// ix and iy are declared inside the loop, so each closure keeps its own
					// indices rather than sharing the loop variables.
					int ix = px - IndexOffset;
					int iy = py - IndexOffset;
					_panels[px, py] = new MapOutlinePanel(() => loader(ix, iy));
				}
			}
		}

		public event Action<Range> Loaded;

		public MapOutlineTile this[int x, int y]
		{
			get
			{
				int half = MapSize / 2;
				// Any coordinate more than half the map size from 0 reads as OutOfRange instead of
				// reaching the panels.
				if (x > half || x < -half || y > half || y < -half) return MapOutlineTile.OutOfRange;

				int ix = MapOutlinePanel.GetIndex(x);
				int iy = MapOutlinePanel.GetIndex(y);

				var panel = GetPanelByIndex(ix, iy);
				
				int px = MapOutlinePanel.GetOffset(x);
				int py = MapOutlinePanel.GetOffset(y);

				return panel[px, py];
			}
		}

		/// <summary>
		/// Unlike the indexer, this checks no bounds, so the position must fall inside the panel
		/// grid.
		/// </summary>
		public MapOutlinePanel GetPanel(int x, int y)
		{
			int ix = MapOutlinePanel.GetIndex(x);
			int iy = MapOutlinePanel.GetIndex(y);

			return GetPanelByIndex(ix, iy);
		}

		private MapOutlinePanel GetPanelByIndex(int ix, int iy)
		{
			int px = ix + IndexOffset;
			int py = iy + IndexOffset;
			return _panels[px, py];
		}

		private void RaiseLoaded(Range range)
		{
			var d = Loaded;
			if (d != null) d(range);
		}

		public Task LoadAsync(int x, int y)
		{
			int ix = MapOutlinePanel.GetIndex(x);
			int iy = MapOutlinePanel.GetIndex(y);
			
			return LoadPanelAsync(ix, iy);
		}

		private Task LoadPanelAsync (int ix, int iy)
		{
			var p = GetPanelByIndex(ix, iy);

			var task = p.LoadAsync();

			task.OnComplete(t =>
			{
				var range = MapOutlinePanel.GetPanelRangeFromIndex(ix, iy);
				RaiseLoaded(range);
			});

			return task;
		}

		/// <summary>
		/// Panel indices run from -IndexOffset to +IndexOffset. A 1000-tile map gives 1000 / 128 /
		/// 2 + 1 = 4, so the grid is 9 by 9.
		/// </summary>
		private int IndexOffset { get { return _mapSize / MapOutlinePanel.N / 2 + 1; } }
		private int PanelWidth { get { return IndexOffset * 2 + 1; } }

		public int MapSize
		{
			get
			{
				return _mapSize;
			}
		}

		private int _mapSize;

		private MapOutlinePanel[,] _panels;
	}
}
