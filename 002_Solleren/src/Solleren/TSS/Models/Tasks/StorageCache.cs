using System;
using System.IO;
using System.Text;

namespace Solleren.TSS.Models.Tasks
{
	/// <summary>
	/// A text file under the data path, kept per world and cache id and written through the
	/// serializer, with its version string in a file beside it.
	/// </summary>
	public class StorageCache<T> : BinaryStorageCacheBase, IStorageCache<T>
	{
		private readonly IToStringSerializer<T> _serializer;

		public StorageCache(Func<string> dataPath, Func<string> worldId, Func<string> cacheId, IToStringSerializer<T> serializer)
			: base(dataPath, worldId, cacheId)
		{
			_serializer = serializer;
		}

		public override string GetDataPath()
		{
			return GetPath("txt");
		}

		public new T Read()
		{
			return _serializer.Parse(Encoding.UTF8.GetString(base.Read()));
		}

		public void Write(T obj)
		{
			base.Write(Encoding.UTF8.GetBytes(_serializer.ToString(obj)));
		}
	}
}
