using System;
using System.IO;

namespace Solleren.TSS.Models.Tasks
{
	/// <summary>
	/// A byte file under the data path, kept per world and cache id, with its version string in a
	/// file beside it. With no data path (storage cache off) nothing is kept and Version is null.
	/// </summary>
	public class BinaryStorageCacheBase
	{
		private readonly Func<string> _dataPath;
		private readonly Func<string> _worldId;
		private readonly Func<string> _cacheId;

		public BinaryStorageCacheBase(Func<string> dataPath, Func<string> worldId, Func<string> cacheId)
		{
			_dataPath = dataPath;
			_worldId = worldId;
			_cacheId = cacheId;
		}

		public virtual string GetDataPath()
		{
			return GetPath("bin");
		}

		/// <summary>
		/// {data path}/StorageCache/{world id}/{cache id}.{extension}, or null without a data path.
		/// </summary>
		protected string GetPath(string extension)
		{
			var root = _dataPath();
			if (string.IsNullOrEmpty(root))
			{
				return null;
			}
			return Path.Combine(Path.Combine(Path.Combine(root, "StorageCache"), _worldId()), _cacheId() + "." + extension);
		}

		private string GetVersionPath()
		{
			return GetPath("ver");
		}

		public byte[] Read()
		{
			return File.ReadAllBytes(GetDataPath());
		}

		public void Write(byte[] data)
		{
			var path = GetDataPath();
			if (path == null)
			{
				return;
			}
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllBytes(path, data);
		}

		/// <summary>
		/// The version of the data on storage; null when there is none. Setting null forgets it.
		/// </summary>
		public string Version
		{
			get
			{
				var path = GetVersionPath();
				if (path == null || !File.Exists(path) || !File.Exists(GetDataPath()))
				{
					return null;
				}
				return File.ReadAllText(path);
			}
			set
			{
				var path = GetVersionPath();
				if (path == null)
				{
					return;
				}
				if (value == null)
				{
					if (File.Exists(path)) File.Delete(path);
					return;
				}
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				File.WriteAllText(path, value);
			}
		}

		public void Clear()
		{
			var path = GetDataPath();
			if (path == null)
			{
				return;
			}
			if (File.Exists(path)) File.Delete(path);
			var versionPath = GetVersionPath();
			if (File.Exists(versionPath)) File.Delete(versionPath);
		}
	}
}
