/*
 * Pairs a storage cache with a fallback loader. The storage cache keeps an outline block as a
 * binary file of 16-bit words. The fallback fetches text and parses it into a 0x4000-word block,
 * which is one panel's worth.
 */
using System;
using Solleren.IteratorTasks;

namespace Solleren.TSS.Models.Tasks
{
	public class MapOutlinePanelLoader : CacheLoaderBase<ushort[]>
	{
		public MapOutlinePanelLoader(Func<string> dataPath, Func<string> worldId, string cacheId, Func<Task<string>> loader)
			: base(new MapOutlineStorageCache(dataPath, worldId, cacheId), () => loader().Select(x => ParseCommaSeparatedHex(x, 0x4000)))
		{
		}

		/// <summary>
		/// Parses comma-separated hex values and skips spaces: "1a, ff" yields 26 and 255, and
		/// slots past the last value stay 0. The last value has no trailing comma, so it is stored
		/// after the loop. More than blockSize values overrun the array and throw.
		/// </summary>
		private static ushort[] ParseCommaSeparatedHex(string text, int blockSize)
		{
			int v = 0;
			var ret = new ushort[blockSize];
			int p = 0;
			foreach(var c in text)
			{
				if(c == ' ')
					continue;
				if(c == ',')
				{
					ret[p] = (ushort)v;
					p++;
					v = 0;
					continue;
				}
				var n = HexCharToInt(c);
				v = v * 16 + n;
			}
			ret[p] = (ushort)v;
			return ret;
		}

		/// <summary>
		/// Maps one hex digit of either case to 0-15; any other character gives -1, which the
		/// parser adds into the value as if it were a digit.
		/// </summary>
		private static int HexCharToInt(char c)
		{
			switch(c)
			{
			case '0': case '1': case '2': case '3': case '4': case '5': case '6': case '7': case '8': case '9':
				return c - '0';
			case 'a': case 'b': case 'c': case 'd': case 'e': case 'f':
				return c - 'a' + 10;
			case 'A': case 'B': case 'C': case 'D': case 'E': case 'F':
				return c - 'A' + 10;
			default:
				return -1;
			}
		}
	}

	public class MapOutlineStorageCache : BinaryStorageCacheBase, IStorageCache<ushort[]>
	{
		public MapOutlineStorageCache(Func<string> dataPath, Func<string> worldId, string cacheId)
			: this(dataPath, worldId, () => cacheId)
		{
		}

		public MapOutlineStorageCache(Func<string> dataPath, Func<string> worldId, Func<string> cacheId)
			: base(dataPath, worldId, cacheId)
		{
		}

		public override string GetDataPath()
		{
			return GetPath("dat");
		}

		/// <summary>
		/// Reinterprets the bytes as 16-bit words in the platform's byte order. The byte count must
		/// be even, because BlockCopy copies every byte into an array sized for half as many words.
		/// </summary>
		public new ushort[] Read()
		{
			var d = base.Read();
			var ret = new ushort[d.Length / 2];
			Buffer.BlockCopy(d, 0, ret, 0, d.Length);
			return ret;
		}

		/// <summary>
		/// Inverse of Read: writes two bytes per word, in the same byte order.
		/// </summary>
		public void Write(ushort[] obj)
		{
			var d = new byte[obj.Length * 2];
			Buffer.BlockCopy(obj, 0, d, 0, d.Length);
			base.Write(d);
		}

		/// <summary>
		/// Explicit implementation that forwards the interface's Version to the base class
		/// property.
		/// </summary>
		string IStorageCache<ushort[]>.Version
		{
			get
			{
				return this.Version;
			}
			set
			{
				this.Version = value;
			}
		}
	}
}
