using System;
using Solleren.IteratorTasks;

namespace Solleren.TSS.Models.Tasks
{
	/// <summary>
	/// Gets a value either from storage, when storage holds the wanted version, or from the loader,
	/// whose result is then written to storage under that version.
	/// </summary>
	public class CacheLoaderBase<T>
	{
		private readonly IStorageCache<T> _storage;
		private readonly Func<Task<T>> _loader;

		public CacheLoaderBase(IStorageCache<T> storage, Func<Task<T>> loader)
		{
			_storage = storage;
			_loader = loader;
		}

		/// <summary>
		/// A null version is never stored, so such a value is loaded every time.
		/// </summary>
		protected void WriteCache(string version, T obj)
		{
			if (version == null)
			{
				return;
			}
			_storage.Write(obj);
			_storage.Version = version;
		}

		/// <summary>
		/// True with the stored value when storage holds this version. Storage holding another
		/// version, or one that cannot be read, is dropped.
		/// </summary>
		public bool TryRead(string version, out T data)
		{
			data = default(T);
			var stored = _storage.Version;
			if (stored == null)
			{
				return false;
			}
			if (version != null && stored == version)
			{
				try
				{
					data = _storage.Read();
					return true;
				}
				catch (Exception)
				{
				}
			}
			_storage.Clear();
			return false;
		}

		/// <summary>
		/// Runs the loader; on success the result is stored under the version.
		/// </summary>
		public Task<T> Load(string version)
		{
			var task = _loader();
			task.OnComplete(t =>
			{
				if (t.Error == null)
				{
					WriteCache(version, t.Result);
				}
			});
			return task;
		}
	}
}
