using Solleren.IteratorTasks;

namespace Solleren.TSS.Models.Tasks
{
	/// <summary>
	/// A value kept in memory for one version at a time, got through its loader.
	/// </summary>
	public class Cache<T>
	{
		protected CacheLoaderBase<T> _loader;

		private Task<T> _task;
		private string _version;

		public Cache(CacheLoaderBase<T> loader)
		{
			_loader = loader;
		}

		/// <summary>
		/// The value of the last successful load; default until then.
		/// </summary>
		public T Data { get; private set; }

		/// <summary>
		/// The version Data was loaded for.
		/// </summary>
		public string Version { get; private set; }

		/// <summary>
		/// Loads the value for this version. A load for the same version that is running or has
		/// succeeded is returned again; a stored value of this version completes at once. The
		/// returned task is the one to run.
		/// </summary>
		public Task<T> Load(string version)
		{
			if (_task != null && _version == version && !(_task.IsDone && _task.Error != null))
			{
				return _task;
			}

			_version = version;
			T data;
			if (_loader.TryRead(version, out data))
			{
				SetData(version, data);
				_task = Task.Return(data);
				return _task;
			}

			var task = _loader.Load(version);
			_task = task;
			task.OnComplete(t =>
			{
				// A later Load for another version replaces this one; its result is then dropped.
				if (t.Error == null && _task == task)
				{
					SetData(version, t.Result);
				}
			});
			return task;
		}

		private void SetData(string version, T data)
		{
			Data = data;
			Version = version;
		}
	}
}
