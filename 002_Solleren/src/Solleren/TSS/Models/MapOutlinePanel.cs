/*
 * Holds one N-by-N block of outline words and loads it on demand. While a load is running,
 * LoadAsync hands every caller the same task. On success it keeps the result and drops the loading
 * info, which State then reads as Completed. On failure it clears the task so a later call can
 * retry.
 */
using System;
using Solleren.IteratorTasks;

namespace Solleren.TSS.Models
{
	public class MapOutlinePanel
	{
		public const int Log2N = 7;
		/// <summary>
		/// N is 128, so a panel covers 128 by 128 tiles, which is 16384 words.
		/// </summary>
		public const int N = 1 << Log2N;
		public const int BlockSize = N * N;

		public MapOutlinePanel(Func<Task<ushort[]>> loader)
		{
			_loaderInfo = new LoadingInfo {
				Loader = loader
			};

			_outlines = null;
		}

		public enum LoadingState
		{
			NotLoaded,
			Loading,
			Completed,
		}

		public LoadingState State
		{
			get
			{
				if (_loaderInfo == null)
					return LoadingState.Completed;

				if (_loaderInfo.Task == null)
					return LoadingState.NotLoaded;

				return LoadingState.Loading;
			}
		}

		public Task LoadAsync()
		{
			if (IsLoaded)
				return Task.Return(0);

			if (_loaderInfo.Task != null)
				return _loaderInfo.Task;

			var t = _loaderInfo.Loader();
			_loaderInfo.Task = t;

			t.OnComplete(data =>
			{
				if (data.Error != null)
				{
					_loaderInfo.Task = null;
					return;
				}

				_outlines = data.Result;
				_loaderInfo = null;
			});

			return t;
		}

		/// <summary>
		/// Shifts by half a panel before dividing, so index 0 spans -64 to 63. An input of -65
		/// gives -1, because the arithmetic shift rounds down.
		/// </summary>
		public static int GetIndex(int x)
		{
			return ((x + (N >> 1)) >> Log2N);
		}

		/// <summary>
		/// Gives the offset inside that panel: -64 gives 0, 63 gives 127, and -65 gives 127 in
		/// panel -1.
		/// </summary>
		public static int GetOffset(int x)
		{
			return ((x + (N >> 1)) & (N - 1));
		}

		public static Range GetPanelRangeFromIndex(int ix, int iy)
		{
			int px = ix * N;
			int py = iy * N;
			return new Range(px - (N >> 1), py - (N >> 1), px + ((N >> 1) - 1), py + ((N >> 1) - 1));
		}

		public static Range GetPanelRangeFromPosition(int x, int y)
		{
			int ix = GetIndex(x);
			int iy = GetIndex(y);
			return GetPanelRangeFromIndex(ix, iy);
		}
		
		public MapOutlineTile this[int x, int y]
		{
			get
			{
				if (_outlines == null) return MapOutlineTile.NotLoaded;
				
				// Words are stored row by row: x picks the word within a row of N, and y picks the
				// row.
				var t = _outlines[x + N * y];
				return new MapOutlineTile(t);
			}
		}

		public bool IsLoaded { get { return _outlines != null; } }

		private class LoadingInfo
		{
			public Func<Task<ushort[]>> Loader;
			public Task<ushort[]> Task;
		}
		
		private LoadingInfo _loaderInfo;
		
		private ushort[] _outlines;
	}
}
